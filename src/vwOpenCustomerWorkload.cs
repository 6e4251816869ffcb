/*
 * Holds one row with the scalar fields of a workload item and none of its reference properties:
 * workload, inventory item, count, logins and timestamp.
 */
namespace Common
{
    using System;
    
    public class vwOpenCustomerWorkload
    {
        public int WorkloadItemId { get; set; }
        public int WorkloadId { get; set; }
        public int CustomerInventoryId { get; set; }
        public int ItemCount { get; set; }
        public int CustomerLoginId { get; set; }
        public int OperatorLoginId { get; set; }
        public System.DateTime TimeStamp { get; set; }
    }
}
