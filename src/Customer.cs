/*
 * Holds one customer's contact, address, tax and pricing values together with every related record
 * set: inventories and their audits, logins, inventory items, invoices, workloads and their
 * audits, and driver logs. Each related entry appears twice, once as a raw id and once as a linked
 * object, and nothing here keeps the two in step. The two pricing factors are plain doubles with
 * no range check.
 */
using System.Collections.Generic;

namespace Common
{
    public class Customer
    {
        /// <summary>
        /// All eight collections start as empty sets, so a new customer can have records added at
        /// once without a null check.
        /// </summary>
        public Customer()
        {
            this.CustomerInventories = new HashSet<CustomerInventory>();
            this.CustomerInventoryAudits = new HashSet<CustomerInventoryAudit>();
            this.CustomerLogins = new HashSet<CustomerLogin>();
            this.InventoryItems = new HashSet<InventoryItem>();
            this.Invoices = new HashSet<Invoice>();
            this.Workloads = new HashSet<Workload>();
            this.WorkloadsAudits = new HashSet<WorkloadsAudit>();
            this.DriverLogs = new HashSet<DriverLog>();
        }

        public int CustomerId { get; set; }
        public string Name { get; set; }
        /// <summary>
        /// BillingProfileId and the BillingProfile property describe the same link, and so do
        /// OperatorLoginId and OperatorLogin. A caller who changes one member of a pair must also
        /// update the other.
        /// </summary>
        public int BillingProfileId { get; set; }
        public int OperatorLoginId { get; set; }
        public string EmailAddress { get; set; }
        public string ContactName { get; set; }
        public string AddressLine1 { get; set; }
        public string AddressLine2 { get; set; }
        public string AddressCity { get; set; }
        public string AddressPostCode { get; set; }
        public string VATNumber { get; set; }
        public string PastelCode { get; set; }
        /// <summary>
        /// The code sets no unit or range for StainExpressPercentage or PriceIncreasePercentage.
        /// </summary>
        public double StainExpressPercentage { get; set; }
        public double PriceIncreasePercentage { get; set; }
        /// <summary>
        /// EmailAddress2 and EmailAddress3 are separate optional strings alongside EmailAddress,
        /// and nothing here checks their format.
        /// </summary>
        public string EmailAddress2 { get; set; }
        public string EmailAddress3 { get; set; }
    
        public virtual BillingProfile BillingProfile { get; set; }
        public virtual ICollection<CustomerInventory> CustomerInventories { get; set; }
        public virtual ICollection<CustomerInventoryAudit> CustomerInventoryAudits { get; set; }
        public virtual ICollection<CustomerLogin> CustomerLogins { get; set; }
        public virtual OperatorLogin OperatorLogin { get; set; }
        public virtual ICollection<InventoryItem> InventoryItems { get; set; }
        public virtual ICollection<Invoice> Invoices { get; set; }
        public virtual ICollection<Workload> Workloads { get; set; }
        public virtual ICollection<WorkloadsAudit> WorkloadsAudits { get; set; }
        public virtual ICollection<DriverLog> DriverLogs { get; set; }
    }
}
