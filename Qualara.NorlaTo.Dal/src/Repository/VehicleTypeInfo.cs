/*
 * Keeps one vehicle type key with a base name and one name per language, each in its own property.
 * The class has no lookup by language code, so callers read the property that matches the language
 * they need.
 */
namespace Qualara.NorlaTo.Dal.Repository;

public sealed class VehicleTypeInfo
{
    public VehicleType VehicleType { get; internal set; }
    /// <summary>
    /// Like every name field here, it has no initializer and stays null until it is set.
    /// </summary>
    public string Type { get; internal set; }
    /// <summary>
    /// None of these language names falls back to Type when empty, unlike the Description
    /// properties of the Dto classes.
    /// </summary>
    public string TypeNld { get; internal set; }
    public string TypeEnu { get; internal set; }
    public string TypeGer { get; internal set; }
    public string TypeFra { get; internal set; }
    public string TypeEsp { get; internal set; }
    public string TypePor { get; internal set; }
    public string TypeIta { get; internal set; }
    public string TypePol { get; internal set; }
    public string TypeCze { get; internal set; }
    public string TypeSwe { get; internal set; }
    public string TypeDan { get; internal set; }
    public string TypeNor { get; internal set; }
    public string TypeFin { get; internal set; }
    public string TypeHun { get; internal set; }
    public string TypeHrv { get; internal set; }
    public string TypeHeb { get; internal set; }
    public string TypeSlv { get; internal set; }
    public string TypeRus { get; internal set; }
    public string TypeAra { get; internal set; }
    public string TypeUkr { get; internal set; }
}
