/*
 * Shows a grid of user graphs where only the selected row gets editing combos for location,
 * values, categories and interval, and writes each choice back to that row's graph. _selectedGraph
 * tracks the row being edited, and the grid's SelectionChanged handler moves the editors from the
 * old row to the new one. Handlers for the graph controller, the configurator page and the
 * localized strings are attached on Loaded and removed on Unloaded. Cells are reached by the
 * column constants below, and each cell is taken as a Grid holding the read-only TextBlock at
 * child 0 and the editor at child 1.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Input;
using DashboardClient.DashboardClientService;
using CommonControlLib;
using CommonControlLib.UserControls;
using System.ComponentModel;
using DashboardClient.Utility;
using DashboardClient.UserObjects;
using DashboardClient.Pages;
using PropertiesHelper;

namespace DashboardClient.Controls
{
    public partial class UserGraphsTable : UserControl
    {
        /// <summary>
        /// Column indexes into _userGraphsGrid.Columns; each must match the position of its column
        /// in the markup, or GetCellContent returns another column's cell and the casts to Grid and
        /// to a child type yield null.
        /// </summary>
        const int SELECTED_COL = 0;
        const int NAME_COL = 1;
        const int VISIBLE_COL = 2;
        const int LOCATION_COL = 3;
        const int GRAPH_TYPE_COL = 4;
        const int CAT1_COL = 5;
        const int CAT2_COL = 6;
        const int GRAPH_VALUES_COL = 7;
        const int DISPLAY_COL = 8;
        const int INTERVAL_COL = 9;
        const int RELATIVE_COL = 10;
        const int ALARM_COL = 11;
        const int THREASHOLD_COL = 12;

        /// <summary>
        /// The header select-all check box, captured on its first click; it stays null until then,
        /// so row clicks and new rows treat select-all as unchecked.
        /// </summary>
        CheckBox _chkSelect;
        /// <summary>
        /// Kept apart from the grid's SelectedItem because SelectionChanged needs the previously
        /// selected row to reset it, and SelectedItem already holds the new one by then.
        /// </summary>
        UserGraph _selectedGraph = null;

        /// <summary>
        /// The setter only replaces the field and leaves the editors as they are; they are shown or
        /// hidden only through selection changes.
        /// </summary>
        public UserGraph SelectedGraph
        {
            get
            {
                return _selectedGraph;
            }

            set
            {
                _selectedGraph = value;
            }
        }

        public UserGraphsTable()
        {
            InitializeComponent();
            // The subscriptions to the singletons are made in Loaded and removed in Unloaded, so
            // an unloaded table gets no events; a new delegate for the same method on the same
            // instance compares equal, so the removal works.
            Loaded += new RoutedEventHandler(UserGraphsTable_Loaded);
            Unloaded += new RoutedEventHandler(UserGraphsTable_Unloaded);
        }


        /// <summary>
        /// After a language change, each graph's value list is reloaded; then, for rows whose cells
        /// are rendered, the category, display and interval text bindings are refreshed so that
        /// they show text in the new language.
        /// </summary>
        void LocalizedStrings_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (_userGraphsGrid.ItemsSource == null)
                return;
            foreach (var item in _userGraphsGrid.ItemsSource)
            {
                UserGraph ug = item as UserGraph;
                RestoreMultiComboValues(ug);
                // GetCellContent is null for rows that are not rendered, and those rows are
                // skipped.
                if (_userGraphsGrid.Columns[CAT1_COL].GetCellContent(item) != null)
                {
                    TextBlock tb = (_userGraphsGrid.Columns[CAT1_COL].GetCellContent(item) as Grid).Children[0] as TextBlock;
                    HelperMethods.UpdateTextBinding(tb);
                    tb = (_userGraphsGrid.Columns[CAT2_COL].GetCellContent(item) as Grid).Children[0] as TextBlock;
                    HelperMethods.UpdateTextBinding(tb);
                    ComboBox cb = (_userGraphsGrid.Columns[DISPLAY_COL].GetCellContent(item) as Grid).Children[1] as ComboBox;
                    HelperMethods.UpdateComboBoxBinding(cb);
                    cb = (_userGraphsGrid.Columns[INTERVAL_COL].GetCellContent(item) as Grid).Children[1] as ComboBox;
                    HelperMethods.UpdateComboBoxBinding(cb);
                }
            }
            // The category combos of the selected row are rebuilt, because their item names come
            // from enum descriptions and must follow the current language; a row out of view has
            // none.
            if (_selectedGraph != null && _userGraphsGrid.Columns[CAT1_COL].GetCellContent(_selectedGraph) != null)
            {
                ComboBox cmb = (_userGraphsGrid.Columns[CAT1_COL].GetCellContent(_selectedGraph) as Grid).Children[1] as ComboBox;
                SetCategoryCombo(cmb);
                cmb = (_userGraphsGrid.Columns[CAT2_COL].GetCellContent(_selectedGraph) as Grid).Children[1] as ComboBox;
                SetCategoryCombo(cmb);
            }
        }

        /// <summary>
        /// Handles changes raised by the configurator page, with the changed graph as sender.
        /// </summary>
        void Current_GraphsModified(object sender, DashboardConfiguratorPage.GraphEventArgs e)
        {
            UserGraph ug = sender as UserGraph;
            if (ug != null)
            {
                var cell = _userGraphsGrid.Columns[LOCATION_COL].GetCellContent(ug);

                // A new location changes which slots are free, so the location list of that
                // graph's row is rebuilt.
                if (e.PropertyName == "LocationNum")
                {
                    if (cell != null)
                    {
                        ComboBox cmb = (cell as Grid).Children[1] as ComboBox;
                        if (cmb != null)
                        {
                            SetLocationCombo(cmb);
                        }
                    }
                }
                // One visible graph per slot: when ug becomes visible, every other graph with the
                // same LocationNum is hidden. Hiding ug changes nothing in the others.
                if (e.PropertyName == "Visible")
                {

                    foreach (UserGraph item in _userGraphsGrid.ItemsSource)
                    {
                        if (item.Id != ug.Id)
                        {
                            if (ug.Visible)
                            {
                                if (item.LocationNum == ug.LocationNum)
                                {
                                    item.Visible = false;
                                }
                            }
                        }
                    }
                }
            }
        }

        void UserGraphsTable_Loaded(object sender, RoutedEventArgs e)
        {
            GraphController.Instance.SelectedOnDemand += new EventHandler<SelectedUserGraphArgs>(UserGraph_SelectedOnDemand);
            DashboardConfiguratorPage.Current.GraphsModified += new EventHandler<DashboardConfiguratorPage.GraphEventArgs>(Current_GraphsModified);
            LocalizedStrings.Instance.PropertyChanged +=new PropertyChangedEventHandler(LocalizedStrings_PropertyChanged);
        }

        void UserGraphsTable_Unloaded(object sender, RoutedEventArgs e)
        {
            GraphController.Instance.SelectedOnDemand -= new EventHandler<SelectedUserGraphArgs>(UserGraph_SelectedOnDemand);
            DashboardConfiguratorPage.Current.GraphsModified -= new EventHandler<DashboardConfiguratorPage.GraphEventArgs>(Current_GraphsModified);
            LocalizedStrings.Instance.PropertyChanged -= new PropertyChangedEventHandler(LocalizedStrings_PropertyChanged);
        }

        /// <summary>
        /// Selects the graph that the controller reports as selected, so a selection made elsewhere
        /// shows up in this grid too.
        /// </summary>
        void UserGraph_SelectedOnDemand(object sender, SelectedUserGraphArgs e)
        {
            _userGraphsGrid.SelectedItem = GraphController.Instance.SelectedUserGraph;
        }

        /// <summary>
        /// Rebuilds the selected graph's Values from the multi-combo, skipping the "all" entry,
        /// which stands for no value of its own. Example: with "all", A and B checked, Values
        /// becomes A and B.
        /// </summary>
        private void MultiBoxSelectionChanged(object sender, EventArgs e)
        {
            GraphValuesMutliCombo gvmc = sender as GraphValuesMutliCombo;
            List<MultiSelectionComboBoxItem> selectedItems = gvmc.SelectedItems;
            UserGraph ug = _userGraphsGrid.SelectedItem as UserGraph;
            ObservableCollection<UserGraphValue> selectedValues = new ObservableCollection<UserGraphValue>();
            foreach (MultiSelectionComboBoxItem item in selectedItems)
            {
                if (!item.IsAll)
                {
                    selectedValues.Add(new UserGraphValue(ug.ValueType, item.Name));
                }
            }
            ug.Values = selectedValues;
            // reset binding and update display combo
            ComboBox cb = (_userGraphsGrid.Columns[DISPLAY_COL].GetCellContent(_selectedGraph) as Grid).Children[1] as ComboBox;
            if (cb != null)
            {
                BindingExpression itemsSource = cb.GetBindingExpression(ItemsControl.ItemsSourceProperty);
                Binding b = itemsSource.ParentBinding;
                cb.SetBinding(ItemsControl.ItemsSourceProperty, b);
                BindingExpression selectedItem = cb.GetBindingExpression(Selector.SelectedItemProperty);
                b = selectedItem.ParentBinding;
                cb.SetBinding(Selector.SelectedItemProperty, b); 
                if (cb.SelectedItem == null)
                        cb.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Any exception thrown in here is caught and ignored, so a failure part way leaves the
        /// later steps undone.
        /// </summary>
        private void _userGraphsGrid_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            try
            {
                // The previous row is taken out of edit mode and its editors are collapsed before
                // _selectedGraph moves on, because SetComboBoxVisibility works on _selectedGraph.
                if (_selectedGraph != null)
                {
                    _selectedGraph.IsChanging = false;
                    _selectedGraph.IsSelected = false;
                    SetComboBoxVisibility(Visibility.Collapsed);
                }

                if (_userGraphsGrid.SelectedItem != null)
                {
                    _userGraphsGrid.ScrollIntoView(_userGraphsGrid.SelectedItem, _userGraphsGrid.Columns[SELECTED_COL]);
                }

                _selectedGraph = _userGraphsGrid.SelectedItem as UserGraph;

                if (_selectedGraph != null)
                {
                    // The controller is told about the new selection before the editors of the new
                    // row are shown and filled.
                    GraphController.Instance.ChangeSelectedItemOnDemand(_selectedGraph);
                    _selectedGraph.IsChanging = true;
                    SetComboBoxVisibility(Visibility.Visible);
                    RestoreMultiComboValues(_selectedGraph);
                }
            }
            catch (Exception ex)
            {

            }
        }

        /// <summary>
        /// A check box whose Tag is set already has its Click handler, so the handler is attached
        /// once even when the row's check box is reused for another item.
        /// </summary>
        private void _userGraphsGrid_LoadingRow(object sender, DataGridRowEventArgs e)
        {
            CheckBox chk = _userGraphsGrid.Columns[SELECTED_COL].GetCellContent(e.Row) as CheckBox;
            if (chk != null)
            {
                if (chk.Tag == null)
                {
                    chk.Click += new System.Windows.RoutedEventHandler(chkBox_Click);
                    UserGraph g = e.Row.DataContext as UserGraph;
                    // A row loaded while select-all is checked starts selected.
                    g.IsRowSelected = _chkSelect == null ? false : _chkSelect.IsChecked.Value;
                    chk.Tag = true;
                }
            }
        }

        /// <summary>
        /// Fills a graph's multi-combo and refreshes its text; returns at once when the row is not
        /// rendered.
        /// </summary>
        public void RestoreMultiComboValues(UserGraph graph)
        {
            if (_userGraphsGrid.Columns[GRAPH_VALUES_COL].GetCellContent(graph) == null)
                return;
            try
            {
                Grid valGrd = _userGraphsGrid.Columns[GRAPH_VALUES_COL].GetCellContent(graph) as Grid;
                GraphValuesMutliCombo multiBox = valGrd.Children[1] as GraphValuesMutliCombo;
                if (multiBox != null)
                {
                    multiBox.WithAll = graph.IsMultiSelect;
                    // A back-panel graph takes its value list from the graph itself, with the
                    // value type's name; any other graph takes every value of its value type's
                    // enum.
                    if (graph.IsBackPanel)
                    {
                        multiBox.LoadStaticValues(graph.GetValues(), graph.ValueType.ToString());
                    }
                    else
                    {
                        multiBox.LoadStaticValues(UserGraphValue.GetValuesEnum(graph.ValueType));
                    }
                    // The list is loaded before the current values and the mode are set and the
                    // boxes are ticked, so SelectComboBoxValues finds the entries it has to tick.
                    multiBox.CurrentValues = graph.Values;
                    multiBox.IsMultiSelect = graph.IsMultiSelect;
                    multiBox.SelectComboBoxValues();
                }
                TextBlock tb = valGrd.Children[0] as TextBlock;
                HelperMethods.UpdateTextBinding(tb);
            }
            catch (Exception ex)
            {

            }

        }


        #region Select All
        /// <summary>
        /// Unchecking any row also unchecks the header box, because not every row is selected then;
        /// checking a row leaves the header as it is.
        /// </summary>
        private void chkBox_Click(object sender, RoutedEventArgs e)
        {
            CheckBox chk = sender as CheckBox;
            bool isChecked = chk.IsChecked.Value;
            if (_chkSelect != null)
            {
                if (!isChecked)
                {
                   _chkSelect.IsChecked = false;
                }
            }
        }

        /// <summary>
        /// The header box is learned from its own click, and its new state goes to every row.
        /// </summary>
        private void _chkSelectAll_Click(object sender, RoutedEventArgs e)
        {
            _chkSelect = sender as CheckBox;
            bool isCheck = _chkSelect.IsChecked.Value;
            SelectAll(isCheck);
        }

        private void SelectAll(bool isSelect)
        {
            foreach (UserGraph item in _userGraphsGrid.ItemsSource)
            {
                item.IsRowSelected = isSelect;
            }
        }

        /// <summary>
        /// Unchecks the header box if it was ever clicked; the rows keep their own state.
        /// </summary>
        public void ClearSelectAllChkBox()
        {
            if (_chkSelect != null)
                _chkSelect.IsChecked = false;
        }
        #endregion

        /// <summary>
        /// Sets the Graph Location to the selected Location
        /// </summary>
        private void _cmbLocation_DropDownClosed(object sender, EventArgs e)
        {
            
            // The slot number is 1-based and counts row by row. Example with GridCols = 3 and slot
            // 5: y = ceil(5/3) = 2, less 1 gives 1; x = 5 % 3 = 2, less 1 gives 1. Slot 6 gives x
            // = 0, which becomes the last column, 2, so the last slot of a row stays in that row.
            object val = (sender as ComboBox).SelectedValue;
            if (val != null)
            {
                double pos = double.Parse(val.ToString());

                int y = (int)Math.Ceiling(pos / (double)LayoutGridPanel.CurrentInstance.GridCols);
                
                int x = (int)(pos % LayoutGridPanel.CurrentInstance.GridCols);
                if (x == 0)
                    x = LayoutGridPanel.CurrentInstance.GridCols - 1;
                else
                    x = x - 1;

                if (y > 0)
                    y--;
                _selectedGraph.X = x;
                _selectedGraph.Y = y;
                _selectedGraph.LocationNum = (int)pos;
            }
        }

        /// <summary>
        /// A new graph type can change IsMultiSelect, so the values combo is switched to match.
        /// </summary>
        private void _cmbGraphTypes_DropDownClosed(object sender, EventArgs e)
        {
            SetMultiSelect();
        }

        /// <summary>
        /// Fills a category combo when it loads with one entry per description of the enum that
        /// matches the category type; a None category gets an empty list and its combo is
        /// collapsed.
        /// </summary>
        private void _cmbCategory_Loaded(object sender, RoutedEventArgs e)
        {
            ComboBox combo = sender as ComboBox;

            if (combo != null)
            {
                Category cat = combo.DataContext as Category;
                List<Category> catList = new List<Category>();
                switch (cat.Type)
                {
                    case GraphCategory.PanelSide:
                        // The enum value passed here only names the enum whose descriptions are
                        // wanted.
                        foreach (string des in Helper.GetEnumDescriptions(PanelSide.Front))
                        {
                            catList.Add(new Category(cat.Type, des));
                        }
                        break;
                    case GraphCategory.ConnectType:
                        foreach (string des in Helper.GetEnumDescriptions(ConnectType.CrossConnect))
                        {
                            catList.Add(new Category(cat.Type, des));
                        }
                        break;
                    case GraphCategory.ScannerPortType:
                        foreach (string des in Helper.GetEnumDescriptions(ScannerPortType.Both))
                        {
                            catList.Add(new Category(cat.Type, des));
                        }
                        break;
                    case GraphCategory.None:
                        combo.Visibility = System.Windows.Visibility.Collapsed;
                        break;
                    default:
                        break;
                }
                combo.ItemsSource = catList;
            }
        }

        /// <summary>
        /// Does the same as _cmbCategory_Loaded for a given combo, then selects the entry whose
        /// name is the enum value name of the current category.
        /// </summary>
        private void SetCategoryCombo(ComboBox cmb)
        {
            if (cmb != null)
            {
                Category cat = cmb.DataContext as Category;
                List<Category> catList = new List<Category>();
                switch (cat.Type)
                {
                    case GraphCategory.PanelSide:
                        foreach (string des in Helper.GetEnumDescriptions(PanelSide.Front))
                        {
                            catList.Add(new Category(cat.Type, des));
                        }
                        break;
                    case GraphCategory.ConnectType:
                        foreach (string des in Helper.GetEnumDescriptions(ConnectType.CrossConnect))
                        {
                            catList.Add(new Category(cat.Type, des));
                        }
                        break;
                    case GraphCategory.ScannerPortType:
                        foreach (string des in Helper.GetEnumDescriptions(ScannerPortType.Both))
                        {
                            catList.Add(new Category(cat.Type, des));
                        }
                        break;
                    case GraphCategory.None:
                        cmb.Visibility = System.Windows.Visibility.Collapsed;
                        break;
                    default:
                        break;
                }
                cmb.ItemsSource = catList;
                if (cmb.ItemsSource != null && (cmb.ItemsSource as List<Category>).Count > 0)
                {
                    // When no entry matches, cur is null and IndexOf returns -1, which leaves the
                    // combo with no selection.
                    Category cur = (cmb.ItemsSource as List<Category>).FirstOrDefault(c => c.Name == Helper.GetEnumValueName(cat.GetCategory()));
                    cmb.SelectedIndex = (cmb.ItemsSource as List<Category>).IndexOf(cur);
                    
                }
            }
        }

        /// <summary>
        /// Category1 gets a new Category built from the chosen entry's type and category value, so
        /// it does not share the combo's own list item.
        /// </summary>
        private void _cmbCategory1_DropDownClosed(object sender, EventArgs e)
        {
            ComboBox cmb = sender as ComboBox;
            if (cmb != null && (cmb.SelectedItem != null))
            {
                Category cat = new Category((cmb.SelectedItem as Category).Type, (cmb.SelectedItem as Category).GetCategory().ToString());
                (_userGraphsGrid.SelectedItem as UserGraph).Category1 = cat;
            } 
        }

        private void _cmbCategory2_DropDownClosed(object sender, EventArgs e)
        {
            ComboBox cmb = sender as ComboBox;
            if (cmb != null && (cmb.SelectedItem != null))
            {
                UserGraph selectedGraph = _userGraphsGrid.SelectedItem as UserGraph;
                Category cat = new Category((cmb.SelectedItem as Category).Type, (cmb.SelectedItem as Category).GetCategory().ToString());
                selectedGraph.Category2 = cat;
                // For panel graphs the value list is reloaded after Category2 changes, so it
                // matches the new category.
                if (selectedGraph.DataType == TemplateType.Panel)
                {
                    RestoreMultiComboValues(selectedGraph);
                }
            }
        }

        /// <summary>
        /// Applies the selected graph's IsMultiSelect to its values combo; this expects the row to
        /// be rendered.
        /// </summary>
        private void SetMultiSelect()
        {
            if (_selectedGraph != null)
            {
                GraphValuesMutliCombo multiBox = (_userGraphsGrid.Columns[GRAPH_VALUES_COL].GetCellContent(_selectedGraph) as Grid).Children[1] as GraphValuesMutliCombo;
                multiBox.WithAll = _selectedGraph.IsMultiSelect;
                multiBox.IsMultiSelect = _selectedGraph.IsMultiSelect;
            }
        }

        /// <summary>
        /// The editors are switched in order: location, values, both categories, then interval. An
        /// exception after the location step skips the editors that come after it.
        /// </summary>
        private void SetComboBoxVisibility(Visibility visibility)
        {
            try
            {

                SetLocationVisibility(visibility);

                GraphValuesMutliCombo multiBox = (_userGraphsGrid.Columns[GRAPH_VALUES_COL].GetCellContent(_selectedGraph) as Grid).Children[1] as GraphValuesMutliCombo;
                multiBox.Visibility = visibility;

                SetCatVisibility(CAT1_COL, visibility);
                SetCatVisibility(CAT2_COL, visibility);
                SetIntervalVisibility(visibility);
            }
            catch (Exception ex)
            {

            }

        }

        /// <summary>
        /// The cell is expected to be rendered; otherwise the cast fails and the exception goes to
        /// the caller.
        /// </summary>
        private void SetIntervalVisibility(Visibility visibility)
        {
            ComboBox cmb = (_userGraphsGrid.Columns[INTERVAL_COL].GetCellContent(_selectedGraph) as Grid).Children[1] as ComboBox;
            // The interval combo is shown only for line charts, the time-based ones. For any other type it
            // stays collapsed even when the row is selected.
            if (_selectedGraph.GraphType != GraphType.Line)
            {
                cmb.Visibility = Visibility.Collapsed;
            }
            else
            {
                cmb.Visibility = visibility;
            }
        }

        /// <summary>
        /// The location list is rebuilt every time, even when hiding, so it reflects the slots that
        /// are taken at that moment.
        /// </summary>
        private void SetLocationVisibility(Visibility visibility)
        {
            try
            {
                ComboBox cmb = (_userGraphsGrid.Columns[LOCATION_COL].GetCellContent(_selectedGraph) as Grid).Children[1] as ComboBox;

                SetLocationCombo(cmb);

                cmb.Visibility = visibility;
            }
            catch (Exception ex)
            {

            }
        }

        /// <summary>
        /// A category combo is rebuilt only when it is shown. One with an empty list, as a None
        /// category has, stays collapsed whatever visibility is asked for.
        /// </summary>
        private void SetCatVisibility(int column, Visibility visibility)
        {
            try
            {

                ComboBox cmb = (_userGraphsGrid.Columns[column].GetCellContent(_selectedGraph) as Grid).Children[1] as ComboBox;
                if (visibility == Visibility.Visible)
                {
                    SetCategoryCombo(cmb);
                }
                if (cmb.ItemsSource != null && (cmb.ItemsSource as List<Category>).Count == 0)
                {
                    cmb.Visibility = Visibility.Collapsed;
                }
                else
                {
                    cmb.Visibility = visibility;
                }
            }
            catch (Exception ex)
            {

            }

        }

        /// <summary>
        /// Offers each slot from 1 to rows times cols that no visible graph holds, plus the
        /// selected graph's own slot. Example: a 2 by 3 grid, a visible graph at slot 4 and the
        /// selected graph at slot 2 give 1, 2, 3, 5, 6. With no container the list stays empty.
        /// </summary>
        private void SetLocationCombo(ComboBox locationCombo)
        {
            List<int> values = new List<int>();
            IGraphsContainer container = DashboardConfiguratorPage.Current.ServerOrTemplate;
            if (container != null)
            {
                ObservableCollection<UserGraph> graphs = container.UserGraphs;
                for (int i = 1; i <= LayoutGridPanel.CurrentInstance.GridRows * LayoutGridPanel.CurrentInstance.GridCols; i++)
                {
                    if (graphs.FirstOrDefault(u => u.Visible && u.LocationNum == i) == null || (_selectedGraph != null && _selectedGraph.LocationNum == i))
                        values.Add(i);
                }
            }
            locationCombo.ItemsSource = values;
            if (_selectedGraph != null)
            {
                // The boxed LocationNum equals the matching int in the list, so that entry becomes
                // selected.
                locationCombo.SelectedItem = _selectedGraph.LocationNum;
            }
        }

        /// <summary>
        /// Ends editing of the current row the way a selection change does, but the grid's
        /// SelectedItem and _selectedGraph stay as they are.
        /// </summary>
        private void Border_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (_selectedGraph != null)
            {
                _selectedGraph.IsChanging = false;
                _selectedGraph.IsSelected = false;
                SetComboBoxVisibility(Visibility.Collapsed);
            }
        }

        private void TextBox_TextChanged(object sender, TextChangedEventArgs e)
        {
            // Pushes the text to the source on every change instead of waiting for the box to lose
            // focus.
            BindingExpression expression = (sender as TextBox).GetBindingExpression(TextBox.TextProperty);
            expression.UpdateSource();
        }
    }
}
