/*
 * Holds a shape's scale, translation, rotation and x and y skew, and turns them into SVG transform
 * text or a binary file record. Reading and writing follow the same fixed sequence: the owner type
 * as an Int32, then scale, translate, rotate, skew x and skew y, each handled by that component's
 * own reader or writer. Formatting first asks the Check methods which components differ from
 * identity (scale 1,1, zero translation, zero angles). It then appends only those pieces and wraps
 * them in the shape transform template. Most methods return an integer code, and the chains stop
 * at the first result other than NO_ERROR.
 */
using System.IO;
using System.Globalization;

namespace QUALARA.SvgParser
{
  /// <summary>
  /// Manages the transform of a shape: scaling, translation, rotation
  /// and skewing along the x and y axes.
  /// </summary>
  public partial class CSVGTransform
  {
    /// <summary>
    /// The type of the owning shape.
    /// </summary>
    internal SVGShape m_owner_type;

    internal CSVGTransform() {
      m_owner_type = SVGShape.UNKNOWN_SHAPE;
      // Scale starts at 1,1 rather than the default value, so Check_Scale_Attributes reports no
      // scaling for a new transform and nothing is emitted.
      m_scale = new SCALE() { m_x = 1.0, m_y = 1.0 };
      m_translate = default(TRANSLATE);
      m_rotate = default(ROTATE);
      m_skew_x = default(SKEW_X);
      m_skew_y = default(SKEW_Y);
    }

    internal int Read_MultiPlatform_File(BinaryReader infile, int schema_version) {
      if (infile == null) {
        return Errors.CSVGTRMPF_OBJECT_NULL;
      }
      // The read order must match Write_MultiPlatform_File exactly, because the record has no
      // field markers. On a component error, the owner type and any components already read stay
      // overwritten.
      m_owner_type = (SVGShape)infile.ReadInt32();
      int result = m_scale.Read_MultiPlatform_File(infile, schema_version);
      if (result != Constants.NO_ERROR) {
        return result;
      }
      result = m_translate.Read_MultiPlatform_File(infile, schema_version);
      if (result != Constants.NO_ERROR) {
        return result;
      }
      result = m_rotate.Read_MultiPlatform_File(infile, schema_version);
      if (result != Constants.NO_ERROR) {
        return result;
      }
      result = m_skew_x.Read_MultiPlatform_File(infile, schema_version);
      if (result != Constants.NO_ERROR) {
        return result;
      }
      return m_skew_y.Read_MultiPlatform_File(infile, schema_version);
    }

    /// <summary>
    /// No null check is made here, unlike the reader. Each write mirrors one step of
    /// Read_MultiPlatform_File, so the two must change together.
    /// </summary>
    internal void Write_MultiPlatform_File(BinaryWriter outfile) {
      outfile.Write((int)m_owner_type);
      m_scale.Write_MultiPlatform_File(outfile);
      m_translate.Write_MultiPlatform_File(outfile);
      m_rotate.Write_MultiPlatform_File(outfile);
      m_skew_x.Write_MultiPlatform_File(outfile);
      m_skew_y.Write_MultiPlatform_File(outfile);
    }

    #region "SVG:TRANSFORM Specific Member Functions"

    /// <summary>
    /// Resets every component to identity but leaves m_owner_type unchanged. Afterwards all five
    /// Check methods report false.
    /// </summary>
    internal int Init_Default_Values() {
      m_scale.m_x = 1.0;
      m_scale.m_y = 1.0;
      m_translate.m_x = 0;
      m_translate.m_y = 0;
      m_rotate.m_angle = 0;
      m_rotate.m_rot_x = 0;
      m_rotate.m_rot_y = 0;
      m_skew_x.m_angle = 0;
      m_skew_y.m_angle = 0;
      return Constants.NO_ERROR;
    }

    /// <summary>
    /// Each flag is set by its Check method. If one Check fails, the flags after it keep the values
    /// the caller passed in.
    /// </summary>
    internal int Check_Transform_Attributes(ref bool scale_flag, ref bool translate_flag,
      ref bool rotate_flag, ref bool skew_x_flag, ref bool skew_y_flag) {
      int result = Check_Scale_Attributes(ref scale_flag);
      if (result != Constants.NO_ERROR) {
        return result;
      }
      result = Check_Translate_Attributes(ref translate_flag);
      if (result != Constants.NO_ERROR) {
        return result;
      }
      result = Check_Rotate_Attributes(ref rotate_flag);
      if (result != Constants.NO_ERROR) {
        return result;
      }
      result = Check_Skew_X_Attributes(ref skew_x_flag);
      if (result != Constants.NO_ERROR) {
        return result;
      }
      return Check_Skew_Y_Attributes(ref skew_y_flag);
    }

    /// <summary>
    /// transform_str collects the pieces, and format_str only receives text when at least one
    /// component is active.
    /// </summary>
    internal int Format_SVG_Attributes(ref string format_str) {
      string transform_str = string.Empty;
      bool scale_flag = false;
      bool translate_flag = false;
      bool rotate_flag = false;
      bool skew_x_flag = false;
      bool skew_y_flag = false;
      int result = Check_Transform_Attributes(ref scale_flag, ref translate_flag,
        ref rotate_flag, ref skew_x_flag, ref skew_y_flag);
      if (result != Constants.NO_ERROR) {
        return result;
      }
      // Pieces are appended as translate, rotate, scale, skew x, skew y, which differs from the
      // file order. SVG applies a transform list in sequence, so reordering these lines changes
      // the rendered result.
      if (translate_flag) {
        result = Format_SVG_Translate_Attributes(ref transform_str);
      }
      // When a flag is false, result still holds the NO_ERROR from the checks, so this test passes
      // through.
      if (result != Constants.NO_ERROR) {
        return result;
      }
      if (rotate_flag) {
        result = Format_SVG_Rotate_Attributes(ref transform_str);
      }
      if (result != Constants.NO_ERROR) {
        return result;
      }
      if (scale_flag) {
        result = Format_SVG_Scale_Attributes(ref transform_str);
      }
      if (result != Constants.NO_ERROR) {
        return result;
      }
      if (skew_x_flag) {
        result = Format_SVG_Skew_X_Attributes(ref transform_str);
      }
      if (result != Constants.NO_ERROR) {
        return result;
      }
      if (skew_y_flag) {
        result = Format_SVG_Skew_Y_Attributes(ref transform_str);
      }
      if (result != Constants.NO_ERROR) {
        return result;
      }
      // Example: translation (10,0) with every other component at identity gives only the
      // translate piece wrapped once. An all-identity transform leaves format_str untouched.
      if (scale_flag || translate_flag || rotate_flag || skew_x_flag || skew_y_flag) {
        // InvariantCulture keeps a decimal point in the output (1.5, not 1,5) whatever the machine
        // locale.
        format_str = format_str + string.Format(CultureInfo.InvariantCulture,
          Constants.IDS_SVG_SHAPE_TRANSFORM, transform_str);
      }
      return Constants.NO_ERROR;
    }

    internal SVGShape Get_Owner_Type() {
      return m_owner_type;
    }

    internal void Set_Owner_Type(SVGShape type) {
      m_owner_type = type;
    }

    #endregion "CSVGTransform Specific Member Functions"

    #region "TRANSFORM:SCALE operations"

    public SCALE Get_Scale() {
      return this.m_scale;
    }

    /// <summary>
    /// Accepts any values, including zero. Setting exactly 1,1 makes the scale invisible to
    /// formatting.
    /// </summary>
    public int Set_Scale(double x_val, double y_val) {
      m_scale.m_x = x_val;
      m_scale.m_y = y_val;
      return Constants.NO_ERROR;
    }

    internal int Format_SVG_Scale_Attributes(ref string format_str) {
      format_str = format_str + string.Format(CultureInfo.InvariantCulture,
        Constants.IDS_SVG_SCALE, m_scale.m_x, m_scale.m_y);
      return Constants.NO_ERROR;
    }

    /// <summary>
    /// The comparison with 1.0 is exact. Example: x = 1.0 and y = 2.0 gives true, and x = 0.9999999
    /// also gives true.
    /// </summary>
    internal int Check_Scale_Attributes(ref bool flag) {
      if ((m_scale.m_x != 1.0) || (m_scale.m_y != 1.0)) {
        flag = true;
      }
      else {
        flag = false;
      }
      return Constants.NO_ERROR;
    }

    #endregion "TRANSFORM:SCALE operations"

    #region "TRANSFORM:TRANSLATE operations"

    public TRANSLATE Get_Translation() {
      return this.m_translate;
    }

    public int Set_Translation(double x_val, double y_val) {
      m_translate.m_x = x_val;
      m_translate.m_y = y_val;
      return Constants.NO_ERROR;
    }

    internal int Format_SVG_Translate_Attributes(ref string format_str) {
      format_str = format_str + string.Format(CultureInfo.InvariantCulture,
        Constants.IDS_SVG_TRANSLATE, m_translate.m_x, m_translate.m_y);
      return Constants.NO_ERROR;
    }

    internal int Check_Translate_Attributes(ref bool flag) {
      {
        // A nonzero value on either axis is enough. Translation (0,-3) sets the flag.
        if ((m_translate.m_x != (0)) || (m_translate.m_y != (0))) {
          flag = true;
        }
        else {
          flag = false;
        }
        return Constants.NO_ERROR;
      }
    }

    #endregion "TRANSFORM:TRANSLATE Managed Operations"

    #region "TRANSFORM:ROTATE Managed Operations"

    public ROTATE Get_Rotation() {
      return m_rotate;
    }

    /// <summary>
    /// The center defaults to 0,0 when only an angle is given.
    /// </summary>
    public int Set_Rotation(double angle, double cen_x = 0, double cen_y = 0) {
      m_rotate.m_angle = angle;
      m_rotate.m_rot_x = cen_x;
      m_rotate.m_rot_y = cen_y;
      return Constants.NO_ERROR;
    }

    internal int Check_Rotate_Attributes(ref bool flag) {
      // Only the angle is tested, so a center set with a zero angle produces no rotate output.
      if (m_rotate.m_angle != 0) {
        flag = true;
      }
      else {
        flag = false;
      }
      return Constants.NO_ERROR;
    }

    internal int Format_SVG_Rotate_Attributes(ref string format_str) {
      format_str = format_str + string.Format(CultureInfo.InvariantCulture,
        Constants.IDS_SVG_ROTATE, m_rotate.m_angle, m_rotate.m_rot_x, m_rotate.m_rot_y);
      return Constants.NO_ERROR;
    }

    #endregion "TRANSFORM:ROTATE Managed Operations"

    #region "TRANSFORM:SKEW_X Managed Operations"

    internal SKEW_X Get_Skew_X() {
      return this.m_skew_x;
    }

    /// <summary>
    /// Protected, so derived types can reach it; it is called from Check_Transform_Attributes.
    /// </summary>
    protected int Check_Skew_X_Attributes(ref bool flag) {
      {
        // Any nonzero skew angle, positive or negative, marks skew x for output.
        if (m_skew_x.m_angle != 0) {
          flag = true;
        }
        else {
          flag = false;
        }
        return Constants.NO_ERROR;
      }
    }

    #endregion "TRANSFORM:SKEW_X Managed Operations"

    #region "TRANSFORM:SKEW_Y Managed Operations"

    internal SKEW_Y Get_Skew_Y() {
      return this.m_skew_y;
    }

    protected int Check_Skew_Y_Attributes(ref bool flag) {
      // Same rule as the skew x check, applied to the y skew angle.
      if (m_skew_y.m_angle != 0) {
        flag = true;
      }
      else {
        flag = false;
      }
      return Constants.NO_ERROR;
    }

    #endregion "TRANSFORM:SKEW_Y Managed Operations"

    #region "ScaleCoordinates member variables"

    /// <summary>
    /// Identity is 1,1. The constructor and Init_Default_Values set it, and Set_Scale or the file
    /// reader change it.
    /// </summary>
    internal SCALE m_scale;

    #endregion "ScaleCoordinates member variables"

    #region "TRANSLATE member variables"

    /// <summary>
    /// Identity is 0,0, and it is formatted before the other components.
    /// </summary>
    internal TRANSLATE m_translate;

    #endregion "TRANSLATE member variables"

    #region "ROTATE member variables"

    /// <summary>
    /// Holds the angle plus the rotation center. Only the angle decides whether it is emitted.
    /// </summary>
    internal ROTATE m_rotate;

    #endregion "ROTATE member variables"

    #region "SKEW_X member variables"

    /// <summary>
    /// Written and read after rotation and before skew y in the file record.
    /// </summary>
    internal SKEW_X m_skew_x;

    #endregion "SKEW_X member variables"

    #region "SKEW_Y member variables"

    /// <summary>
    /// Last component in both the file record and the formatted transform string.
    /// </summary>
    internal SKEW_Y m_skew_y;

    #endregion "SKEW_Y member variables"

    /// <summary>
    ///  Definition of error code supported by CSVGTransform class
    /// </summary>
    internal static class Errors
    {
      /// <summary>
      /// Codes are offsets 0 through 17 from CSVGTransform_Error_Base, which keeps them apart from
      /// codes outside this range. Each property recomputes its value on access.
      /// </summary>
      public static int CSVGTPSVGS_OBJECT_NULL { get { return Constants.CSVGTransform_Error_Base; } }
      public static int CSVGTPSVGS_BUFFER_OVERFLOW { get { return Constants.CSVGTransform_Error_Base + 1; } }
      public static int CSVGTUTV_OBJECT_NULL { get { return Constants.CSVGTransform_Error_Base + 2; } }
      public static int CSVGTUFPP_OBJECT_NULL { get { return Constants.CSVGTransform_Error_Base + 3; } }
      public static int CSVGTUFPP_OBJECT_NULL2 { get { return Constants.CSVGTransform_Error_Base + 4; } }
      public static int CSVGTCPP_MEMORY_EXCEPTION { get { return Constants.CSVGTransform_Error_Base + 5; } }
      public static int CSVGTETD_INPUT_PARMS_INCORRECT { get { return Constants.CSVGTransform_Error_Base + 6; } }
      public static int CSVGTETD_QUERY_RESULT_INCORRECT { get { return Constants.CSVGTransform_Error_Base + 7; } }
      public static int CSVGTIFD_INPUT_PARMS_INCORRECT { get { return Constants.CSVGTransform_Error_Base + 8; } }
      public static int CSVGTIFD_QUERY_RESULT_INCORRECT { get { return Constants.CSVGTransform_Error_Base + 9; } }
      /// <summary>
      /// Returned by Read_MultiPlatform_File when the reader passed in is null.
      /// </summary>
      public static int CSVGTRMPF_OBJECT_NULL { get { return Constants.CSVGTransform_Error_Base + 10; } }
      public static int CSVGTRMPF_FILE_READ_ERROR { get { return Constants.CSVGTransform_Error_Base + 11; } }
      public static int CSVGTFSVGA_BUFFER_OVERFLOW { get { return Constants.CSVGTransform_Error_Base + 12; } }
      public static int CSVGTFSVGA_BUFFER_OVERFLOW_2 { get { return Constants.CSVGTransform_Error_Base + 13; } }
      public static int CSVGTFSVGSYA_BUFFER_OVERFLOW { get { return Constants.CSVGTransform_Error_Base + 14; } }
      public static int CSVGTFSVGSXA_BUFFER_OVERFLOW { get { return Constants.CSVGTransform_Error_Base + 15; } }
      public static int CSVGTFSVGRA_BUFFER_OVERFLOW { get { return Constants.CSVGTransform_Error_Base + 16; } }
      public static int CSVGTFSSVGA_BUFFER_OVERFLOW { get { return Constants.CSVGTransform_Error_Base + 17; } }
    }
  }
}
