/*
 * Links an invoice, dispatch and optional delivery to a bag seal and a single category string.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity;
using System.Diagnostics.CodeAnalysis;

namespace Common
{
    public class vwInvoiceBagSealCategory
    {

        public int InvoiceId { get; set; }

        public string BagSeal { get; set; }

        public string Category { get; set; }

        public int DispatchId { get; set; }

        /// <summary>
        /// Nullable, so a row can exist without a delivery.
        /// </summary>
        public Nullable<int> DeliveryId { get; set; }
    }

}
