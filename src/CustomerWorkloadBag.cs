/*
 * Entity that links one workload to one customer login under a reference string, with its stamp
 * and receipt times and the operator login id.
 */
using System;

namespace Common
{
    public partial class CustomerWorkloadBag
    {
        public int WorkloadBagId { get; set; }
        public int WorkloadId { get; set; }
        public string UniqueReference { get; set; }
        public System.DateTime TimeStamp { get; set; }
        public int CustomerLoginId { get; set; }
        public System.DateTime TimeReceived { get; set; }
        /// <summary>
        /// OperatorLoginId is a plain int with no navigation property, unlike CustomerLoginId and
        /// WorkloadId.
        /// </summary>
        public int OperatorLoginId { get; set; }

        public virtual CustomerLogin CustomerLogin { get; set; }
        public virtual Workload Workload { get; set; }
    }
}
