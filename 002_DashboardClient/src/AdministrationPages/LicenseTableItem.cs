/*
 * Wraps a Server or License object as a node in a two-level tree used by the license
 * administration table. Name, Count and SiteName are copied from the wrapped object once, in the
 * constructor. A parent node collects its children through AddItem, which also sets each child's
 * Parent. Only IsSelected raises PropertyChanged.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using DashboardClient.DashboardClientService;
using PropertiesHelper.Resources.Captions;
using PropertiesHelper;

namespace DashboardClient.AdministrationPages
{
  public class LicenseTableItem : INotifyPropertyChanged
  {
    #region private fields
    private LicenseTableItem _parent;
    private bool _isSelected;
    private string _name;
    private ObservableCollection<LicenseTableItem> _items;
    private int _count;
    private string _siteName = null;
    #endregion

    /// <summary>
    /// refObj must not be null, because GetType is called on it. The type tests are exact, so a
    /// subclass of Server or License matches neither branch and leaves Name and SiteName null and
    /// Count 0.
    /// </summary>
    public LicenseTableItem(object refObj, object parentObj = null)
    {
      this.RefObject = refObj; 

      if (RefObject.GetType() == typeof(Server))
      {
        Server s = refObj as Server;
        Name = s.Name;
        Count = Convert.ToInt32(s.Online);
        // A server's SiteName comes only from a License parent; any other parent leaves it null.
        if (parentObj != null && parentObj is License)
        {
          // A License with SiteName "North" and SiteID 7 gives "North (7)".
          this.SiteName = (parentObj as License).SiteName + " (" + (parentObj as License).SiteID + ")";
        }
      }
      else if (RefObject.GetType() == typeof(License))
      {
        License l = RefObject as License;
        Name = l.Name;
        Count = l.ServersLimit;
        this.SiteName = l.SiteName + " (" + l.SiteID + ")";
      }

      // Parent always starts as null here, and only the parent's AddItem assigns it.
      _parent = null;
      _items = new ObservableCollection<LicenseTableItem>();
      _isSelected = false;
    }

    #region Public properties
    public LicenseTableItem Parent
    {
      get { return _parent; }
    }

    public bool IsSelected
    {
      get
      {
        return _isSelected;
      }
      set
      {
        if(_isSelected != value)
        {
          _isSelected = value;
          if(PropertyChanged != null)
            PropertyChanged(this, new PropertyChangedEventArgs("IsSelected"));
        }
      }
    }
    /// <summary>
    /// Returns the localized caption for the wrapped type, or null when RefObject is null or is
    /// neither a Server nor a License.
    /// </summary>
    public string ObjectType
    {
      get
      {
        if (RefObject == null)
          return null;
        else if (RefObject.GetType() == typeof(Server))
          return CaptionsResources.SERVER;
        else if (RefObject.GetType() == typeof(License))
          return CaptionsResources.LICENSE;
        return null;
      }
    }
    public object RefObject { get; set; }
    /// <summary>
    /// This setter, like those of Count and SiteName, raises no PropertyChanged, so a bound view
    /// will not show later assignments.
    /// </summary>
    public string Name
    {
      get { return _name; }
      set { _name = value; }
    }
    public ObservableCollection<LicenseTableItem> Items
    {
      get { return _items; }
    }
    public int Count
    {
      get
      {
        return _count;
      }
      set
      {
        _count = value;
      }
    }
    public string SiteName
    {
      get 
      { return _siteName; }
      set 
      { _siteName = value; }
    }
    #endregion

    /// <summary>
    /// The item is not taken out of any earlier parent's Items, and adding the same item twice
    /// lists it twice.
    /// </summary>
    public void AddItem(LicenseTableItem item)
    {
      item._parent = this;
      _items.Add(item);
    }

    #region INotifyPropertyChanged Members

    public event PropertyChangedEventHandler PropertyChanged;
    #endregion


  }
}
