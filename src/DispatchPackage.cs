/*
 * Join entity linking one dispatch to one package, by the foreign keys DispatchId and PackageId
 * and their navigation properties.
 */
namespace Common;

public class DispatchPackage
{
    public int DispatchItemId { get; set; }

    public int DispatchId { get; set; }

    public int PackageId { get; set; }

    public virtual Dispatch Dispatch { get; set; }

    public virtual Package Package { get; set; }
}
