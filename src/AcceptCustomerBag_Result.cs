/*
 * Plain data holder with seven settable values that link a bag reference to its workload, its
 * customer login, an operator and two timestamps.
 */
using System;

namespace Common
{
    public class AcceptCustomerBag_Result
    {
        public Int32 WorkloadBagId { get; set; }
        public Int32 WorkloadId { get; set; }
        public String UniqueReference { get; set; }
        public DateTime TimeStamp { get; set; }
        public Int32 CustomerLoginId { get; set; }
        public DateTime TimeReceived { get; set; }
        public Int32 OperatorLoginId { get; set; }
    }
}
