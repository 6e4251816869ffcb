/*
 * Audit row recording a customer, customer login, operator login, status and type with a creation
 * time, each held as a foreign key id beside a virtual navigation property.
 */
namespace Common
{
    using System;
    
    public class WorkloadsAudit
    {
        public int WorkloadAuditId { get; set; }
        public int CustomerId { get; set; }
        public int CustomerLoginId { get; set; }
        public System.DateTime DateCreated { get; set; }
        public int WorkloadStatusId { get; set; }
        public int OperatorLoginId { get; set; }
        public int WorkloadTypeId { get; set; }
    
        public virtual CustomerLogin CustomerLogin { get; set; }
        public virtual Customer Customer { get; set; }
        public virtual OperatorLogin OperatorLogin { get; set; }
        public virtual WorkloadStatus WorkloadStatu { get; set; }
        public virtual WorkloadType WorkloadType { get; set; }
    }
}
