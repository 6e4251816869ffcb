/*
 * Holds one row linking a package to an invoice item, with its item count, operator login and
 * creation date.
 */
namespace Common
{
    using System;
    
    public class vwPackagesReadyForDispatch
    {
        public int PackageId { get; set; }
        public int InvoiceItemId { get; set; }
        public int ItemCount { get; set; }
        public int OperatorLoginId { get; set; }
        public System.DateTime DateCreated { get; set; }
    }
}
