/*
 * Holds one change record: its type and status, when it happened, the changed object, and the id
 * and type of its parent.
 */
namespace DashboardServer.Web.DataObjects
{
    public class Change
    {
        public int Id { get; set; }
        public string Type { get; set; }
        public ChangeStatus Status { get; set; }
        public System.DateTime Timestamp { get; set; }
        public SupportChanges ChangedObject { get; set; }
        public int ParentId { get; set; }
        public string ParentType { get; set; }
    }
}
