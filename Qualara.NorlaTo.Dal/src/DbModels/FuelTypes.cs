/*
 * Describes a fuel-type row with an id, an unsuffixed Type string and twenty suffixed Type
 * strings, all internal and read-write. It has the same columns as Dao FuelType, but with no
 * initializers, so every string here starts as null and must be checked before use.
 */
using System;

namespace Qualara.NorlaTo.Dal.DbModels;

internal class FuelTypes
{
    internal long Id { get; set; }

    internal string Type { get; set; }

    internal string TypeNld { get; set; }

    internal string TypeEnu { get; set; }

    internal string TypeGer { get; set; }

    internal string TypeFra { get; set; }

    internal string TypeEsp { get; set; }

    internal string TypePor { get; set; }

    internal string TypeIta { get; set; }

    internal string TypePol { get; set; }

    internal string TypeCze { get; set; }

    internal string TypeSwe { get; set; }

    internal string TypeDan { get; set; }

    internal string TypeNor { get; set; }

    internal string TypeFin { get; set; }

    internal string TypeHun { get; set; }

    internal string TypeHrv { get; set; }

    internal string TypeHeb { get; set; }

    internal string TypeSlv { get; set; }

    internal string TypeRus { get; set; }

    internal string TypeAra { get; set; }

    internal string TypeUkr { get; set; }
}
