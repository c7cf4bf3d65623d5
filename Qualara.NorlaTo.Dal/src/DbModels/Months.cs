/*
 * Describes a month row; MonthNr is a string, so numeric comparisons need parsing first.
 */
namespace Qualara.NorlaTo.Dal.DbModels;

internal class Months
{
    internal long Id { get; set; }

    internal string Month { get; set; }

    internal string MonthNr { get; set; }
}
