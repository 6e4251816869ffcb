/*
 * Holds only an invoice id, as a single settable property.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity;
using System.Diagnostics.CodeAnalysis;

namespace Common
{
    public class vwDispatchesOutForDelivery
    {

        public int InvoiceId { get; set; }
    
    }

}
