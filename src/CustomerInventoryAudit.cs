/*
 * Holds the same customer, item type, operator, timestamp and three nullable cost values as a
 * customer inventory row, but has no collections of its own. Nothing here copies values between
 * the two types.
 */
using System;

namespace Common
{
    public class CustomerInventoryAudit
    {
        public int CustomerInventoryAuditId { get; set; }
        public int CustomerId { get; set; }
        public int InventoryItemTypeId { get; set; }
        public int OperatorLoginId { get; set; }
        public System.DateTime TimeStamp { get; set; }
        public Nullable<int> CostGeneralWash { get; set; }
        public Nullable<int> CostRepeatWash { get; set; }
        public Nullable<int> CostStainWash { get; set; }
    
        public virtual Customer Customer { get; set; }
        public virtual InventoryItemType InventoryItemType { get; set; }
        public virtual OperatorLogin OperatorLogin { get; set; }
    }
}
