/*
 * Plain data holder for a customer inventory record. Its three cost fields are nullable and may
 * hold no value, unlike the non-nullable id fields and TimeStamp.
 */
using System;

namespace Common
{
    public class UpdateCustomerInventory_Result
    {
        public int  CustomerInventoryId { get; set; }
        public int  CustomerId { get; set; }
        public int  InventoryItemTypeId { get; set; }
        public int  OperatorLoginId { get; set; }
        public DateTime TimeStamp { get; set; }
        public Nullable<int> CostGeneralWash { get; set; }
        public Nullable<int> CostRepeatWash { get; set; }
        public Nullable<int> CostStainWash { get; set; }
    }
}
