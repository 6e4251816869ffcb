/*
 * Entity for one customer's login: the credentials, active and lockout flags, the owning customer,
 * and collections of the workloads, workload items, bags and audit rows tied to that login.
 */
using System;
using System.Collections.Generic;

namespace Common
{
    public partial class CustomerLogin
    {
        /// <summary>
        /// The constructor starts every collection as an empty HashSet, so code can add related
        /// rows to a new login without null checks.
        /// </summary>
        public CustomerLogin()
        {
            this.CustomerWorkloadBags = new HashSet<CustomerWorkloadBag>();
            this.WorkloadItems = new HashSet<WorkloadItem>();
            this.WorkloadItemsAudits = new HashSet<WorkloadItemsAudit>();
            this.Workloads = new HashSet<Workload>();
            this.WorkloadsAudits = new HashSet<WorkloadsAudit>();
        }

        public int CustomerLoginId { get; set; }
        public System.Guid GUID { get; set; }
        public int CustomerId { get; set; }
        public string EmailAddress { get; set; }
        public string Password { get; set; }
        /// <summary>
        /// IsActive and IsLockedOut are separate flags, and setting one does not change the other.
        /// </summary>
        public bool IsActive { get; set; }
        public bool IsLockedOut { get; set; }

        public virtual Customer Customer { get; set; }
        public virtual ICollection<CustomerWorkloadBag> CustomerWorkloadBags { get; set; }
        public virtual ICollection<WorkloadItem> WorkloadItems { get; set; }
        public virtual ICollection<WorkloadItemsAudit> WorkloadItemsAudits { get; set; }
        public virtual ICollection<Workload> Workloads { get; set; }
        public virtual ICollection<WorkloadsAudit> WorkloadsAudits { get; set; }
    }
}
