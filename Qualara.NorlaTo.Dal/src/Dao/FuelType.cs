/*
 * Holds one fuel-type row as an id plus an unsuffixed Type string and twenty suffixed Type
 * strings, with the suffixes in the same order as the Language members after Unknown. Every string
 * starts as an empty string, so a freshly built FuelType reads as blank text rather than null in
 * each language.
 */
using System;

namespace Qualara.NorlaTo.Dal.Dao
{
    /// <summary>
    /// A FuelType (empty or Hybrid, Diesel, electric)
    /// All fuel types would be :diesel,diesel/electric,diesel/natural_gas,electric,ethanol,gasoline,gasoline/electric,hydrogen,lpg,natural_gas,plugin_electric
    /// </summary>
    internal sealed class FuelType
    {
        public long Id { get; internal set; }

        /// <summary>
        /// The empty-string initializers only apply at construction; assigning null through the
        /// internal setter still stores null, so the code that fills these from a data source
        /// decides whether blanks stay empty.
        /// </summary>
        public string Type { get; internal set; } = string.Empty;
        public string TypeNld { get; internal set; } = string.Empty;
        public string TypeEnu { get; internal set; } = string.Empty;
        public string TypeGer { get; internal set; } = string.Empty;
        public string TypeFra { get; internal set; } = string.Empty;
        public string TypeEsp { get; internal set; } = string.Empty;
        public string TypePor { get; internal set; } = string.Empty;
        public string TypeIta { get; internal set; } = string.Empty;
        public string TypePol { get; internal set; } = string.Empty;
        public string TypeCze { get; internal set; } = string.Empty;
        public string TypeSwe { get; internal set; } = string.Empty;
        public string TypeDan { get; internal set; } = string.Empty;
        public string TypeNor { get; internal set; } = string.Empty;
        public string TypeFin { get; internal set; } = string.Empty;
        public string TypeHun { get; internal set; } = string.Empty;
        public string TypeHrv { get; internal set; } = string.Empty;
        public string TypeHeb { get; internal set; } = string.Empty;
        public string TypeSlv { get; internal set; } = string.Empty;
        public string TypeRus { get; internal set; } = string.Empty;
        public string TypeAra { get; internal set; } = string.Empty;
        public string TypeUkr { get; internal set; } = string.Empty;
    }
}
