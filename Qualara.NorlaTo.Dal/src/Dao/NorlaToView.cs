using Qualara.NorlaTo.Dal.Dto;
using Qualara.NorlaTo.Dal.Repository;

namespace Qualara.NorlaTo.Dal.Dao
{
    /// <summary>
    /// One selectable vehicle, joined from the vehicle row and its lookups; any part can be null
    /// when its key in Vehicles is null.
    /// </summary>
    internal sealed class NorlaToView
    {
        /// <summary>
        /// Contains all the national info about the make
        /// </summary>
        internal MakePropperties Make { get; set; }
        /// <summary>
        /// the base Model, sold by Make
        /// </summary>
        internal ModelType Model { get; set; }
        /// <summary>
        /// Additional Model info
        /// </summary>
        internal ModelInfoType ModelInfo { get; set; }
        /// <summary>
        /// Additional Extra model info (History of model)
        /// </summary>
        internal ExtraModelInfoType ExtraModelInfo { get; set; }
        /// <summary>
        /// Additional Model Bodystyle info
        /// </summary>
        internal BodyStyleType BodyStyle { get; set; }
        /// <summary>
        /// Additional Model Bodystyle info
        /// </summary>
        internal BodyStyleInfoType BodyStyleInfo { get; set; }

        /// <summary>
        /// Additional Model Bodystyle info
        /// </summary>
        internal RooftopType RooftopType { get; set; }
        /// <summary>
        /// additional Fuel Info
        /// </summary>
        internal FuelType FuelType { get; set; }
        /// <summary>
        /// Additional vehicle info
        /// </summary>
        internal VehicleTypeInfo VehicleType { get; set; }
        /// <summary>
        /// Model years, production start and end
        /// </summary>
        internal ModelYearType ModelYear { get; set; }
        /// <summary>
        /// Graphic component info, with Adapcrs and viewer versions to use
        /// </summary>
        internal GraphicType Graphic { get; set; }
        /// <summary>
        /// if the databse contains Composite remove Eu & USA vehicles
        /// if there is no Compost info always show Eu & Rsa, remove Usa
        /// </summary>
        internal DatabaseRegion DatabaseRegion { get; set; }
    }
}
