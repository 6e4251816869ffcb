/*
 * Holds one dispatch with its bag seal, package count, customer and workload, as plain settable
 * properties with no behaviour.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity;
using System.Diagnostics.CodeAnalysis;

namespace Common
{
    public class vwCustomerBagsReadyToDispatch
    {

        public int DispatchId { get; set; }

        public string BagSeal { get; set; }

        /// <summary>
        /// Nullable, so an unknown count (null) stays distinct from a counted zero.
        /// </summary>
        public Nullable<int> DispatchPackagesCount { get; set; }

        public int CustomerId { get; set; }

        public string Name { get; set; }

        public int WorkloadId { get; set; }
    }

}
