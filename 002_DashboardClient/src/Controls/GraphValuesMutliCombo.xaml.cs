/*
 * Extends the shared multi-selection combo box with a list of graph values and a switch between
 * many choices and a single choice. Its list box and check box handlers pass each event on to the
 * base class handlers. When IsMultiSelect is false, checking one box first clears every other
 * item. SelectComboBoxValues marks list items from CurrentValues by matching each value's enum
 * name to an item name. A collection-change handler raises ValuesChanged when items are added or
 * removed.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using System.Collections.Specialized;
using DashboardClient.DashboardClientService;
using CommonControlLib;

namespace DashboardClient.Controls
{
    public delegate void GraphsChangedEventHandler(object sender, GraphsChangedEventArgs e);

    public class GraphsChangedEventArgs : EventArgs
    {
    }

    public class GraphValuesMutliCombo : CommonControlLib.UserControls.MultiSelectionComboBox
    {
        /// <summary>
        /// The metadata defaults this to true, so the control allows many selections unless it is
        /// set otherwise.
        /// </summary>
        public static readonly DependencyProperty IsMultiSelectProperty = DependencyProperty.Register("IsMultiSelectProperty", typeof(bool), typeof(GraphValuesMutliCombo), new PropertyMetadata(true));

        public event GraphsChangedEventHandler ValuesChanged;

        /// <summary>
        /// SelectComboBoxValues reads whatever collection this field holds when it is called, so a
        /// collection assigned through CurrentValues replaces the one used for selection.
        /// </summary>
        private ObservableCollection<UserGraphValue> _values = new ObservableCollection<UserGraphValue>();
        public ObservableCollection<UserGraphValue> CurrentValues
        {
            get { return _values; }
            set { _values = value; }
        }
        
        public bool IsMultiSelect
        {
            get { return (bool)GetValue(IsMultiSelectProperty); }
            set { SetValue(IsMultiSelectProperty, value); }
        }

        public GraphValuesMutliCombo()
            : base()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Only Add and Remove actions raise ValuesChanged, while Replace, Move and Reset do not.
        /// The event has a null sender and empty arguments, so listeners learn only that something
        /// changed.
        /// </summary>
        private void GraphsValues_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            if (e.Action == NotifyCollectionChangedAction.Add)
            {
                if (ValuesChanged != null)
                {
                    ValuesChanged(null, new GraphsChangedEventArgs());
                }
            }
            else if (e.Action == NotifyCollectionChangedAction.Remove)
            {
                if (ValuesChanged != null)
                {
                    ValuesChanged(null, new GraphsChangedEventArgs());
                }
            }
        }

        private void listBoxInMultiSelectionComboBox_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            base.OnListBoxInMultiSelectionComboBoxSelectionChanged(sender, e);
        }

        private void checkBoxInMultiSelectionComboBox_Checked(object sender, RoutedEventArgs e)
        {
            // In single-select mode the other items are cleared before the base handler records
            // the check. For example, checking "B" while "A" is selected leaves only "B".
            if (!IsMultiSelect) 
                UnselectAllItems((sender as CheckBox).Content.ToString());
            
            base.OnCheckBoxInMultiSelectionComboBoxChecked(sender, e);
        }
        
        private void checkBoxInMultiSelectionComboBox_Unchecked(object sender, RoutedEventArgs e)
        {
            base.OnCheckBoxInMultiSelectionComboBoxUnchecked(sender, e);
        }
        
        public void SelectComboBoxValues()
        {
            // An exception at any step ends the loop quietly, and items selected before it stay
            // selected.
            try
            {
                foreach (UserGraphValue val in _values)
                {
                    // The "All" entry is a localized resource string, not a graph value, so it is
                    // skipped before the enum name lookup.
                    if (val.Name != PropertiesHelper.Resources.Properties.PropertyResources.All)
                    {
                        string valName = PropertiesHelper.Helper.GetEnumValueName(val.GetGraphValue());
                        // A value with no list item of its name is passed over.
                        var item = List.FirstOrDefault(it => it.Name == valName);
                        if (item != null)
                            item.IsSelected = true;
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Items are matched by Name, so every item whose name equals the kept one stays selected.
        /// </summary>
        private void UnselectAllItems(string name)
        {
            for (int i = 0; i < List.Count; i++)
            {
                if (List[i].Name != name)
                {
                    List[i].IsSelected = false;
                }
            }
        }
    }
}
