/*
 * Marks an object for change tracking, with its ObjectType kept as a plain settable string in a
 * private field instead of being fixed by the class.
 */
using System;
using System.Runtime.Serialization;

using CommonServersLib;

namespace DashboardServer.Web.DataObjects
{
    [DataContract]
    [Serializable]
    public class MonitorObject : SupportChanges
    {
        #region members
        private string _type;
        #endregion

        #region properties
        public override string ObjectType
        {
            get { return _type; }
            set { _type = value; }
        }
        #endregion
    }
}
