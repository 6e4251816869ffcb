/*
 * Entity for an invoice's dispatch: bag seal, operator, status, optional delivery and packages
 * linked through DispatchPackage.
 */
using System;
using System.Collections.Generic;

namespace Common;

public class Dispatch
{
    public int DispatchId { get; set; }

    public int InvoiceId { get; set; }

    public string BagSeal { get; set; }

    public DateTime DateCreated { get; set; }

    public int OperatorLoginId { get; set; }

    public int DispatchStatusId { get; set; }

    /// <summary>
    /// Nullable, so a dispatch can exist without a delivery; DateDelivered is nullable likewise.
    /// </summary>
    public int? DeliveryId { get; set; }

    public DateTime? DateDelivered { get; set; }

    public virtual Invoice Invoice { get; set; }

    public virtual OperatorLogin OperatorLogin { get; set; }

    public virtual DispatchStatu DispatchStatu { get; set; }

    public virtual ICollection<DispatchPackage> DispatchPackages { get; set; }

    public Dispatch()
    {
        // Starts empty so packages can be added without a null check.
        this.DispatchPackages = new HashSet<DispatchPackage>();
    }
}
