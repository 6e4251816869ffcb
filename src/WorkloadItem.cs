/*
 * Records a count of one customer inventory item within a workload, with the customer and operator
 * logins involved and a timestamp, each id paired with a reference property for the related
 * object.
 */
namespace Common
{
    using System;
    
    public class WorkloadItem
    {
        public int WorkloadItemId { get; set; }
        public int WorkloadId { get; set; }
        public int CustomerInventoryId { get; set; }
        public int ItemCount { get; set; }
        public int CustomerLoginId { get; set; }
        public int OperatorLoginId { get; set; }
        public System.DateTime TimeStamp { get; set; }
    
        public virtual CustomerInventory CustomerInventory { get; set; }
        public virtual CustomerLogin CustomerLogin { get; set; }
        public virtual OperatorLogin OperatorLogin { get; set; }
        public virtual Workload Workload { get; set; }

    }
}
