/*
 * Lookup entity for a dispatch status name, with the dispatches that carry it; the constructor
 * starts that collection empty.
 */
using System.Collections.Generic;

namespace Common;

public class DispatchStatu
{
    public int DispatchStatusId { get; set; }

    public string Status { get; set; }

    public virtual ICollection<Dispatch> Dispatches { get; set; }

    public DispatchStatu()
    {
        this.Dispatches = new HashSet<Dispatch>();
    }
}
