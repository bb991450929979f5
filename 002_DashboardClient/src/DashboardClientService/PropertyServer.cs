/*
 * Wraps a Server in an editable property object for a property grid, and defines the event
 * arguments that server-update events carry. FromServer copies the Server's fields into the
 * wrapper's properties; ToServer writes them back onto a given Server instance. SetProperties and
 * Restore use ToServer, and IsModified compares the wrapper against the referenced Server. Save
 * asks the referenced Server to update itself and runs an optional callback once that update
 * reports back.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Browser;
using DashboardClient.UserObjects;
using System.Windows.Media.Animation;

namespace DashboardClient.DashboardClientService
{
  #region delat_event
	public class ServerEventArgs : EventArgs
	{
		#region Fields (2) 

    private Server _server;

    /// <summary>
    /// Site id tied to the event; stays 0 when the one-argument constructor is used, and
    /// DashboardPage refreshes the map pin of any site whose Id equals it.
    /// </summary>
    private int _affectedSite;

    public ServerEventArgs(Server s)
    {
      _server = s;
      _affectedSite = 0;
    }

    public ServerEventArgs(Server s, int affectedSite)
    {
      _server = s;
      _affectedSite = affectedSite;
    }

    public Server SelectedServer
    {
      get { return _server; }
    }

    public int AffectedSite
    {
      get { return _affectedSite; }
    }
		#endregion Fields 
	}
  #endregion delat_event

  public class PropertyServer : PropertyObject
  {
    [ReadOnly(true)]
    public string Name { get; set; }
    [ReadOnly(true)]
    public string Country { get; set; }
    [ReadOnly(true)]
    public string City { get; set; }
    [ReadOnly(true)]
    public string Address { get; set; }
    [ReadOnly(true)]
    public string URL { get; private set; }
    [ReadOnly(true)]
    public string AlternativeURL { get; private set; }
    /// <summary>
    /// Toggle is the only property here with neither a ReadOnly nor a Browsable(false) attribute.
    /// </summary>
    public bool Toggle { get; set; }
    [ReadOnly(true)]
    public bool Online { get; set; }
    [ReadOnly(true)]
    public DateTime LastCommumication { get; private set; }
    [ReadOnly(true)]
    public DateTime LastGlobalDiscoveryScan { get; private set; }
    [ReadOnly(true)]
    public DateTime LastDBBackup { get; private set; }
    [ReadOnly(true)]
    public int NumOfBuildings { get; set; }
    [ReadOnly(true)]
    public int NumOfFloors { get; set; }
    [ReadOnly(true)]
    public int NumOfRooms { get; set; }
    [SL30PropertyGrid.Browsable(false)]
    public int LicenseID { get; set; }

    public PropertyServer(Server server) : base(server)
    {
      FromServer(server);
    }

    public override void SetProperties()
    {
      Server server = ReferencedObject as Server;
      // A ReferencedObject that is not a Server is skipped silently, unlike Save, which throws.
      if (server == null)
      {
        return;
      }

      ToServer(ref server);
    }

    public override bool IsModified()
    {
      Server server = ReferencedObject as Server;
      // Only these six fields count as changes, so edits to address, counts or Online alone report
      // unmodified.
      return server.ServerName != Name ||
            server.ServerURL != URL ||
            server.LastDBBackup != LastDBBackup ||
            server.LastCommumication != LastCommumication ||
            server.LastGlobalDiscoveryScan != LastGlobalDiscoveryScan ||
            server.Toggle != Toggle;
    }

    /// <summary>
    /// Snapshots the wrapper's current values: they are copied into a fresh Server and loaded into
    /// a new PropertyServer, whose constructor gets another blank Server rather than
    /// ReferencedObject.
    /// </summary>
    internal override PropertyObject Restore()
    {
      Server tmp = new Server();
      ToServer(ref tmp);
      PropertyServer pServer = new PropertyServer(new Server());
      pServer.FromServer(tmp);
      return pServer;
      
    }

    private void FromServer(Server server)
    {
      // A null server leaves every property at its default.
      if (server == null) return;
      // Base-class copying runs first, then the Server-specific fields; URL and AlternativeURL
      // have private setters, so only this method can fill them.
      FromObject(server);
      Name = server.ServerName;
      URL = server.ServerURL;
      AlternativeURL = server.WanURL;
      LastDBBackup = server.LastDBBackup;
      LastCommumication = server.LastCommumication;
      LastGlobalDiscoveryScan = server.LastGlobalDiscoveryScan;
      LicenseID = server.LicenseID;
      Toggle = server.Toggle;
      NumOfBuildings = server.NumOfBuildings;
      NumOfFloors = server.NumOfFloors;
      NumOfRooms = server.NumOfRooms;
      Address = server.Address;
      Country = server.Country;
      City = server.City;
      Online = server.Online;
    }

    private void ToServer(ref Server refServer)
    {
      // The ref is never reassigned; the fields are written onto the instance the caller passed.
      if (refServer == null) return;
      refServer.ServerName = Name;
      refServer.ServerURL = URL;
      refServer.WanURL = AlternativeURL;
      refServer.LastDBBackup = LastDBBackup;
      refServer.LastCommumication = LastCommumication;
      refServer.LastGlobalDiscoveryScan = LastGlobalDiscoveryScan;
      refServer.LicenseID = LicenseID;
      refServer.Toggle = Toggle;
      refServer.NumOfBuildings = NumOfBuildings;
      refServer.NumOfFloors = NumOfFloors;
      refServer.NumOfRooms = NumOfRooms;
      refServer.Address = Address;
      refServer.Country = Country;
      refServer.City = City;
      refServer.Online = Online;
    }

    /// <summary>
    /// Save does not copy the wrapper's values itself; SetProperties is what writes them into the
    /// Server before Update sends it.
    /// </summary>
    public override void Save(Action action)
    {
      Server server = ReferencedObject as Server;
      if (server == null)
      {
        throw new NullReferenceException("Property Referenced Object is Empty");
      }
      // The callback runs from Update's completion handler, so action fires only after the update
      // reports back.
      server.Update(context =>
      {
        if (action != null)
        {
          action();
        }
      }, null);
    }
  }//end of class PropertyServer : PropertyObject
}
