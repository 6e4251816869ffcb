/*
 * Plain data holder for a closed customer workload item. Its properties match
 * UpdateWorkloadItem_Result exactly, and all are non-nullable.
 */
using System;

namespace Common
{
    public class vwClosedCustomerWorkload
    {
        public int WorkloadItemId { get; set; }
        public int WorkloadId { get; set; }
        public int CustomerInventoryId { get; set; }
        public int ItemCount { get; set; }
        public int CustomerLoginId { get; set; }
        public int OperatorLoginId { get; set; }
        public DateTime TimeStamp { get; set; }
    }
}
