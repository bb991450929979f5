/*
 * Keeps one process-wide list of templates from the dashboard service and mirrors server adds and
 * deletes into it. Each operation is asynchronous: the list changes only in the callback given to
 * the service proxy, and then the caller's optional action runs. Loaded or added templates and
 * their graphs are put into monitoring.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections.ObjectModel;
using CommonControlLib;
using System.Windows;
using PropertiesHelper;
using DashboardClient.DashboardClientService;


namespace DashboardClient.UserObjects
{
    public class TemplateController
    {
        private ObservableCollection<Template> _templates;
        private bool _areTemplatesLoaded = false;
        /// <summary>
        /// Created on the first read of Instance and reused after that.
        /// </summary>
        private static TemplateController _instance;
        public bool AreTemplatesLoaded
        {
            get { return _areTemplatesLoaded; }
            set { _areTemplatesLoaded = value; }
        }
        /// <summary>
        /// A separate template that starts monitoring in the constructor and is never added to
        /// Templates.
        /// </summary>
        private Template _templateForMonitor = new Template() { ObjectType = "Template" };
        private TemplateController()
        {
            Templates = new ObservableCollection<Template>();
            _templateForMonitor.StartMonitoring();
        }

        public static TemplateController Instance
        {
            get
            {
                if (_instance == null) { _instance = new TemplateController(); }
                return _instance;
            }
        }

        public ObservableCollection<Template> Templates
        {
            get { return _templates; }
            set { _templates = value; ; }
        }


        public void LoadTemplates(Action action)
        {
            ServerProxy.Instance.DashboardClientService.GetAllTemplatesAsync(
                new PbAction<Action<ObservableCollection<Template>>>(allTemplates =>
                {
                    // Replaces the collection object itself, so code holding the earlier
                    // collection keeps that one.
                    Templates = allTemplates;
                    foreach (var template in Templates)
                    {
                        
                        template.StartMonitoring();
                        foreach (var graph in template.Graphs)
                        {
                            graph.StartMonitoring();
                            
                            // Keeps a snapshot of each graph as loaded; AddTemplate does not set
                            // this.
                            graph.RestoreCopy = new PropertyUserGraph(graph);
                        }
                    }
                    // Set after every template is processed and before action runs, so action
                    // already sees true.
                    _areTemplatesLoaded = true;
                    if (action != null)
                    {
                        action();
                    }
                }));
        }

        internal void DeleteTemplate(Template template, Action<Template> action)
        {
            ServerProxy.Instance.DashboardClientService.DeleteTemplateAsync(template,
                new PbAction<Action>(() =>
                {
                    // Removes by instance; if the template is not in the list, nothing changes,
                    // but action still gets it.
                    Templates.Remove(template);
                    if (action != null) { action(template); };

                }));

        }



        internal void AddTemplate(Template template, Action action)
        {
            ServerProxy.Instance.DashboardClientService.AddTemplateAsync(template,
            new PbAction<Action<Template>>((addedTemplate) =>
                {
                    // Adds the instance the server returned, not the one passed in.
                    Templates.Add(addedTemplate);
                    addedTemplate.StartMonitoring();
                    foreach(var graph in addedTemplate.Graphs)
                    {
                        graph.StartMonitoring();
                    }
                    if (action != null) { action(); }
                }));
        }

        internal List<Template> GetTemplates(int designRows, int designCols)
        {
            // Both sizes must match exactly, so asking for 2 rows and 3 columns skips a 3-row,
            // 2-column template; the result is a new list, empty if none match.
            return this.Templates.Where(t => t.DesignCols == designCols && t.DesignRows == designRows).ToList();
        }
    }
}
