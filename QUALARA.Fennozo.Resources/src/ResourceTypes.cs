/*
 * Enumerates three resource kinds: Windows, Mobile and IntegratedQualara.
 */
namespace QUALARA.Fennozo.Resources
{
    public enum ResourceTypes
    {
        /// <summary>
        /// First member, so its value is zero and it is the default.
        /// </summary>
        Windows,

        Mobile,

        IntegratedQualara

    }
}
