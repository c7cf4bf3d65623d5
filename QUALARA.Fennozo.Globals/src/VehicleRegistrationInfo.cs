/*
 * Registration details for one vehicle: registration number, fuel type and weight in kilograms,
 * all kept as strings.
 */
using System;

namespace QUALARA.Fennozo.Globals
{
    /// <summary>
    ///     Contains the information for vehicle through reg nr
    /// </summary>
    public sealed class VehicleRegistrationInfo
    {
        private string _reg_nr;
        public string RegNr
        {
            get { return _reg_nr; }
            set { _reg_nr = value; }
        }

        private string _fuel_type;

        /// <summary>
        ///     Get or set the fueltype
        /// </summary>
        public string FuelType
        {
            // A supplied delegate takes precedence; if it returns null, the stored value is
            // returned instead.
            get { return this.GetFuelType?.Invoke() ?? this._fuel_type; }
            // Assigning detaches the delegate, so later reads return only the stored value.
            set { this.GetFuelType = null; this._fuel_type = value; }
        }
        private string _weight_in_kg;
        public string WeightInKg
        {
            get { return _weight_in_kg; }
            set { _weight_in_kg = value; }
        }

        public Func<string> GetFuelType { get; private set; }

        public VehicleRegistrationInfo() { }
        /// <summary>
        /// Each FuelType read calls getFuelType again; nothing is cached until FuelType is
        /// assigned.
        /// </summary>
        public VehicleRegistrationInfo(Func<string> getFuelType)
        {
            this.GetFuelType = getFuelType;
        }
        public VehicleRegistrationInfo(string reg_nr, string fuel_type, string weight_in_kg)
        {
            _reg_nr = reg_nr;
            _fuel_type = fuel_type;
            _weight_in_kg = weight_in_kg;
        }
    }
}
