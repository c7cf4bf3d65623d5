using System.Globalization;

namespace QUALARA.SvgParser
{
  /// <summary>
  /// The skew half of CSVGTransform: writes the skew parts of the transform attribute in the same
  /// "name(values) " form as translate, rotate and scale.
  /// </summary>
  public partial class CSVGTransform
  {
    internal int Format_SVG_Skew_X_Attributes(ref string format_str) {
      format_str = format_str + string.Format(CultureInfo.InvariantCulture, "skewX({0}) ", m_skew_x.m_angle);
      return Constants.NO_ERROR;
    }

    internal int Format_SVG_Skew_Y_Attributes(ref string format_str) {
      format_str = format_str + string.Format(CultureInfo.InvariantCulture, "skewY({0}) ", m_skew_y.m_angle);
      return Constants.NO_ERROR;
    }
  }
}
