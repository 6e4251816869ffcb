/*
 * One row of date, name, type, item type, size and item count, as plain settable properties.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity;
using System.Diagnostics.CodeAnalysis;

namespace Common
{
    public class vwExcelDataDump
    {

        /// <summary>
        /// Nullable, so a row may carry no date.
        /// </summary>
        public Nullable<System.DateTime> Date { get; set; }

        public string Name { get; set; }

        public string Type { get; set; }

        public string ItemType { get; set; }

        public string Size { get; set; }

        public int ItemCount { get; set; }
    }

}
