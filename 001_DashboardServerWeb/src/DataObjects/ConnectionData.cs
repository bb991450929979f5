/*
 * ChangeStatus is a DataContract whose members are each marked EnumMember, so WCF serializes them
 * by name, while ConnectionStatus is a plain enum with fixed integer values.
 */
using System.Runtime.Serialization;

namespace DashboardServer.Web.DataObjects
{
    #region ChangeStatus
    [DataContract]
    public enum ChangeStatus
    {
        [EnumMember]
        Insert,
        [EnumMember]
        Update,
        [EnumMember]
        Delete,
        [EnumMember]
        Move
    }
    #endregion

    #region ConnectionStatus
    public enum ConnectionStatus : int
    {
        New = 0,
        Unauthorized = 1,
        Authorized = 2,
        Connected = 3,
        ConfigUpdated = 4
    }
    #endregion
}
