/*
 * Declares an internal class that has no members.
 */
namespace QUALARA.SvgParser
{
    internal class COLORREF
    {
    }
}
