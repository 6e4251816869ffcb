/*
 * Plain data holder for a workload bag. TimeReceived is nullable and may be unset, while TimeStamp
 * and all id fields always hold a value.
 */
using System;

namespace Common
{
    public class UpdateCustomerWorkloadBag_Result
    {
        public int WorkloadBagId { get; set; }
        public int WorkloadId { get; set; }
        public string UniqueReference { get; set; }
        public DateTime TimeStamp { get; set; }
        public int CustomerLoginId { get; set; }
        public Nullable<DateTime> TimeReceived { get; set; }
        public int OperatorLoginId { get; set; }
    }
}
