/*
 * Country codes in which every member after CNTR_OTHER (0) counts up by one in declaration order,
 * as the trailing number comments record, so inserting a member shifts every later value.
 */
namespace QUALARA.Fennozo.Globals.Enums
{
    public enum QUALARACountry
    {
        /// <summary>
        /// The only negative member, below CNTR_OTHER at 0.
        /// </summary>
        CNTR_INVALID = -1,
        CNTR_OTHER = 0,
        CNTR_NLD,   // 1
        CNTR_BEL,   // 2
        CNTR_USA,   // 3
        CNTR_UK,    // 4
        CNTR_GER,   // 5
        CNTR_FRA,   // 6
        CNTR_ESP,   // 7
        CNTR_POR,   // 8
        CNTR_ITA,   // 9
        CNTR_POL,   // 10
        CNTR_CZR,   // 11
        CNTR_SWE,   // 12
        CNTR_DEN,   // 13
        CNTR_NOR,   // 14
        CNTR_FIN,   // 15
        CNTR_HUN,   // 16
        CNTR_HRV,   // 17
        CNTR_HEB,   // 18
        CNTR_SLV,   // 19
        CNTR_RUS,   // 20
        CNTR_CHE,   // 21
        CNTR_CAN,   // 22
        CNTR_UAE,   // 23
        CNTR_AUS,   // 24
        CNTR_NZL,   // 25
        CNTR_ZAF,   // 26
        CNTR_BRA,   // 27
        CNTR_LIE,   // 28
        CNTR_UKR,   // 29
        CNTR_AUT,   // 30
        CNTR_FRO,   // 31
    }
}
