// Stand-in for the maker's alarm and work-order types (not available here): the states DataObjects/GraphType.cs reads.
namespace Alarm
{
    public enum AlarmState
    {
        OPEN,
        CLOSE
    }
}

namespace WorkOrder
{
    public enum WorkOrderStatus
    {
        Open,
        Closed_Completed
    }
}
