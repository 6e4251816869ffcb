/*
 * Holds one workload record: its ids, creation time and reference text, plus the related customer,
 * operator, status and type objects and four collections of dependent records, which start out
 * empty so callers can add to them at once.
 */
namespace Common
{
    using System;
    using System.Collections.Generic;
    
    public class Workload
    {
        /// <summary>
        /// Sets every collection property to an empty HashSet, so a new instance starts with no
        /// null collection; an object added twice is kept once unless the element type defines its
        /// own equality.
        /// </summary>
        public Workload()
        {
            this.CustomerWorkloadBags = new HashSet<CustomerWorkloadBag>();
            this.Invoices = new HashSet<Invoice>();
            this.WorkloadItems = new HashSet<WorkloadItem>();
            this.WorkloadItemsAudits = new HashSet<WorkloadItemsAudit>();
        }
    
        public int WorkloadId { get; set; }
        public int CustomerId { get; set; }
        public int CustomerLoginId { get; set; }
        public System.DateTime DateCreated { get; set; }
        public int WorkloadStatusId { get; set; }
        public int OperatorLoginId { get; set; }
        public int WorkloadTypeId { get; set; }
        public string Reference { get; set; }
        public int OperatorAuthoriseId { get; set; }
    
        public virtual CustomerLogin CustomerLogin { get; set; }
        public virtual Customer Customer { get; set; }
        public virtual ICollection<CustomerWorkloadBag> CustomerWorkloadBags { get; set; }
        public virtual ICollection<Invoice> Invoices { get; set; }
        public virtual OperatorLogin OperatorLogin { get; set; }
        public virtual ICollection<WorkloadItem> WorkloadItems { get; set; }
        public virtual ICollection<WorkloadItemsAudit> WorkloadItemsAudits { get; set; }
        public virtual WorkloadStatus WorkloadStatu { get; set; }
        public virtual WorkloadType WorkloadType { get; set; }
    }
}
