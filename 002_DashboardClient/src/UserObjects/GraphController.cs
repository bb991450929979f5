/*
 * Keeps, in one lazily created instance, the graph currently selected in the client and the graph
 * data types fetched from the service. ChangeSelectedItemOnDemand moves the selection, marks the
 * new graph selected and raises SelectedOnDemand. The SelectedUserGraph setter only clears the old
 * graph's flag and raises PropertyChanged. LoadDataTypes fills the data-type list asynchronously
 * and then runs the caller's callback.
 */
using System;
using System.Collections.ObjectModel;
using DashboardClient.DashboardClientService;
using System.ComponentModel;
using CommonControlLib.UserControls;
using CommonControlLib;

namespace DashboardClient.UserObjects
{
    public class GraphController
    {
        public event EventHandler<SelectedUserGraphArgs> SelectedOnDemand;
        private UserGraph _selectedData = null;
        /// <summary>
        /// Created on the first read of Instance; the private constructor stops other code from
        /// creating more.
        /// </summary>
        private static GraphController _instance = null;
        ObservableCollection<GraphDataType> _graphDataTypes;

        private GraphController() { }
        public static GraphController Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new GraphController();
                }
                return _instance;
            }
        }
        public UserGraph SelectedUserGraph
        {
            get { return _selectedData; }
            // Unselects the previous graph but does not mark the new one;
            // ChangeSelectedItemOnDemand sets IsSelected on it afterward.
            set
            {
                if (_selectedData != value)
                {
                    if (_selectedData != null)
                    {
                        _selectedData.IsSelected = false;
                    }
                    _selectedData = value;
                    OnPropertyChanged("SelectedUserGraph");

                }
            }
        }

        public ObservableCollection<GraphDataType> GraphDataTypes
        {
            get { return _graphDataTypes; }
            set
            {
                _graphDataTypes = value;
            }
        }

        private void OnPropertyChanged(string name)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(name));
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Does nothing when the new graph has the same Id as the current one, even if it is a
        /// different object. A null graph clears the selection, and SelectedOnDemand is still
        /// raised with null.
        /// </summary>
        public void ChangeSelectedItemOnDemand(UserGraph graph)
        {
            if ((SelectedUserGraph != null && graph != null) && 
                (SelectedUserGraph.Id == graph.Id))
                return;

            SelectedUserGraph = graph;

            if (SelectedUserGraph != null)
            {
                SelectedUserGraph.IsSelected = true;
            }
            if (SelectedOnDemand != null)
            {
                SelectedOnDemand(this, new SelectedUserGraphArgs(SelectedUserGraph));
            }
        }

        /// <summary>
        /// The reply is stored in the field before action runs, so action sees the loaded list.
        /// action may be null.
        /// </summary>
        public void LoadDataTypes(Action action)
        {
            ServerProxy.Instance.DashboardClientService.GetGraphDataTypesAsync(new PbAction<Action<ObservableCollection<GraphDataType>>>(
               (Action<ObservableCollection<GraphDataType>>)
               ((graphDataTypes) =>
               {
                   _graphDataTypes = graphDataTypes;
                   if (action != null)
                   {
                       action();
                   }
               })
               ));

        }

    }
}
