/*
 * Bundles a make with its display form in one object.
 */
using Qualara.NorlaTo.Dal.Dto;

namespace Qualara.NorlaTo.Dal.Repository;

public sealed class MakePropperties
{
    public MakeType Make { get; internal set; }
    public DisplayMakeType DisplayMake { get; internal set; }
}
