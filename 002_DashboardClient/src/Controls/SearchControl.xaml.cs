/*
 * Searches the company tree on the main page for companies, sites, servers and graphs whose names
 * contain the typed text, and lists the hits for navigation. The constructor fills the
 * location-type combo box with four type keys. The Go handler reads the tree's root companies, the
 * search box and the combo selection, builds SearchInfo records into a shared collection and binds
 * a name-sorted view of it to the list. Picking a list entry hands that record to the company tree
 * panel so the tree opens at it. Clear empties the collection, the text and the combo. Three small
 * helpers for event arguments and enum listing sit alongside.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using System.Text;
using CommonControlLib;
using CommonControlLib.UserControls;
using DashboardClient.Model;
using ITreeElements = DashboardClient.Model.ITreeElements;
using DashboardClient.DashboardClientService;


namespace DashboardClient.Controls
{
    public partial class SearchControl : UserControl
    {
        


        /// <summary>
        /// One search hit: the tree element's id, display name and type, which together let the
        /// tree panel locate it when the entry is picked. The Go handler fills ID, Name and Type;
        /// it leaves TreeItem unset.
        /// </summary>
        public class SearchInfo
        {
            private int _iD;
            public int ID
            {
                get { return _iD; }
                set { _iD = value; }
            }

            private string _name;
            public string Name
            {
                get { return _name; }
                set { _name = value; }
            }

            private ITreeElements.TreeElementType _type;
            public ITreeElements.TreeElementType Type
            {
                get { return _type; }
                set { _type = value; }
            }

            private string pathtreeItem;

            public string TreeItem
            {
                get { return pathtreeItem; }
                set { pathtreeItem = value; }
            }
        }

        /// <summary>
        /// Holds the hits of the latest search and is cleared at the start of every Go and on
        /// Clear. The list is bound to a sorted view of it after a search, or to the collection
        /// itself after Clear.
        /// </summary>
        MonitoredCollection<SearchInfo> _elementsFoundInSearch;

        public SearchControl()
        {
            _elementsFoundInSearch = new MonitoredCollection<SearchInfo>();

            InitializeComponent();
            // LoadComboBox uses the combo box that InitializeComponent creates, so it must come
            // after it.
            LoadComboBox();

        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {

        }


        private void btnGo_Click(object sender, RoutedEventArgs e)
        {
            // Start each search empty so earlier hits don't carry over.
            _elementsFoundInSearch.Clear();
            ITreeElements.TreeElementType type = ITreeElements.TreeElementType.None;

            // When the 'all' entry is checked, or nothing is checked, every element type is
            // searched; otherwise only the types of the checked entries are searched.
            if (cmbLocationTypes.List.FirstOrDefault(i => i.IsAll).IsSelected || cmbLocationTypes.IsAnySelected() == false)
            {
                // Walks every level of each root company: the company, its sites, each site's
                // servers and each server's graphs. Every name is tested as a case-insensitive
                // substring match under the current culture. An empty search box matches every
                // name, because IndexOf with an empty string returns 0.
                foreach (Company company in MainPage.Current.Tree._tree.ItemsSource)
                {
                    if (company.Name.IndexOf(txbSearch.Text, 0, StringComparison.CurrentCultureIgnoreCase) != -1)
                    {
                        var element = new SearchInfo();
                        element.Name = company.Name;
                        element.ID = company.Id;
                        element.Type = ITreeElements.TreeElementType.Company;
                        _elementsFoundInSearch.Add(element);
                    }
                    foreach (Site site in company.Sites)
                    {
                        if (site.Name.IndexOf(txbSearch.Text, 0, StringComparison.CurrentCultureIgnoreCase) != -1)
                        {
                            var element = new SearchInfo();
                            element.Name = site.Name;
                            element.ID = site.Id;
                            element.Type = ITreeElements.TreeElementType.GeoSite;
                            _elementsFoundInSearch.Add(element);
                        }
                        foreach (Server server in site.Servers)
                        {
                            if (server.ServerName.IndexOf(txbSearch.Text, 0, StringComparison.CurrentCultureIgnoreCase) != -1)
                            {
                                var element = new SearchInfo();
                                element.ID = server.Id;
                                element.Name = server.ServerName;
                                element.Type = ITreeElements.TreeElementType.Server;
                               _elementsFoundInSearch.Add(element);
                            }
                            foreach (UserGraph graph in server.Graphs)
                            {
                                // Graph names may be null and are skipped; names at the other
                                // levels are used without this check.
                                if (graph.Name != null)
                                    if (graph.Name.IndexOf(txbSearch.Text, 0, StringComparison.CurrentCultureIgnoreCase) != -1)
                                    {
                                        var element = new SearchInfo();
                                        element.ID = graph.Id;
                                        element.Name = graph.Name;
                                        element.Type = ITreeElements.TreeElementType.Graph;
                                       _elementsFoundInSearch.Add(element);
                                    }
                            }
                        }
                    }
                }
                // OrderBy is deferred, so the sorted sequence is enumerated only when the list
                // reads it. Reading Items.Count on the next line does so and decides whether the
                // empty-result text shows. For example, the hits 'Zeta' and 'Alpha' display as
                // Alpha, Zeta.
                listSearch.ItemsSource = _elementsFoundInSearch.OrderBy(elem => elem.Name);
                txtListNoItems.Visibility = listSearch.Items.Count == 0 ? Visibility.Visible : Visibility.Collapsed;

                // Returning here keeps the per-type pass below from adding the same hits a second
                // time.
                return;
            }


            // Same walk as above, but at each level the checked combo entries are scanned and
            // their Tag strings parsed into a tree element type. A name is tested only if a
            // checked entry names that level's type. With only Server and Graph checked, for
            // example, companies and sites are never matched, but the walk still descends through
            // them to reach servers.
            foreach (Company company in MainPage.Current.Tree._tree.ItemsSource)
            {

                foreach (MultiSelectionComboBoxItem item in cmbLocationTypes.List)
                {
                    if (item.IsSelected == true)
                    {
                        // The parse is case-sensitive and throws if a checked entry's Tag isn't a
                        // string that spells a member of the type exactly.
                        type = (ITreeElements.TreeElementType)Enum.Parse(typeof(ITreeElements.TreeElementType), (string)item.Tag, false);
                        if (type == ITreeElements.TreeElementType.Company)
                        {
                            if (company.Name.IndexOf(txbSearch.Text, 0, StringComparison.CurrentCultureIgnoreCase) != -1)
                            {
                                var element = new SearchInfo();
                                element.Name = company.Name;
                                element.ID = company.Id;
                                element.Type = ITreeElements.TreeElementType.Company;                               
                                _elementsFoundInSearch.Add(element);
                            }
                        }
                    }
                }

                foreach (Site site in company.Sites)
                {
                    foreach (MultiSelectionComboBoxItem item in cmbLocationTypes.List)
                    {
                        if (item.IsSelected == true)
                        {
                            type = (ITreeElements.TreeElementType)Enum.Parse(typeof(ITreeElements.TreeElementType), (string)item.Tag, false);
                            if (type == ITreeElements.TreeElementType.GeoSite)
                            {
                                if (site.Name.IndexOf(txbSearch.Text, 0, StringComparison.CurrentCultureIgnoreCase) != -1)
                                {
                                    var element = new SearchInfo();
                                    element.Name = site.Name;
                                    element.ID = site.Id;
                                    element.Type = ITreeElements.TreeElementType.GeoSite;
                                    _elementsFoundInSearch.Add(element);
                                }
                            }
                        }
                    }

                    foreach (Server server in site.Servers)
                    {
                        foreach (MultiSelectionComboBoxItem item in cmbLocationTypes.List)
                        {
                            if (item.IsSelected == true)
                            {
                                type = (ITreeElements.TreeElementType)Enum.Parse(typeof(ITreeElements.TreeElementType), (string)item.Tag, false);
                                if (type == ITreeElements.TreeElementType.Server)
                                {
                                    if (server.ServerName.IndexOf(txbSearch.Text, 0, StringComparison.CurrentCultureIgnoreCase) != -1)
                                    {
                                        var element = new SearchInfo();
                                        element.Name = server.ServerName;
                                        element.ID = server.Id;
                                        element.Type = ITreeElements.TreeElementType.Server;                                      
                                        _elementsFoundInSearch.Add(element);
                                    }
                                }
                            }
                        }

                        foreach (UserGraph graph in server.Graphs)
                        {
                            foreach (MultiSelectionComboBoxItem item in cmbLocationTypes.List)
                            {
                                if (item.IsSelected == true)
                                {
                                    type = (ITreeElements.TreeElementType)Enum.Parse(typeof(ITreeElements.TreeElementType), (string)item.Tag, false);
                                    if (type == ITreeElements.TreeElementType.Graph)
                                    {
                                        if (graph.Name != null && graph.Name.IndexOf(txbSearch.Text, 0, StringComparison.CurrentCultureIgnoreCase) != -1)
                                        {
                                            var element = new SearchInfo();
                                            element.Name = graph.Name;
                                            element.ID = graph.Id;
                                            element.Type = ITreeElements.TreeElementType.Graph;
                                            _elementsFoundInSearch.Add(element);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }

            }
            // Same sorted binding and empty-list check as in the all-types branch.
            listSearch.ItemsSource = _elementsFoundInSearch.OrderBy(elem => elem.Name);
            txtListNoItems.Visibility = listSearch.Items.Count == 0 ? Visibility.Visible : Visibility.Collapsed;
        }

        private void btnClear_Click(object sender, RoutedEventArgs e)
        {

            _elementsFoundInSearch.Clear();
            // Rebinding to the now empty collection replaces the sorted view left by the last
            // search.
            listSearch.ItemsSource = _elementsFoundInSearch;      
            UpdateLayout();
            cmbLocationTypes.Clear();
            this.txbSearch.Text = string.Empty;
            // The no-items text is shown directly because the list is now empty.
            this.txtListNoItems.Visibility = Visibility.Visible;

        }


        private void listSearch_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // SelectionChanged can also fire with no selection, for example when a new search or
            // Clear replaces ItemsSource. Only a real pick opens the tree.
            if (listSearch.SelectedItem != null)
            {
                // The direct cast holds because both the sorted view and the collection contain
                // only SearchInfo records.
                MainPage.Current._companyTreePanel.OpenTreeToItem((SearchInfo)listSearch.SelectedItem, true);
            }
        }

        private void LoadComboBox()
        {
            this.cmbLocationTypes.LoadStaticValues(GetTypes(), null);
        }

        /// <summary>
        /// Builds one key per searchable type by prefixing its enum name, giving for example
        /// LocationType_Company. The combo box receives the keys in this order.
        /// </summary>
        private List<string> GetTypes()
        {
            return new List<string>()
            {                
                string.Format("LocationType_{0}", ITreeElements.TreeElementType.Company)
                ,string.Format("LocationType_{0}", ITreeElements.TreeElementType.GeoSite)
                ,string.Format("LocationType_{0}", ITreeElements.TreeElementType.Server)
                ,string.Format("LocationType_{0}", ITreeElements.TreeElementType.Graph)                
            };
        }
    }

    /// <summary>
    /// Holds a search string for event handlers. The constructor fills the builder once, and each
    /// read of SearchCriteria returns a new string built from it.
    /// </summary>
    public class SearchCriteriaEventArgs : EventArgs
    {
        StringBuilder _sb = new StringBuilder();

        public SearchCriteriaEventArgs(string str)
        {
            _sb.Append(str);
        }

        public string SearchCriteria
        {
            get { return _sb.ToString(); }
        }
    }

    public class SelectionCriteriaListProvider
    {
        public SelectionCriteriaListProvider()
        {
        }

        /// <summary>
        /// Lists every member of the SelectionCriteria enum; the Equals member only supplies the
        /// enum type.
        /// </summary>
        public IEnumerable<Enum> SelectionCriteriaList
        {
            get { return GetEnumValues(SelectionCriteria.Equals);}
        }

        private IEnumerable<Enum> GetEnumValues(Enum enumeration)
        {
            // Enum members are the public static fields of their type. GetValue ignores the
            // instance argument for static fields, so each field yields its own member value.
            return enumeration.GetType().GetFields(System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Static)
                .Select(gfield => (Enum)gfield.GetValue(enumeration));
        }
    }

    /// <summary>
    /// Carries one detected item as a plain object, which handlers must cast back to the type they
    /// expect.
    /// </summary>
    public class DetectedItemEventArgs : EventArgs
    {
        private object _item;

        public object DetectedItem
        {
            get { return _item; }
        }

        public DetectedItemEventArgs(object item)
        {
            _item = item;
        }
    }
}
