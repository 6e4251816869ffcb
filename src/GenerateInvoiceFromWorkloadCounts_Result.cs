/*
 * Result row shape for GenerateInvoiceFromWorkloadCounts, with the same invoice columns as
 * FinishCounting_Result.
 */
using System;

namespace Common;

public class GenerateInvoiceFromWorkloadCounts_Result
{
    public int InvoiceId { get; set; }

    public int CustomerId { get; set; }

    public int WorkloadId { get; set; }

    public DateTime DateCreated { get; set; }

    public int OperatorLoginId { get; set; }

    public int InvoiceStatusId { get; set; }
}
