/*
 * Result row for an invoice lookup; Id is nullable while the workload, date, operator and status
 * columns are required.
 */
using System;

namespace Common;

public class GetCustomerInvoiceById_Result
{
    public Nullable<int> Id { get; set; }

    public int WorkloadId { get; set; }
    public DateTime DateCreated { get; set; }

    public int OperatorLoginId { get; set; }

    public int InvoiceStatusId { get; set; }
}
