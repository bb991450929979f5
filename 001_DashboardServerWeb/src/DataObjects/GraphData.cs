/*
 * Enums that describe dashboard graphs and the status buckets their values fall into.
 * GraphCategory, GraphType and GraphValue select a grouping, a chart style and a measured
 * quantity. Several GraphValue and GraphCategory members share names with enums declared here.
 */
namespace DashboardServer.Web.DataObjects
{
    public enum GraphCategory
    {
        PanelSide,
        ScannerPortType,
        ConnectType,
        None
    }

    public enum GraphType
    {
        Line,
        Gauge,
        Meter,
        Counter,
        Pie,
        Bar
    }

    public enum GraphValue
    {
        AlarmState,
        ScannerStatus,
        ScannerPortStatus,
        PanelPortStatus,
        WoStatus,
        OutletServerStatus,
        DeviceType,
        SwitchUsage,
        PassivePortStatus,
        ServerPortStatus,
        ChannelStatus,
        SmartPortStatus,
        ContactPortStatus,
        SwitchPortStatus
    }

    public enum OutletServerStatus : int
    {
       /// <summary>
       /// Unused is -1, so default(OutletServerStatus) is Undetected (0), not Unused.
       /// </summary>
       Unused = -1,
        Undetected = 0,
        Detected = 1,
        Partial = 2,
        FullChannel = 3,
        Unstable = 4,
        PartialOrFull = 5
    }

    public enum PanelPortStatus : int
    {
        /// <summary>
        /// Used is 0, so an uninitialised PanelPortStatus reads as Used.
        /// </summary>
        Used = 0,
        Unused = 1,
        Missing = 2,
        Detected = 3,
        Patched = 4,
        Mixed = 5,
        WorkOrder = 6
    }

    public enum PanelSide : int
    {
        Front = 0,
        Back = 1
    }

    public enum PassivePortStatus : int
    {
        Used = 0,
        Unused = 1
    }

    public enum ScannerPortStatus : int
    {
        Unused = 0,
        Missing = 1,
        Detected = 2,
        Patched = 3,
        Unscanned = 4,
        WorkOrder = 5
    }

    public enum ConnectType : int
    {
        CrossConnect = 0,
        InterConnect = 1
    }

    public enum ScannerPortType : int
    {
        Both = 0,
        PP = 1,
        CC = 2
    }


    /// <summary>
    /// These values are implicit: Online is 0 and Offline is 1.
    /// </summary>
    public enum ScannerStatus : int
    {
        Online,
        Offline
    }

    public enum ServerPortStatus : int
    {
        Used = 0,
        Unused = 1
    }

    /// <summary>
    /// These values are implicit and run from 0 (Scanned) to 3 (Unused).
    /// </summary>
    public enum SwitchUsage : int
    {
        Scanned,
        Unscanned,
        Used,
        Unused
    }

    public enum WoStatus : int
    {
        /// <summary>
        /// Numbering starts at 1, so default(WoStatus) is 0, which matches no named member.
        /// </summary>
        Current = 1,
        Overdue = 2
    }

    public enum DeviceType : int
    {
        Other,
        PC,
        Laptop,
        Printer,
        VoIPPhone
    }

    public enum ViewMode : int
    {
        Single,
        Double
    }

    public enum MapProvider : int
    {
        OnlineOpenStreet,
        Local,
        LocalWithOnlineAsBackup
    }

}
