/*
 * Exposes a make, model and vehicle type that any code can read, but only code inside this
 * assembly can set.
 */
using Qualara.NorlaTo.Dal.Dto;

namespace Qualara.NorlaTo.Dal.Repository;

public sealed class SearchVehicle
{
    public MakeType? Make
    {
        get;
        internal set;
    }

    public ModelType? Model
    {
        get;
        internal set;
    }

    public VehicleType VehicleType
    {
        get;
        internal set;
    }
}
