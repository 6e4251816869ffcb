/*
 * Represents one operator account: a username, a password string, a role id, fingerprint bytes and
 * shift text. It also holds a virtual role object and fourteen collections of the records tied to
 * that operator. The constructor gives every collection an empty set, so a new account can be
 * filled in at once. Nothing here keeps OperatorRoleId and OperatorRole in step.
 */
using System.Collections.Generic;

namespace Common
{
    /// <summary>
    /// Operator login's details. Indiviual login.
    /// </summary>
    public class OperatorLogin
    {
        /// <summary>
        /// Invoice, InvoiceBag, InvoiceItem and Package do not override Equals, so their sets
        /// compare by reference. Two objects with the same id are both kept.
        /// </summary>
        public OperatorLogin()
        {
            this.Dispatches = new HashSet<Dispatch>();
            this.Invoices = new HashSet<Invoice>();
            this.Packages = new HashSet<Package>();
            this.BagReferences = new HashSet<BagReference>();
            this.CustomerInventories = new HashSet<CustomerInventory>();
            this.CustomerInventoryAudits = new HashSet<CustomerInventoryAudit>();
            this.Customers = new HashSet<Customer>();
            this.InvoiceBags = new HashSet<InvoiceBag>();
            this.InvoiceItems = new HashSet<InvoiceItem>();
            this.WorkloadItems = new HashSet<WorkloadItem>();
            this.WorkloadItemsAudits = new HashSet<WorkloadItemsAudit>();
            this.Workloads = new HashSet<Workload>();
            this.WorkloadsAudits = new HashSet<WorkloadsAudit>();
            this.DriverLogs = new HashSet<DriverLog>();
        }
    
        public int OperatorLoginId { get; set; }
        public string Username { get; set; }
        public string Password { get; set; }
        public int OperatorRoleId { get; set; }
        /// <summary>
        /// This is a raw byte array that the class neither copies nor checks, so any caller holding
        /// the array can change it in place.
        /// </summary>
        public byte[] Fingerprint { get; set; }
        /// <summary>
        /// This is free text, and no fixed set of values is enforced here.
        /// </summary>
        public string OperatorShift { get; set; }
    
        public virtual ICollection<Dispatch> Dispatches { get; set; }
        public virtual ICollection<Invoice> Invoices { get; set; }
        public virtual OperatorRole OperatorRole { get; set; }
        public virtual ICollection<Package> Packages { get; set; }
        public virtual ICollection<BagReference> BagReferences { get; set; }
        public virtual ICollection<CustomerInventory> CustomerInventories { get; set; }
        public virtual ICollection<CustomerInventoryAudit> CustomerInventoryAudits { get; set; }
        public virtual ICollection<Customer> Customers { get; set; }
        public virtual ICollection<InvoiceBag> InvoiceBags { get; set; }
        public virtual ICollection<InvoiceItem> InvoiceItems { get; set; }
        public virtual ICollection<WorkloadItem> WorkloadItems { get; set; }
        public virtual ICollection<WorkloadItemsAudit> WorkloadItemsAudits { get; set; }
        public virtual ICollection<Workload> Workloads { get; set; }
        public virtual ICollection<WorkloadsAudit> WorkloadsAudits { get; set; }
        public virtual ICollection<DriverLog> DriverLogs { get; set; }
    }
}
