/*
 * Lists templates from the shared TemplateController in a grid and guards selection changes
 * against losing unsaved edits. When the user moves off a row while the current page reports
 * unsaved changes, a Yes/No question is shown. Saving or restoring lets the change through and
 * raises TemplateTableItemChanged, while any other answer puts the previous row back. The control
 * also implements ISaveChanges itself, where "unsaved" means any graph of the selected template
 * has changed. The _isGridSelectionChangedReverted flag keeps the programmatic revert from
 * prompting or notifying a second time.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using DashboardClient.DashboardClientService;
using DashboardClient.Pages;
using PropertiesHelper.Resources.Messages;
using CommonControlLib;
using DashboardClient.UserObjects;

namespace DashboardClient.Controls
{
    public partial class TemplatesTable : UserControl, ISaveChanges
    {
        public event EventHandler TemplateTableItemChanged;

        /// <summary>
        /// Looks the selection up by Id in the controller's list, so callers get the controller's
        /// instance rather than the grid's row object. Returns null when templates are not loaded
        /// or nothing is selected.
        /// </summary>
        public Template SelectedTemplate
        {
            get 
            {
                if (TemplateController.Instance.Templates == null ||
                    this._templateGridView.SelectedItem == null)
                    return null;
                else
                    return TemplateController.Instance.Templates.FirstOrDefault<Template>(t => (t.Id ==
                                    (this._templateGridView.SelectedItem as Template).Id));
            }
        }

        public TemplatesTable()
        {
            InitializeComponent();

            this.Loaded += new RoutedEventHandler(TemplatesTable_Loaded);
            this._templateGridView.KeyboardCommandProvider = new CustomKeyboardCommandProvider(this._templateGridView);
        }

        /// <summary>
        /// Binds the grid from inside the load callback when templates are not yet loaded, and
        /// immediately otherwise.
        /// </summary>
        private void TemplatesTable_Loaded(object sender, RoutedEventArgs e)
        {
            if (!TemplateController.Instance.AreTemplatesLoaded)
            {
                TemplateController.Instance.LoadTemplates(() =>
                {
                    this._templateGridView.ItemsSource = TemplateController.Instance.Templates;
                });
            }
            else
            {
                this._templateGridView.ItemsSource = TemplateController.Instance.Templates;
            }
        }

        private void Control_Loaded(object sender, RoutedEventArgs e)
        {
        }

        /// <summary>
        /// Set when a cancelled change puts the old row back, so the second SelectionChanged that
        /// follows skips both the save prompt and the change event. CheckSaveChanges clears it at
        /// the end of each call, so it covers one pass only.
        /// </summary>
        bool _isGridSelectionChangedReverted = false;
        private void _templateGridView_SelectionChanged(object sender, Telerik.Windows.Controls.SelectionChangeEventArgs e)
        {
            // No removed items means nothing was deselected, as on a first selection, so there is
            // nothing unsaved to protect and the event is raised directly.
            if (e.RemovedItems.Count == 0)
            {
                if (!_isGridSelectionChangedReverted && TemplateTableItemChanged != null)
                {
                    TemplateTableItemChanged(this, new EventArgs());
                }
                return;
            }

            // Trace of a cancel: the action gets false, the flag is set and the removed row is
            // reselected. That reselection re-enters this handler, and CheckSaveChanges sees the
            // flag, skips the prompt and calls the action with true. The action raises nothing
            // because the flag is still set, and the flag is then cleared.
            this.CheckSaveChanges(BasePage.CurrentPage as ISaveChanges, (navigate) => 
            {
                if (navigate)
                {
                    if (!_isGridSelectionChangedReverted && TemplateTableItemChanged != null)
                    {
                        TemplateTableItemChanged(this, new EventArgs());
                    }
                }
                else
                {
                    _isGridSelectionChangedReverted = true;
                    this._templateGridView.SelectedItem = e.RemovedItems[0];
                }
            });
            
        }

        internal void Add(Template template)
        {
            TemplateController.Instance.AddTemplate(template, null);
        }

        /// <summary>
        /// Deletes only after the user confirms with OK. Once the controller reports the delete
        /// done, the first remaining template is selected, or nothing when the list is empty.
        /// </summary>
        internal void DeleteSelected()
        {
            MessageBoxWindow window = new MessageBoxWindow(string.Format(
                            MessageResources.Dashboard_TemplateDelete,
                            MessageBoxIconType.Question));

            window.Closed += (sender, e) =>
            {
                if ((sender as MessageBoxWindow).MessageBoxWindowResult == MessageBoxResult.OK)
                {
                    var currentTemplate = this.SelectedTemplate;
                    
                    TemplateController.Instance.DeleteTemplate(currentTemplate, (t) =>
                    {
                        this._templateGridView.SelectedItem = TemplateController.Instance.Templates.Count == 0 ?
                                                null : TemplateController.Instance.Templates.FirstOrDefault<Template>();
                    });
                }
            };
            window.Show();
        }

        /// <summary>
        /// Holds the continuation for the open save dialog; it is called once when the dialog
        /// closes and then cleared.
        /// </summary>
        private Action<bool> _saveChangesAction;
        /// <summary>
        /// Prompts only when the given page has unsaved changes and no revert is in progress.
        /// Otherwise the action runs at once with true, and a null page also counts as nothing to
        /// save.
        /// </summary>
        public void CheckSaveChanges(ISaveChanges page, Action<bool> action)
        {
            if (page != null &&
                page.IsNeedSave == true && !_isGridSelectionChangedReverted)
            {
                _saveChangesAction = action;
                MessageBoxWindow window = new MessageBoxWindow(string.Format(
                            MessageResources.General_SaveChanges,
                            MessageBoxIconType.Question));

                // The page travels in the window's Tag so the close handler can save or restore
                // it.
                window.Tag = page;
                window.Closed += new EventHandler(SaveChangesWindow_Closed);

                window.Show();
            }
            else if (action != null)
            {
                action(true); 
            }


            _isGridSelectionChangedReverted = false;
           
        }

        /// <summary>
        /// Yes saves the page and No restores it, and both let the pending action proceed. Any
        /// other result passes false, which makes the caller undo the selection change.
        /// </summary>
        private void SaveChangesWindow_Closed(object sender, EventArgs e)
        {
            bool isNeedPerform = false;
            MessageBoxResult result = (sender as MessageBoxWindow).MessageBoxWindowResult;
            var page = (sender as MessageBoxWindow).Tag as ISaveChanges;

            if (result == MessageBoxResult.Yes)
            {
                page.Save();
                isNeedPerform = true;
            }
            else if (result == MessageBoxResult.No)
            {
                page.Restore();
                isNeedPerform = true;
            }
            if (_saveChangesAction != null)
            {
                _saveChangesAction(isNeedPerform);
                _saveChangesAction = null;
            }
        }

        /// <summary>
        /// True only when a template is selected and at least one of its graphs reports IsChanged.
        /// </summary>
        public bool IsNeedSave
        {
            get
            {
                if (this.SelectedTemplate != null)
                {
                    if (this.SelectedTemplate.UserGraphs.FirstOrDefault<UserGraph>(ug => ug.IsChanged) != null)
                        return true;
                }

                return false;
            }
        }

        public void Save()
        {
            if (this.SelectedTemplate == null)
                return;

            // Any alarm graph with a zero threshold blocks the whole save: an error box is shown
            // and no graph is saved. For example, one alarm graph with Threshold 0 among five
            // valid ones means none are saved.
            if (this.SelectedTemplate.UserGraphs.FirstOrDefault<UserGraph>(u => u.IsAlarm && u.Threshold == 0) != null)
            {
                MessageBoxWindow window = new MessageBoxWindow(string.Format(
                           MessageResources.Dashboard_SetThreashold,
                           MessageBoxIconType.Error));

                window.Show();
                return;
            }

            this.SelectedTemplate.SaveGraphs();
        }

        /// <summary>
        /// Rolls back the selected template's graphs, and does nothing when no template is
        /// selected.
        /// </summary>
        public void Restore()
        {
            if (this.SelectedTemplate == null)
                return;
            SelectedTemplate.RestoreGraphs(null);
        }

       
    }
}
