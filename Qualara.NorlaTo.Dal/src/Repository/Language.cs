/*
 * Lists the languages the layer knows, with Unknown fixed at 0 and the rest numbered 1 to 20 in
 * order.
 */
namespace Qualara.NorlaTo.Dal.Repository
{
    /// <summary>
    /// Supported Language types
    /// </summary>
    public enum Language
    {
        /// <summary>
        /// Inserting a member shifts every later value, for example Ukrainian from 20 to 21.
        /// </summary>
        Unknown = 0,
        Dutch,
        English,
        German,
        French,
        Spanish,
        Portuguese,
        Italian,
        Polish,
        Czech,
        Swedish,
        Danish,
        Norwegian,
        Finnish,
        Hungarian,
        Croatian,
        Hebrew,
        Slovenian,
        Russian,
        Arabic,
        Ukrainian
    }
}
