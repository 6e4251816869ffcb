/*
 * Describes a dispatch for a customer and workload with its creation date, an optional delivery id
 * and an optional delivery date.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity;
using System.Diagnostics.CodeAnalysis;

namespace Common
{
    public class vwDispatchesReadyToPrint
    {

        public Nullable<int> DeliveryId { get; set; }

        public int CustomerId { get; set; }

        public int WorkloadId { get; set; }

        public System.DateTime DateCreated { get; set; }

        public string Dispatch { get; set; }

        /// <summary>
        /// Null while no delivery date is set; DateCreated, by contrast, cannot be null.
        /// </summary>
        public Nullable<System.DateTime> DateDelivered { get; set; }
    }

}
