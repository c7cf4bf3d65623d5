/*
 * Describes a year row with the year stored as a string, not a number.
 */
namespace Qualara.NorlaTo.Dal.DbModels;

internal class Years
{
    internal long Id { get; set; }

    internal string Year { get; set; }
}
