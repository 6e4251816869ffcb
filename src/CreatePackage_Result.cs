/*
 * Plain data holder for a package: its invoice item, item count, creator and creation time.
 */
using System;

namespace Common
{
    public class CreatePackage_Result
    {
        public Int32 PackageId { get; set; }
        public Int32 InvoiceItemId { get; set; }
        public Int32 ItemCount { get; set; }
        public Int32 OperatorLoginId { get; set; }
        public DateTime DateCreated { get; set; }
    }
}
