/*
 * Pairs a customer id and name with a bag count, as plain settable properties.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity;
using System.Diagnostics.CodeAnalysis;

namespace Common
{
    public class vwCustomerBagsWaitingCounting
    {

        public int CustomerId { get; set; }

        public string Name { get; set; }

        /// <summary>
        /// Null here means no count was supplied, not zero bags.
        /// </summary>
        public Nullable<int> BagCount { get; set; }
    }

}
