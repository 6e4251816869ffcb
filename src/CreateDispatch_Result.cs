/*
 * Plain data holder for a dispatch row: its invoice, bag seal, creator, status and creation time.
 */
using System;

namespace Common
{
    public class CreateDispatch_Result
    {
        public Int32 DispatchId { get; set; }
        public Int32 InvoiceId { get; set; }
        public String BagSeal { get; set; }
        public DateTime DateCreated { get; set; }
        public Int32 OperatorLoginId { get; set; }
        public Int32 DispatchStatusId { get; set; }
    }
}
