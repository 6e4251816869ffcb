/*
 * Links an invoice and dispatch to a bag seal and its categories, held as one string, as plain
 * settable properties.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity;
using System.Diagnostics.CodeAnalysis;

namespace Common
{
    public class vwDeliveryNoteCategoriesByBagSeal
    {

        public int InvoiceId { get; set; }

        public string BagSeal { get; set; }

        public string Categories { get; set; }

        public int DispatchId { get; set; }
    }

}
