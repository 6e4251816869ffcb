/*
 * Holds one row linking a package to an invoice, a workload and a description text.
 */
namespace Common
{
    public class vwPackageContent
    {
        public int PackageId { get; set; }
        public int InvoiceId { get; set; }
        public int WorkloadId { get; set; }
        public string Description { get; set; }
    }
}
