/*
 * Shows licences and their servers as a two-level tree list, and lets an administrator upload a
 * licence file or delete the checked licences and servers. GetLicenseData builds fresh row objects
 * whose static PropertyChanged handlers pass check states between licence rows, server rows and
 * the header checkbox, which they reach through the static Instance and _chkSelect. Loading the
 * page subscribes to licence-list, licence-update and language events that all rebuild the table
 * through InitTable, and unloading removes those subscriptions. Uploading reads the file picked by
 * Browse and calls AddLicense, with an exception handler that offers ReplaceLicense when the
 * licence already exists. Deleting sorts the checked rows into licences, online servers and
 * offline servers, asks for confirmation, then calls the controllers.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using DashboardClient.UserObjects;
using DashboardClient.DashboardClientService;
using System.Text;
using System.IO;
using CommonControlLib;
using System.Collections.Generic;
using Telerik.Windows.Controls;

using PropertiesHelper.Resources.Exceptions;
using PropertiesHelper.Resources.Messages;

namespace DashboardClient.AdministrationPages
{
  public partial class LicensesPage : BasePage
  {
    /// <summary>
    /// Header select-all checkbox, captured when the header loads or is clicked; the static row
    /// handlers reach it through Instance.
    /// </summary>
    private CheckBox _chkSelect;
    /// <summary>
    /// File chosen by Browse, read by the Set and Replace paths and cleared after success or reset;
    /// being static, it is shared by every instance of the page.
    /// </summary>
    private static FileInfo lastFileOpened;
    /// <summary>
    /// Set by each constructor, so it points to the most recently created page; the static handlers
    /// work on that page's tree and checkbox.
    /// </summary>
    private static LicensesPage _instance;
    public static LicensesPage Instance
    {
      get { return LicensesPage._instance; }
    }

    public LicensesPage()
    {
      _instance = this;
      InitializeComponent();
    }

    /// <summary>
    /// The table's captions come from the resources, so it is rebuilt in the new language.
    /// </summary>
    void LocalizedStrings_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
    {
      InitTable();
    }

    void Instance_LicenseUpdated(object sender, LicenseEventArgs e)
    {
      InitTable();
    }

    void Licenses_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
    {
      InitTable();
    }
    /// <summary>
    /// Each licence becomes a top-level row, and each of its servers becomes a child row that holds
    /// the licence as parent; a licence whose Servers is null gets a row with no children. The
    /// collection and its items are new on every call, so a rebuild drops all check states.
    /// </summary>
    public static ObservableCollection<LicenseTableItem> GetLicenseData(ObservableCollection<License> alllics)
    {
      ObservableCollection<LicenseTableItem> treeData = new ObservableCollection<LicenseTableItem>();

      foreach (License licitem in alllics)
      {
        LicenseTableItem lti = new LicenseTableItem(licitem, null);
        lti.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(LicenseItem_PropertyChanged);
        if (licitem.Servers != null)
        {
          foreach (Server server in licitem.Servers)
          {
            LicenseTableItem sti = new LicenseTableItem(server, licitem);
            sti.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(ServerItem_PropertyChanged);
            lti.AddItem(sti);
          }
        }
        treeData.Add(lti);
      }
      return treeData;
    }

    /// <summary>
    /// Runs on any property change, since e is never read (SelectAll passes null), and copies the
    /// licence row's state to all its server rows. Checking a licence ticks the header only when
    /// every top-level row is checked, while unchecking one always clears the header.
    /// </summary>
    static void LicenseItem_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
    {
      LicenseTableItem lti = sender as LicenseTableItem;
      bool isSelected = lti.IsSelected;
      foreach (LicenseTableItem item in lti.Items)
      {
        item.IsSelected = isSelected;
      }
      if (isSelected && IsAllLinesSelected())
        Instance._chkSelect.IsChecked = true;
      if (!isSelected)
        Instance._chkSelect.IsChecked = false;
    }

    /// <summary>
    /// The licence row follows its servers only when all of them agree. For example, with three
    /// checked servers, unchecking one counts 1 of 3 unchecked, so the licence stays checked.
    /// Re-checking it counts 3 of 3 checked and sets the licence to checked.
    /// </summary>
    static void ServerItem_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
    {
      LicenseTableItem sti = sender as LicenseTableItem;
      bool isSelected = sti.IsSelected;
      if (sti.Parent != null)
      {
        int nSelected = 0;
        foreach (LicenseTableItem item in sti.Parent.Items)
        {
          if (item.IsSelected == isSelected)
            nSelected++;
        }
        if (nSelected == sti.Parent.Items.Count)
          sti.Parent.IsSelected = isSelected;
      }
    }

    private void LicensesPage_Loaded(object sender, RoutedEventArgs e)
    {
      // While the page is shown, the table is rebuilt from scratch whenever the licence list or one
      // licence changes, which drops any selection.
      LicenseController.Instance.Licenses.CollectionChanged += new System.Collections.Specialized.NotifyCollectionChangedEventHandler(Licenses_CollectionChanged);
      LicenseController.Instance.LicenseUpdated += new EventHandler<LicenseEventArgs>(Instance_LicenseUpdated);
      CommonControlLib.UserControls.LocalizedStrings.Instance.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(LocalizedStrings_PropertyChanged);
      InitTable();
    }

    /// <summary>
    /// The delegates wrap the same instance methods as in Loaded, so they compare equal and the
    /// removals detach those subscriptions.
    /// </summary>
    private void LicensesPage_Unloaded(object sender, RoutedEventArgs e)
    {
      LicenseController.Instance.Licenses.CollectionChanged -= new System.Collections.Specialized.NotifyCollectionChangedEventHandler(Licenses_CollectionChanged);
      LicenseController.Instance.LicenseUpdated -= new EventHandler<LicenseEventArgs>(Instance_LicenseUpdated);
      CommonControlLib.UserControls.LocalizedStrings.Instance.PropertyChanged -= new System.ComponentModel.PropertyChangedEventHandler(LocalizedStrings_PropertyChanged);
    }

    private void _cmdBrowse_Click(object sender, RoutedEventArgs e)
    {
      // Ignores browsing while an upload is still animating, so the chosen file cannot change
      // mid-request.
      if (_cmdSet.IsProcessing())
        return;

      OpenFileDialog openFileDialog1 = new OpenFileDialog();
      openFileDialog1.Filter = "License Files (.lic)|*.lic|All Files (*.*)|*.*";
      openFileDialog1.FilterIndex = 1;
      openFileDialog1.Multiselect = false;


      bool? result = openFileDialog1.ShowDialog();
      if (result == true && result != null)
      {
        lastFileOpened = openFileDialog1.File;
        _txtLicensePath.Text = lastFileOpened.Name;
      }
    }

    /// <summary>
    /// Called by the exception handler after a failure or a declined replace. It stops the busy
    /// animation and forgets the file, so the user has to browse again.
    /// </summary>
    private void SetLicense_Reset(string message)
    {
      _cmdSet.StopAnimation();

      _txtLicensePath.Text = "";
      lastFileOpened = null;
    }

    private void _cmdSet_Click(object sender, RoutedEventArgs e)
    {
      if (lastFileOpened == null)
        return;

      // The handler is installed before the request so that an error from AddLicense reaches it,
      // with ReplaceLicense as the follow-up when the licence already exists.
      ServerProxy.Instance.SetExceptionHandler(new LicenseUpdateExceptionHandler(SetLicense_Reset, ReplaceLicense));
      _cmdSet.StartAnimation();

      FileStream fs = lastFileOpened.OpenRead();
      int length = (int)fs.Length;
      byte[] data = new byte[length];
      fs.Read(data, 0, (int)length);
      fs.Close();

      License lic = new License();
      // The whole file is sent as UTF-8 text, and the description is the file name shown in the
      // text box.
      lic.Data = Encoding.UTF8.GetString(data, 0, length);
      lic.Description = _txtLicensePath.Text;

      // On success the file choice is cleared and the table is rebuilt from the controller's list.
      LicenseController.Instance.AddLicense(lic, delegate()
      {
        _txtLicensePath.Text = "";
        lastFileOpened = null;
        _cmdSet.StopAnimation();
        InitTable();
      });
    }

    private void ReplaceLicense()
    {
      // Reinstalls the handler without a replace action, so a second "exists" error goes down the
      // plain reset path instead of prompting again.
      ServerProxy.Instance.SetExceptionHandler(new LicenseUpdateExceptionHandler(SetLicense_Reset, null));
      if (lastFileOpened == null)
        return;

      _cmdSet.StartAnimation();

      FileStream fs = lastFileOpened.OpenRead();
      int length = (int)fs.Length;
      byte[] data = new byte[length];
      fs.Read(data, 0, (int)length);
      fs.Close();

      License lic = new License();
      lic.Data = Encoding.UTF8.GetString(data, 0, length);
      lic.Description = _txtLicensePath.Text;

      LicenseController.Instance.ReplaceLicense(lic, delegate()
      {
        _txtLicensePath.Text = "";
        lastFileOpened = null;
        _cmdSet.StopAnimation();
        InitTable();
      });
    }



    private void _cmdDeleteSelected_Click(object sender1, RoutedEventArgs e1)
    {
      List<License> licsToDelete = new List<License>();
      List<Server> offlineSrvsToDelete = new List<Server>();
      List<Server> onlineSrvsToDelete = new List<Server>();

      GetItemsToDelete(ref licsToDelete, ref offlineSrvsToDelete, ref onlineSrvsToDelete);

      // Shows a warning and stops when nothing is checked.
      if (licsToDelete.Count() + offlineSrvsToDelete.Count() + onlineSrvsToDelete.Count() == 0)
      {
        MessageBoxWindow notSelected = new MessageBoxWindow(
          string.Format( MessageResources.DashboardAdministration_NoItemSelected, MessageBoxIconType.Warning));
        notSelected.Show();
        return;
      }

      MessageBoxWindow msg = new MessageBoxWindow(
        string.Format(MessageResources.DashboardAdministration_Licenses_DeleteLicenses, MessageBoxIconType.Question));
      // The confirmation uses different wording when any online server is among the items to
      // delete.
      if (onlineSrvsToDelete.Count() > 0)
      {
        msg = new MessageBoxWindow(
          string.Format(MessageResources.DashboardAdministration_Licenses_DeleteLicensesWithOnlineServers, MessageBoxIconType.Question, Environment.NewLine));
      }
      // The three lists are captured by this closure, and deletion runs only when the dialog
      // closes with a true result.
      msg.Closed += delegate(object sender2, EventArgs e2)
      {
        MessageBoxWindow senderWindow = sender2 as MessageBoxWindow;
        if (senderWindow.DialogResult == true)
        {
          DeleteLicenses(licsToDelete);
          DeleteServers(offlineSrvsToDelete);
          DeleteServers(onlineSrvsToDelete);
        }
      };
      msg.Show();
    }

    #region Not Allow Invalid IP in TextBox

    private void TextBox_TextChanged(object sender, TextChangedEventArgs e)
    {
      // Pushes each keystroke to the bound source instead of waiting for the box to lose focus.
      BindingExpression be = (sender as TextBox).GetBindingExpression(TextBox.TextProperty);
      be.UpdateSource();
    }
    #endregion
    #region select all
    private void _chkSelectAll_Click(object sender, RoutedEventArgs e)
    {
      _chkSelect = sender as CheckBox;
      bool isSelected = _chkSelect.IsChecked.Value;
      SelectAll(isSelected);
    }

    private void _cbHeader_Loaded(object sender, RoutedEventArgs e)
    {
      _chkSelect = sender as CheckBox;
    }
    #endregion
    /// <summary>
    /// Replaces the tree's source with new rows, which clears every check, and re-applies the
    /// administrator check to the buttons.
    /// </summary>
    private void InitTable()
    {
      _radTreeListView.ItemsSource = GetLicenseData(LicenseController.Instance.Licenses);
      EnablePageByPermission();
    }

    internal override void EnablePageByPermission()
    {
      // Only administrators can browse, set or delete; other users see the table only.
      bool isEnable = PermissionManager.Instance.CurrentUser.IsAdministrator;
      _cmdBrowse.IsEnabled = isEnable;
      _cmdSet.IsEnabled = isEnable;
      _cmdDeleteSelected.IsEnabled = isEnable;
    }

    /// <summary>
    /// Looks only at the top-level licence rows; server rows are not checked here.
    /// </summary>
    private static bool IsAllLinesSelected()
    {
      ObservableCollection<LicenseTableItem> data = Instance._radTreeListView.ItemsSource as ObservableCollection<LicenseTableItem>;
      foreach (LicenseTableItem item in data)
      {
        if (!item.IsSelected)
          return false;
      }

      return true;
    }

    private void GetItemsToDelete(ref List<License> licsToDelete, ref List<Server> offlineSrvsToDelete, ref List<Server> onlineSrvsToDelete)
    {
      ObservableCollection<LicenseTableItem> data = _radTreeListView.ItemsSource as ObservableCollection<LicenseTableItem>;
      foreach (LicenseTableItem item in data)
      {
        // A licence goes whole only while none of its servers is unchecked; otherwise only the
        // checked servers go.
        if (item.IsSelected && item.Items.All(serverItem => serverItem.IsSelected))
        {
          // Whole-licence deletion is queued only when the row really holds a License.
          if (item.RefObject is License)
          {
            licsToDelete.Add(item.RefObject as License);
          }
        }
        else
        {
          foreach (LicenseTableItem sitem in item.Items)
          {
            if (sitem.IsSelected)
            {
              if (sitem.RefObject is Server)
              {
                // A server whose Online value is anything other than true is treated as offline.
                if ((sitem.RefObject as Server).Online == true)
                  onlineSrvsToDelete.Add(sitem.RefObject as Server);
                else
                  offlineSrvsToDelete.Add(sitem.RefObject as Server);
              }
            }
          }
        }
      }
    }

    /// <summary>
    /// Counts down one per deletion callback and rebuilds the table once, after the last one. For
    /// example, two servers give 2, then 1, then 0, which triggers InitTable. An empty list makes
    /// no calls and no rebuild.
    /// </summary>
    private void DeleteServers(List<Server> srvsToDelete)
    {
      int count = srvsToDelete.Count;
      Action<Server, object> dlgDeleted = delegate(Server deletedSrv, object o)
      {
        count --;
        if (count == 0)   
          InitTable();
      };
      foreach (Server srv in srvsToDelete)
      {
        ServerController.Instance.DeleteServer(srv, dlgDeleted, null);
      }
    }

    /// <summary>
    /// Builds one shared callback on the first pass and reuses it for every licence. Each callback
    /// removes only the row whose licence Id matches instead of rebuilding the table, clears the
    /// header when no rows are left, and refreshes the view.
    /// </summary>
    private void DeleteLicenses(List<License> licToDelete)
    {
      Action<License> dlgDeleted = null;
      if (licToDelete != null && licToDelete.Count > 0)
      {
        foreach (License lic in licToDelete)
        {
          if (dlgDeleted == null)
          {
            dlgDeleted = delegate(License deletedLic)
            {
              ObservableCollection<LicenseTableItem> data = _radTreeListView.ItemsSource as ObservableCollection<LicenseTableItem>;
              if (data != null)
              {
                if (deletedLic.GetType() != typeof(License))
                  throw new ArgumentNullException(ExceptionsResources.Dashboard_NullReference);
                LicenseTableItem itm = data.FirstOrDefault(s => ((s.RefObject as License).Id == deletedLic.Id));
                data.Remove(itm);
                if (data.Count == 0)
                {
                  Instance._chkSelect.IsChecked = false;
                }
                _radTreeListView.Items.Refresh();
              }
            };
          }
          LicenseController.Instance.DeleteLicense(lic, dlgDeleted);
        }
      }
    }

    /// <summary>
    /// Routes upload errors. When the message equals the "licence exists" resource and a replace
    /// action is set, it asks the user, then replaces on yes or resets on any other answer. Any
    /// other error resets the page and then goes to the base handling.
    /// </summary>
    class LicenseUpdateExceptionHandler : ExceptionHandler
    {
      public delegate void DlgReset(string message);
      public delegate void RelpaceLicense();
      private DlgReset _dlgReset;
      private RelpaceLicense _relpaceLicense;
      
      public LicenseUpdateExceptionHandler(DlgReset reset, RelpaceLicense replace)
      {
        _dlgReset = reset;
        _relpaceLicense = replace;
      }
      
      public override void HandleException(Exception ex)
      {
        if (ex.Message == ExceptionsResources.Dashboard_License_Exists && _relpaceLicense != null)
        {
          MessageBoxWindow msg = new MessageBoxWindow(
            (string.Format(MessageResources.DashboardAdministration_Licenses_ReplaceLicenses, MessageBoxIconType.Question)));
          msg.Closed += delegate(object sender, EventArgs e)
          {
            MessageBoxWindow senderWindow = sender as MessageBoxWindow;
            if (senderWindow.DialogResult == true)
            {
              _relpaceLicense();
            }
            else
            {
              if (_dlgReset != null)
                _dlgReset(ex.Message);
            }
          };
          msg.Show();
        }
        else
        {
          if (_dlgReset != null)
            _dlgReset(ex.Message);
          base.HandleException(ex);
        }
      }
    }
    enum SelectState
    {
      Unselected,
      Selected
    };


    /// <summary>
    /// When a row is already in the target state, setting it again need not raise PropertyChanged,
    /// so the licence handler is called directly to still push that state to the row's servers. The
    /// header is then set, and the view is refreshed to show the new checks.
    /// </summary>
    private void SelectAll(bool check)
    {
      ObservableCollection<LicenseTableItem> data = _radTreeListView.ItemsSource as ObservableCollection<LicenseTableItem>;
      foreach (LicenseTableItem item in data)
      {
        if (item.IsSelected == check)
        {
          item.IsSelected = check;
          LicenseItem_PropertyChanged(item, null);
        }
        else
          item.IsSelected = check;
      }
      _chkSelect.IsChecked = check;
      _radTreeListView.Items.Refresh();
    }
  }
}
