/*
 * Plain data holder for a workload row: its customer, the customer login, the operator, status and
 * type ids, and the creation time.
 */
using System;

namespace Common
{
    public class CreateWorkload_Result
    {
        public Int32 WorkloadId { get; set; }
        public Int32 CustomerId { get; set; }
        public Int32 CustomerLoginId { get; set; }
        public DateTime DateCreated { get; set; }
        public Int32 WorkloadStatusId { get; set; }
        public Int32 OperatorLoginId { get; set; }
        public Int32 WorkloadTypeId { get; set; }
    }
}
