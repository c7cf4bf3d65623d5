using System;
using System.Globalization;
using System.IO;
using System.Collections.Generic;



namespace QUALARA.SvgParser
{
  ///////////////////////////////////////////////////////////////////////////////////
  //CSVGText
  ///////////////////////////////////////////////////////////////////////////////////
  /// <summary> 
  ///  This class represents an SVG text shape, holding the text in each supported locale.
  /// </summary>
  /// <seealso cref="CSVGShape"/>
  public class CSVGText : CSVGShape
  {
    /// <summary>
    /// Each code is CSVGText_Error_Base plus a fixed offset. Callers compare the returned ints, so
    /// keep the existing offsets when adding or renaming entries.
    /// </summary>
    internal static class Errors
    {
      public static int CSVGTSCFP_OBJECT_NULL { get { return (Constants.CSVGText_Error_Base); } }
      public static int CSVGTSCFP_OBJECT_NULL2 { get { return (Constants.CSVGText_Error_Base + 1); } }
      public static int CSVGTSCFP_OBJECT_NULL3 { get { return (Constants.CSVGText_Error_Base + 2); } }

      public static int CSVGTC_OBJECT_NULL { get { return (Constants.CSVGText_Error_Base + 3); } }
      public static int CSVGTC_INCORRECT_TYPE { get { return (Constants.CSVGText_Error_Base + 4); } }

      public static int CSVGATCPPT_INCORRECT_TYPE { get { return (Constants.CSVGText_Error_Base + 5); } }
      public static int CSVGATCPPT_MEMORY_EXCEPTION { get { return (Constants.CSVGText_Error_Base + 6); } }

      public static int CSVGTUFPP_OBJECT_NULL { get { return (Constants.CSVGText_Error_Base + 7); } }
      public static int CSVGTUFPP_OBJECT_NULL2 { get { return (Constants.CSVGText_Error_Base + 8); } }
      public static int CSVGTUPP_OBJECT_NULL { get { return (Constants.CSVGText_Error_Base + 9); } }
      public static int CSVGTUPP_OBJECT_NULL2 { get { return (Constants.CSVGText_Error_Base + 10); } }
      public static int CSVGTGPPT_OBJECT_NULL { get { return (Constants.CSVGText_Error_Base + 11); } }

      public static int CSVGTETD_MEMORY_EXCEPTION { get { return (Constants.CSVGText_Error_Base + 12); } }
      public static int CSVGTETD_INVALID_ID { get { return (Constants.CSVGText_Error_Base + 13); } }
      public static int CSVGTETD_QUERY_RESULT_INCORRECT { get { return (Constants.CSVGText_Error_Base + 14); } }
      public static int CSVGTIFD_INVALID_INPUT_PARMS { get { return (Constants.CSVGText_Error_Base + 15); } }
      public static int CSVGTFTB_OBJECT_NULL { get { return (Constants.CSVGText_Error_Base + 16); } }

      public static int CSVGTECTTF_OBJECT_NULL { get { return (Constants.CSVGText_Error_Base + 17); } }

      public static int CSVGTECTTF_BUFFER_OVERFLOW { get { return (Constants.CSVGText_Error_Base + 18); } }
      public static int CSVGTECTTF_BUFFER_OVERFLOW2 { get { return (Constants.CSVGText_Error_Base + 19); } }
      public static int CSVGTECTTF_BUFFER_OVERFLOW3 { get { return (Constants.CSVGText_Error_Base + 20); } }
      public static int CSVGTECTTF_BUFFER_OVERFLOW4 { get { return (Constants.CSVGText_Error_Base + 21); } }
      public static int CSVGTECTTF_BUFFER_OVERFLOW5 { get { return (Constants.CSVGText_Error_Base + 22); } }
      public static int CSVGTECTTF_BUFFER_OVERFLOW6 { get { return (Constants.CSVGText_Error_Base + 23); } }
      public static int CSVGTECTTF_BUFFER_OVERFLOW7 { get { return (Constants.CSVGText_Error_Base + 24); } }

      public static int CSVGTICTFB_OBJECT_NULL { get { return (Constants.CSVGText_Error_Base + 25); } }
      public static int CSVGTICTFB_INVALID_BUFFER_POS { get { return (Constants.CSVGText_Error_Base + 26); } }
      public static int CSVGTECTTF_BUFFER_OVERFLOW8 { get { return (Constants.CSVGText_Error_Base + 27); } }
      public static int CSVGTICTFB_INVALID_BUFFER_POS2 { get { return (Constants.CSVGText_Error_Base + 28); } }

      public static int CSVGTECTTD_OBJECT_NULL { get { return (Constants.CSVGText_Error_Base + 29); } }

      public static int CSVGTICTFD_OBJECT_NULL { get { return (Constants.CSVGText_Error_Base + 30); } }
      public static int CSVGTICTFD_QUERY_RESULT_INCORRECT { get { return (Constants.CSVGText_Error_Base + 31); } }
      public static int CSVGTICTFD_INVALID_RESULTS { get { return (Constants.CSVGText_Error_Base + 32); } }

      public static int CSVGTICTFD_OBJECT_NULL2 { get { return (Constants.CSVGText_Error_Base + 33); } }
      public static int CSVGTICTFD_INVALID_RESULTS2 { get { return (Constants.CSVGText_Error_Base + 34); } }

      public static int CSVGTECTTF_BUFFER_OVERFLOW9 { get { return (Constants.CSVGText_Error_Base + 35); } }
      public static int CSVGTECTTF_BUFFER_OVERFLOW10 { get { return (Constants.CSVGText_Error_Base + 36); } }
      public static int CSVGTECTTF_BUFFER_OVERFLOW11 { get { return (Constants.CSVGText_Error_Base + 37); } }
      public static int CSVGTECTTF_BUFFER_OVERFLOW12 { get { return (Constants.CSVGText_Error_Base + 38); } }
      public static int CSVGTECTTF_BUFFER_OVERFLOW13 { get { return (Constants.CSVGText_Error_Base + 39); } }
      public static int CSVGTECTTF_BUFFER_OVERFLOW14 { get { return (Constants.CSVGText_Error_Base + 40); } }
      public static int CSVGTECTTF_BUFFER_OVERFLOW15 { get { return (Constants.CSVGText_Error_Base + 41); } }

      public static int CSVGTECTTF_BUFFER_OVERFLOW16 { get { return (Constants.CSVGText_Error_Base + 42); } }
      public static int CSVGTECTTF_BUFFER_OVERFLOW17 { get { return (Constants.CSVGText_Error_Base + 43); } }
      public static int CSVGTECTTF_BUFFER_OVERFLOW18 { get { return (Constants.CSVGText_Error_Base + 44); } }
      public static int CSVGTECTTF_BUFFER_OVERFLOW19 { get { return (Constants.CSVGText_Error_Base + 45); } }
      public static int CSVGTECTTF_BUFFER_OVERFLOW20 { get { return (Constants.CSVGText_Error_Base + 46); } }
      public static int CSVGTECTTF_BUFFER_OVERFLOW21 { get { return (Constants.CSVGText_Error_Base + 47); } }
      public static int CSVGTECTTF_BUFFER_OVERFLOW22 { get { return (Constants.CSVGText_Error_Base + 48); } }
      public static int CSVGTECTTF_BUFFER_OVERFLOW23 { get { return (Constants.CSVGText_Error_Base + 49); } }
      public static int CSVGTECTTF_BUFFER_OVERFLOW24 { get { return (Constants.CSVGText_Error_Base + 50); } }
      public static int CSVGTECTTF_BUFFER_OVERFLOW25 { get { return (Constants.CSVGText_Error_Base + 51); } }
      public static int CSVGTECTTF_BUFFER_OVERFLOW26 { get { return (Constants.CSVGText_Error_Base + 52); } }
      public static int CSVGTECTTF_BUFFER_OVERFLOW27 { get { return (Constants.CSVGText_Error_Base + 53); } }
      public static int CSVGTECTTF_BUFFER_OVERFLOW28 { get { return (Constants.CSVGText_Error_Base + 54); } }

      public static int CSVGTS_INCORRECT_OBJ_SCHEMA { get { return (Constants.CSVGText_Error_Base + 55); } }

      public static int CSVGTECTTF_BUFFER_OVERFLOW29 { get { return (Constants.CSVGText_Error_Base + 56); } }
      public static int CSVGTECTTF_BUFFER_OVERFLOW30 { get { return (Constants.CSVGText_Error_Base + 57); } }
      public static int CSVGTECTTF_BUFFER_OVERFLOW31 { get { return (Constants.CSVGText_Error_Base + 58); } }
      public static int CSVGTECTTF_BUFFER_OVERFLOW32 { get { return (Constants.CSVGText_Error_Base + 59); } }
      public static int CSVGTECTTF_BUFFER_OVERFLOW33 { get { return (Constants.CSVGText_Error_Base + 60); } }
      public static int CSVGTECTTF_BUFFER_OVERFLOW34 { get { return (Constants.CSVGText_Error_Base + 61); } }
      public static int CSVGTECTTF_BUFFER_OVERFLOW35 { get { return (Constants.CSVGText_Error_Base + 62); } }
      public static int CSVGTECTTF_BUFFER_OVERFLOW36 { get { return (Constants.CSVGText_Error_Base + 63); } }

      public static int CSVGTRMPF_OBJECT_NULL { get { return (Constants.CSVGText_Error_Base + 64); } }
      public static int CSVGTRMPF_FILE_READ_ERROR { get { return (Constants.CSVGText_Error_Base + 65); } }
      public static int CSVGTFSVGA_BUFFER_OVERFLOW { get { return (Constants.CSVGText_Error_Base + 66); } }
    };  // end CSVGText::Errors

    #region internals
    internal double m_loc_x;
    internal double m_loc_y;
    internal int m_edit_completed;

    internal string m_txt_nld;
    internal string m_txt_enu;
    internal string m_txt_ger;
    internal string m_txt_fra;
    internal string m_txt_esp;
    internal string m_txt_por;
    internal string m_txt_ita;
    internal string m_txt_pol;
    internal string m_txt_cze;
    internal string m_txt_swe;
    internal string m_txt_dan;
    internal string m_txt_nor;
    internal string m_txt_fin;
    internal string m_txt_hun;
    internal string m_txt_hrv;
    internal string m_txt_heb;
    internal string m_txt_slv;
    internal string m_txt_rus;
    internal string m_txt_ara;
    internal string m_txt_ukr;

    #endregion

    #region -= Constructor/Destructors =-
    //////////////////////////////////////////////////////////////////////////////////
    /// <summary>
    /// Default constructor
    /// </summary>
    ///
    /// <param name="graphics">a CSVGGraphics instance</param>
    public CSVGText(CSVGGraphics graphics) : base(graphics, SVGShape.TEXT)
    {
      // The second constructor repeats this setup. Keep the two in step so every locale string
      // starts non-null, whichever constructor runs.
      m_loc_x = 0.0;
      m_loc_y = 0.0;
      m_txt_nld = string.Empty;
      m_txt_enu = string.Empty;
      m_txt_ger = string.Empty;
      m_txt_fra = string.Empty;
      m_txt_esp = string.Empty;
      m_txt_por = string.Empty;
      m_txt_ita = string.Empty;
      m_txt_pol = string.Empty;
      m_txt_cze = string.Empty;
      m_txt_swe = string.Empty;
      m_txt_dan = string.Empty;
      m_txt_nor = string.Empty;
      m_txt_fin = string.Empty;
      m_txt_hun = string.Empty;
      m_txt_hrv = string.Empty;
      m_txt_heb = string.Empty;
      m_txt_slv = string.Empty;
      m_txt_rus = string.Empty;
      m_txt_ara = string.Empty;
      m_txt_ukr = string.Empty;
      m_edit_completed = 0;

      // m_type is set by the base constructor, so the style learns the owner type the shape was
      // created with.
      m_style.Set_Owner_Type(m_type);
    } // end CSVGText::CSVGText()

    ///////////////////////////////////////////////////////////////////////////////////
    /// <summary>
    /// This method allows a derived objec to construct its default parent,
    /// which may or may not be the derived object type.
    /// </summary>
    ///
    /// <param name="graphics">a CSVGGraphics instance</param>
    /// <param name="type">a Shape_Type</param>
    ///
    internal CSVGText(CSVGGraphics graphics, SVGShape type) : base(graphics, type)
    {
      m_loc_x = 0.0;
      m_loc_y = 0.0;
      m_txt_nld = string.Empty;
      m_txt_enu = string.Empty;
      m_txt_ger = string.Empty;
      m_txt_fra = string.Empty;
      m_txt_esp = string.Empty;
      m_txt_por = string.Empty;
      m_txt_ita = string.Empty;
      m_txt_pol = string.Empty;
      m_txt_cze = string.Empty;
      m_txt_swe = string.Empty;
      m_txt_dan = string.Empty;
      m_txt_nor = string.Empty;
      m_txt_fin = string.Empty;
      m_txt_hun = string.Empty;
      m_txt_hrv = string.Empty;
      m_txt_heb = string.Empty;
      m_txt_slv = string.Empty;
      m_txt_rus = string.Empty;
      m_txt_ara = string.Empty;
      m_txt_ukr = string.Empty;
      m_edit_completed = 0;

      // A derived type that passes its own SVGShape gets that type recorded in the style, not
      // TEXT.
      m_style.Set_Owner_Type(m_type);
    } // end CSVGText::CSVGText()
    #endregion

    #region -= Get/Set-ers =-
    //////////////////////////////////////////////////////////////////////////////////
    /// <summary>
    /// This method gets the x location of text.
    /// </summary> 
    /// 
    /// <returns>
    /// 	x location of text
    /// </returns> 
    ///
    ///
    internal double Get_Loc_X()
    {
      return (m_loc_x);
    } // end CSVGText::Get_Loc_X()
    /// <summary>
    /// This method sets the x location of text.
    /// </summary> 
    /// 
    /// <param name="x">x location of text</param>
    ///
    ///
    public void Set_Loc_X(double x)
    {
      m_loc_x = x;
    } // end CSVGText::Set_Loc_X()


    //////////////////////////////////////////////////////////////////////////////////
    /// <summary>
    /// This method gets the y location
    /// </summary> 
    /// 
    /// <returns>
    /// 	loc_y - y location of text
    /// </returns>
    ///
    internal double Get_Loc_Y()
    {
      return (m_loc_y);
    } // end CSVGText::Get_Loc_Y()
    /// <summary>
    /// This method sets the y location of text.
    /// </summary> 
    /// 
    /// <param name="y">y location of text</param>
    ///
    public void Set_Loc_Y(double y)
    {
      m_loc_y = y;
    } // end CSVGText::Set_Loc_Y()

    //////////////////////////////////////////////////////////////////////////////////
    /// <summary>
    /// This method figures out if text is "edited".  In other words, if user clicks
    /// OK on the Text Editor and does not edit anything, this is considered not
    /// edited.  If there is even one character that is different, we will consider it
    /// edited.
    /// </summary> 
    /// 
    /// <returns>
    /// 	int - m_edit_completed: 1(edited), -1(not edited, text matches original no Nav Dialog Buttons were pressed)
    /// </returns> 
    ///
    ///
    internal int Is_Text_Edited()
    {
      return (m_edit_completed);
    } // end CSVGText::Is_Text_Edited()
    /// <summary>
    /// This method sets a flag if text has been "edited".  In other words, if user clicks
    /// OK on the Text Editor and does not edit anything, this is considered not
    /// edited.  If there is even one character that is different, we will consider it
    /// edited.
    /// </summary> 
    /// 
    /// <param name="flag">flag - m_edit_completed:
    /// 		1(edited), -1(not edited, text matches original no Nav Dialog Buttons were pressed)</param>
    ///
    ///
    internal void Set_Text_Edit_Flag(int flag)
    {
      m_edit_completed = flag;
    } // end CSVGText::Set_Text_Edit_Flag()

    /// <summary>
    /// This method retrieves the Dutch text.
    /// </summary> 
    /// 
    /// <returns>
    /// 	string - Dutch text
    /// </returns> 
    ///
    internal string Get_Text_NLD()
    {
      return (m_txt_nld);
    } // end CSVGText::Get_Text_NLD()
    /// <summary>
    /// This method stores the Dutch text string.
    /// </summary> 
    /// 
    /// <param name="text">the Dutch text</param>
    internal void Set_Text_NLD(string text)
    {
      m_txt_nld = text;
    } // end CSVGText::Set_Text_NLD()

    /// <summary>
    /// This method retrieves the US English text.
    /// </summary> 
    /// 
    /// <returns>
    /// 	string - US English text
    /// </returns> 
    ///
    internal string Get_Text_ENU()
    {
      return (m_txt_enu);
    } // end CSVGText::Get_Text_ENU()
    /// <summary>
    /// This method stores the US English text string.
    /// </summary> 
    /// 
    /// <param name="text">the US English text</param>
    public void Set_Text_ENU(string text)
    {
      m_txt_enu = text;
    } // end CSVGText::Set_Text_ENU()

    /// <summary>
    /// This method retrieves the German text.
    /// </summary> 
    /// 
    /// <returns>
    /// 	string - German text
    /// </returns> 
    ///
    internal string Get_Text_GER()
    {
      return (m_txt_ger);
    } // end CSVGText::Get_Text_GER()
    /// <summary>
    /// This method stores the German text string.
    /// </summary> 
    /// 
    /// <param name="text">the German text</param>
    internal void Set_Text_GER(string text)
    {
      m_txt_ger = text;
    } // end CSVGText::Set_Text_GER()

    /// <summary>
    /// This method retrieves the French text.
    /// </summary> 
    /// 
    /// <returns>
    /// 	string -French text
    /// </returns> 
    ///
    internal string Get_Text_FRA()
    {
      return (m_txt_fra);
    } // end CSVGText::Get_Text_FRA()
    /// <summary>
    /// This method stores the French text string.
    /// </summary> 
    /// 
    /// <param name="text">the French text</param>
    internal void Set_Text_FRA(string text)
    {
      m_txt_fra = text;
    } // end CSVGText::Set_Text_FRA()

    /// <summary>
    /// This method retrieves the Spanish text.
    /// </summary> 
    /// 
    /// <returns>
    /// 	string - Spanish text
    /// </returns> 
    ///
    internal string Get_Text_ESP()
    {
      return (m_txt_esp);
    } // end CSVGText::Get_Text_ESP()
    /// <summary>
    /// This method stores the Spanish text string.
    /// </summary> 
    /// 
    /// <param name="text">the Spanish text</param>
    internal void Set_Text_ESP(string text)
    {
      m_txt_esp = text;
    } // end CSVGText::Set_Text_ESP()

    /// <summary>
    /// This method retrieves the Portuguese text.
    /// </summary> 
    /// 
    /// <returns>
    /// 	string - Portuguese text
    /// </returns> 
    ///
    internal string Get_Text_POR()
    {
      return (m_txt_por);
    } // end CSVGText::Get_Text_POR()
    /// <summary>
    /// This method stores the Portuguese text string.
    /// </summary> 
    /// 
    /// <param name="text">the Portuguese text</param>
    internal void Set_Text_POR(string text)
    {
      m_txt_por = text;
    } // end CSVGText::Set_Text_POR()

    /// <summary>
    /// This method retrieves the Italian text.
    /// </summary> 
    /// 
    /// <returns>
    /// 	string - Italian text
    /// </returns> 
    ///
    internal string Get_Text_ITA()
    {
      return (m_txt_ita);
    } // end CSVGText::Get_Text_ITA()
    /// <summary>
    /// This method stores the Italian text string.
    /// </summary> 
    /// 
    /// <param name="text">the Italian text</param>
    internal void Set_Text_ITA(string text)
    {
      m_txt_ita = text;
    } // end CSVGText::Set_Text_ITA()

    /// <summary>
    /// This method retrieves the Polish text.
    /// </summary> 
    /// 
    /// <returns>
    /// 	string - Polish text
    /// </returns> 
    ///
    internal string Get_Text_POL()
    {
      return (m_txt_pol);
    } // end CSVGText::Get_Text_POL()
    /// <summary>
    /// This method stores the Polish text string.
    /// </summary> 
    /// 
    /// <param name="text">the Polish text</param>
    internal void Set_Text_POL(string text)
    {
      m_txt_pol = text;
    } // end CSVGText::Set_Text_POL()

    /// <summary>
    /// This method retrieves the Czech text.
    /// </summary> 
    /// 
    /// <returns>
    /// 	string - Czech text
    /// </returns> 
    ///
    internal string Get_Text_CZE()
    {
      return (m_txt_cze);
    } // end CSVGText::Get_Text_CZE()
    /// <summary>
    /// This method stores the Czech text string.
    /// </summary> 
    /// 
    /// <param name="text">the Czech text</param>
    internal void Set_Text_CZE(string text)
    {
      m_txt_cze = text;
    } // end CSVGText::Set_Text_CZE()

    /// <summary>
    /// This method retrieves the Swedish text.
    /// </summary> 
    /// 
    /// <returns>
    /// 	string - Swedish text
    /// </returns> 
    ///
    internal string Get_Text_SWE()
    {
      return (m_txt_swe);
    } // end CSVGText::Get_Text_SWE()
    /// <summary>
    /// This method stores the Swedish text string.
    /// </summary> 
    /// 
    /// <param name="text">the Swedish text</param>
    internal void Set_Text_SWE(string text)
    {
      m_txt_swe = text;
    } // end CSVGText::Set_Text_SWE()
    internal string Get_Text_DAN()
    {
      return (m_txt_dan);
    } // end CSVGText::Get_Text_DAN()
    internal void Set_Text_DAN(string text)
    {
      m_txt_dan = text;
    } // end CSVGText::Set_Text_DAN()

    /// <summary>
    /// This method retrieves the Norwegian text.
    /// </summary> 
    /// 
    /// <returns>
    /// 	string - Norwegian text
    /// </returns> 
    ///
    internal string Get_Text_NOR()
    {
      return (m_txt_nor);
    } // end CSVGText::Get_Text_NOR()
    /// <summary>
    /// This method stores the Norwegian text string.
    /// </summary> 
    /// 
    /// <param name="text">the Norwegian text</param>
    internal void Set_Text_NOR(string text)
    {
      m_txt_nor = text;
    } // end CSVGText::Set_Text_NOR()

    /// <summary>
    /// This method retrieves the Finnish text.
    /// </summary> 
    /// 
    /// <returns>
    /// 	string - Finnish text
    /// </returns> 
    ///
    internal string Get_Text_FIN()
    {
      return (m_txt_fin);
    } // end CSVGText::Get_Text_FIN()
    /// <summary>
    /// This method stores the Finnish text string.
    /// </summary> 
    /// 
    /// <param name="text">the Finnish text</param>
    internal void Set_Text_FIN(string text)
    {
      m_txt_fin = text;
    } // end CSVGText::Set_Text_FIN()

    /// <summary>
    /// This method retrieves the Hungarian text.
    /// </summary> 
    /// 
    /// <returns>
    /// 	string - Hungarian text
    /// </returns> 
    ///
    internal string Get_Text_HUN()
    {
      return (m_txt_hun);
    } // end CSVGText::Get_Text_HUN()
    /// <summary>
    /// This method stores the Hungarian text string.
    /// </summary> 
    /// 
    /// <param name="text">the Hungarian text</param>
    internal void Set_Text_HUN(string text)
    {
      m_txt_hun = text;
    } // end CSVGText::Set_Text_HUN()

    /// <summary>
    /// This method retrieves the Croatian text.
    /// </summary> 
    /// 
    /// <returns>
    /// 	string - Croatian text
    /// </returns> 
    ///
    internal string Get_Text_HRV()
    {
      return (m_txt_hrv);
    } // end CSVGText::Get_Text_HRV()
    /// <summary>
    /// This method stores the Croatian text string.
    /// </summary> 
    /// 
    /// <param name="text">the Croatian text</param>
    internal void Set_Text_HRV(string text)
    {
      m_txt_hrv = text;
    } // end CSVGText::Set_Text_HRV()

    /// <summary>
    /// This method retrieves the Hebrew text.
    /// </summary> 
    /// 
    /// <returns>
    /// 	string - Hebrew text
    /// </returns> 
    ///
    internal string Get_Text_HEB()
    {
      return (m_txt_heb);
    } // end CSVGText::Get_Text_HEB()
    /// <summary>
    /// This method stores the Hebrew text string.
    /// </summary> 
    /// 
    /// <param name="text">the Hebrew text</param>
    internal void Set_Text_HEB(string text)
    {
      m_txt_heb = text;
    } // end CSVGText::Set_Text_HEB()

    /// <summary>
    /// This method retrieves the Slovenian text.
    /// </summary> 
    /// 
    /// <returns>
    /// 	string - Slovenian text
    /// </returns> 
    ///
    internal string Get_Text_SLV()
    {
      return (m_txt_slv);
    } // end CSVGText::Get_Text_SLV()
    /// <summary>
    /// This method stores the Slovenian text string.
    /// </summary> 
    /// 
    /// <param name="text">the Slovenian text</param>
    internal void Set_Text_SLV(string text)
    {
      m_txt_slv = text;
    } // end CSVGText::Set_Text_SLV()

    /// <summary>
    /// This method retrieves the Russian text.
    /// </summary> 
    /// 
    /// <returns>
    /// 	string - Russian text
    /// </returns> 
    ///
    internal string Get_Text_RUS()
    {
      return (m_txt_rus);
    } // end CSVGText::Get_Text_RUS()
    /// <summary>
    /// This method stores the Russian text string.
    /// </summary> 
    /// 
    /// <param name="text">the Russian text</param>
    internal void Set_Text_RUS(string text)
    {
      m_txt_rus = text;
    } // end CSVGText::Set_Text_RUS()


    /// <summary>
    /// This method retrieves the Arabic text.
    /// </summary> 
    /// 
    /// <returns>
    /// 	string - Arabic text
    /// </returns> 
    ///
    internal string Get_Text_ARA()
    {
      return (m_txt_ara);
    } // end CSVGText::Get_Text_ARA()
    /// <summary>
    /// This method stores the Arabic text string.
    /// </summary> 
    /// 
    /// <param name="text">the Arabic text</param>
    internal void Set_Text_ARA(string text)
    {
      m_txt_ara = text;
    } // end CSVGText::Set_Text_ARA()


    /// <summary>
    /// This method retrieves the Ukrainian text.
    /// </summary> 
    /// 
    /// <returns>
    /// 	string - Ukrainian text
    /// </returns> 
    ///
    internal string Get_Text_UKR()
    {
      return (m_txt_ukr);
    } // end CSVGText::Get_Text_UKR()
    /// <summary>
    /// This method stores the Ukrainian text string.
    /// </summary> 
    /// 
    /// <param name="text">the Ukrainian text</param>
    internal void Set_Text_UKR(string text)
    {
      m_txt_ukr = text;
    } // end CSVGText::Set_Text_UKR()

    /// <summary>
    /// This method retrieves the text from the provided locale.
    /// </summary> 
    /// 
    /// <param name="locale">locale - the desired locale</param>
    /// <returns>
    /// 	string - the text for the desired locale
    /// </returns> 
    public string Get_Text(QUALARALocale locale)
    {
      // Any locale not listed falls through to the US English text.
      switch (locale)
      {
        case QUALARALocale.LOC_NLD:
          return (m_txt_nld);
        case QUALARALocale.LOC_ENU:
          return (m_txt_enu);
        case QUALARALocale.LOC_GER:
          return (m_txt_ger);
        case QUALARALocale.LOC_FRA:
          return (m_txt_fra);
        case QUALARALocale.LOC_ESP:
          return (m_txt_esp);
        case QUALARALocale.LOC_POR:
          return (m_txt_por);
        case QUALARALocale.LOC_ITA:
          return (m_txt_ita);
        case QUALARALocale.LOC_POL:
          return (m_txt_pol);
        case QUALARALocale.LOC_CZE:
          return (m_txt_cze);
        case QUALARALocale.LOC_SWE:
          return (m_txt_swe);
        case QUALARALocale.LOC_DAN:
          return (m_txt_dan);
        case QUALARALocale.LOC_NOR:
          return (m_txt_nor);
        case QUALARALocale.LOC_FIN:
          return (m_txt_fin);
        case QUALARALocale.LOC_HUN:
          return (m_txt_hun);
        case QUALARALocale.LOC_HRV:
          return (m_txt_hrv);
        case QUALARALocale.LOC_HEB:
          return (m_txt_heb);
        case QUALARALocale.LOC_SLV:
          return (m_txt_slv);
        case QUALARALocale.LOC_RUS:
          return (m_txt_rus);
        case QUALARALocale.LOC_ARA:
          return (m_txt_ara);
        case QUALARALocale.LOC_UKR:
          return (m_txt_ukr);
      }
      return (m_txt_enu);
    } // end CSVGText::Get_Text()
    #endregion

    /// <summary>
    /// This method will replace any special markers in the text with the correct
    /// translation.  To mark a text string with a text marker "{{*n*}}" should be
    /// placed in the string.  For instance: "{{11}}{{12}}{{28}}:" 
    /// 
    /// is for variables:  "MMOA/OLA/Opentop/New"
    /// 
    /// </summary> 
    /// 
    /// <param name="original_text"> - the original string containing the markers.</param>
    /// <param name="locale"> - the locale to use.</param>
    /// <param name="is_std"> - a flag to indicate if std text or att variables.</param>
    /// <returns>
    /// 	string - the text string with markers replaced.
    /// </returns> 
    protected string Process_Text_Markers(string original_text, QUALARALocale locale, bool is_std)
    {
      int index;
      int index2;
      int marker;
      string trans_string;

      // Null, empty or whitespace-only text is returned unchanged, so the result can be null when
      // the input is null.
      if (string.IsNullOrWhiteSpace(original_text))
      {
        return (original_text);
      }
      // last_index stays 0, so the search for "}}" below starts just past the opening "{{".
      int last_index = 0;
      index = original_text.IndexOf("{{", last_index);
      if (index < 0)
      {
        return (original_text);
      }
      // The closing marker must come after the opening one. Without a "}}" the whole text is
      // returned untranslated.
      index2 = original_text.IndexOf("}}", last_index + index + 2);
      if (index2 < 0)
      {
        return (original_text);
      }
      // The marker number sits between the braces. For "{{11}}" index is 0 and index2 is 4, so
      // Substring(2, 2) gives "11". A non-numeric marker returns the original text untouched.
      if (Int32.TryParse(original_text.Substring(index + 2, index2 - index - 2), out marker) == false)
      {
        return (original_text);
      }
      // is_std picks the standard text table; otherwise the att variable table of the same factory
      // is used.
      if (is_std == true)
      {
        trans_string = m_graphics.Get_SVG_Text_Factory().GetStdText(marker, locale);
      }
      else
      {
        trans_string = m_graphics.Get_SVG_Text_Factory().GetAttText(marker, locale);
      }
      // Only the translations of the markers are joined. Characters outside the braces are not
      // copied into the result. For example, "{{11}}{{12}}" becomes the translation of 11 followed
      // by the translation of 12.
      int new_marker = original_text.IndexOf("{{", index2);
      if (new_marker >= 0)
      {
        // Recursion works on the tail from the next "{{", so each call handles exactly one marker.
        // The depth grows with the number of markers.
        trans_string += Process_Text_Markers(original_text.Substring(new_marker), locale, is_std);
      }
      return (trans_string);

    } // end CSVGText::Process_Text_Markers()

    /// <summary>
    /// This method will read a CSVGText from an multiplatform file format.
    /// </summary> 
    /// 
    /// <param name="infile"> - the file to read from</param>
    /// <returns>
    /// 	int - error codes (NO_ERROR if successful.)
    /// </returns> 
    internal override int Read_MultiPlatform_File(System.IO.BinaryReader infile, int schema_version, bool translate)
    {
      if (infile == null)
      {
        return (Errors.CSVGTRMPF_OBJECT_NULL);
      }

      // The base fields come first in the stream. This order must match Write_MultiPlatform_File
      // exactly, or every later field is misread.
      base.Read_MultiPlatform_File(infile, schema_version, translate);

      m_loc_x = infile.ReadDouble();
      m_loc_y = infile.ReadDouble();

      m_edit_completed = infile.ReadInt32();

      infile.ReadQualaraString(ref m_txt_nld);
      infile.ReadQualaraString(ref m_txt_enu);
      // Files before schema 7 hold no Arabic text, and files before schema 8 hold no Ukrainian
      // text. The missing locales are filled from the English text just read, so they are never
      // left empty for old files.
      if (schema_version < 7)
      {
        // don't need to read in, just use enu
        m_txt_ara = m_txt_enu;
                m_txt_ukr = m_txt_enu;
      } else if (schema_version < 8){
                m_txt_ukr = m_txt_enu;
      }
      // The read order must mirror the write order, field for field, since strings carry no tags.
      infile.ReadQualaraString(ref m_txt_ger);
      infile.ReadQualaraString(ref m_txt_fra);
      infile.ReadQualaraString(ref m_txt_esp);
      infile.ReadQualaraString(ref m_txt_por);
      infile.ReadQualaraString(ref m_txt_ita);
      infile.ReadQualaraString(ref m_txt_pol);
      infile.ReadQualaraString(ref m_txt_cze);
      infile.ReadQualaraString(ref m_txt_swe);
      infile.ReadQualaraString(ref m_txt_dan);
      infile.ReadQualaraString(ref m_txt_nor);
      infile.ReadQualaraString(ref m_txt_fin);
      infile.ReadQualaraString(ref m_txt_hun);
      infile.ReadQualaraString(ref m_txt_hrv);
      infile.ReadQualaraString(ref m_txt_heb);
      infile.ReadQualaraString(ref m_txt_slv);
      infile.ReadQualaraString(ref m_txt_rus);
      // Arabic is read only from schema 7 on, after Russian. Reading it for older files would
      // consume the next object's bytes.
      if (schema_version >= 7)
      {
        infile.ReadQualaraString(ref m_txt_ara);
      }
      // Ukrainian is present only from schema 8 on and is always the last string.
      if (schema_version >= 8)
      {
        infile.ReadQualaraString(ref m_txt_ukr);
      }

      if (!String.IsNullOrEmpty(m_txt_enu))
      {
        // check for special marker for equipment types.
        if (translate == true)
        {
          // Marker expansion runs only when translation is requested and the Dutch text is empty.
          // A label that already carries translations keeps them as stored.
          if (String.IsNullOrEmpty(m_txt_nld))
          { 
            // translate standard text segments
            string txt = m_txt_enu;
            // txt keeps the marked-up original, because m_txt_enu is overwritten here while every
            // other locale still needs the markers.
            m_txt_enu = Process_Text_Markers(txt, QUALARALocale.LOC_ENU, true);
            // Null results are turned into empty strings so the locale fields stay non-null for
            // later writing and formatting.
            m_txt_nld = Process_Text_Markers(txt, QUALARALocale.LOC_NLD, true)??string.Empty;
            m_txt_ger = Process_Text_Markers(txt, QUALARALocale.LOC_GER, true)??string.Empty;
            m_txt_fra = Process_Text_Markers(txt, QUALARALocale.LOC_FRA, true)??string.Empty;
            m_txt_esp = Process_Text_Markers(txt, QUALARALocale.LOC_ESP, true)??string.Empty;
            m_txt_por = Process_Text_Markers(txt, QUALARALocale.LOC_POR, true)??string.Empty;
            m_txt_ita = Process_Text_Markers(txt, QUALARALocale.LOC_ITA, true)??string.Empty;
            m_txt_pol = Process_Text_Markers(txt, QUALARALocale.LOC_POL, true)??string.Empty;
            m_txt_cze = Process_Text_Markers(txt, QUALARALocale.LOC_CZE, true)??string.Empty;
            m_txt_swe = Process_Text_Markers(txt, QUALARALocale.LOC_SWE, true)??string.Empty;
            m_txt_dan = Process_Text_Markers(txt, QUALARALocale.LOC_DAN, true)??string.Empty;
            m_txt_nor = Process_Text_Markers(txt, QUALARALocale.LOC_NOR, true)??string.Empty;
            m_txt_fin = Process_Text_Markers(txt, QUALARALocale.LOC_FIN, true)??string.Empty;
            m_txt_hun = Process_Text_Markers(txt, QUALARALocale.LOC_HUN, true)??string.Empty;
            m_txt_hrv = Process_Text_Markers(txt, QUALARALocale.LOC_HRV, true)??string.Empty;
            m_txt_heb = Process_Text_Markers(txt, QUALARALocale.LOC_HEB, true)??string.Empty;
            m_txt_slv = Process_Text_Markers(txt, QUALARALocale.LOC_SLV, true)??string.Empty;
            m_txt_rus = Process_Text_Markers(txt, QUALARALocale.LOC_RUS, true)??string.Empty;
            m_txt_ara = Process_Text_Markers(txt, QUALARALocale.LOC_ARA, true)??string.Empty;
            m_txt_ukr = Process_Text_Markers(txt, QUALARALocale.LOC_UKR, true)??string.Empty;
          }
        }
      }
      return (Constants.NO_ERROR);
    }  // end CSVGText::Read_MultiPlatform_File()
    /// <summary>
    /// This method will write a CSVGText to an multiplatform file format.  The
    /// location of the file pointer at the beginning is unknown, but should be immediately
    /// after the reading of the object type.
    /// </summary> 
    /// 
    /// <param name="outfile"> - the file to write to</param>
    /// <returns>none</returns> 
    internal override void Write_MultiPlatform_File(System.IO.BinaryWriter outfile, int schema_version)
    {
      // Base data goes first, then location, edit flag and strings, in the order
      // Read_MultiPlatform_File expects.
      base.Write_MultiPlatform_File(outfile, schema_version);

      outfile.Write(m_loc_x);
      outfile.Write(m_loc_y);
      outfile.Write(m_edit_completed);

      outfile.WriteQualaraString(m_txt_nld);
            outfile.WriteQualaraString(m_txt_enu);           
            outfile.WriteQualaraString(m_txt_ger);
            outfile.WriteQualaraString(m_txt_fra);
            outfile.WriteQualaraString(m_txt_esp);
            outfile.WriteQualaraString(m_txt_por);
            outfile.WriteQualaraString(m_txt_ita);
            outfile.WriteQualaraString(m_txt_pol);
            outfile.WriteQualaraString(m_txt_cze);
            outfile.WriteQualaraString(m_txt_swe);
            outfile.WriteQualaraString(m_txt_dan);
            outfile.WriteQualaraString(m_txt_nor);
            outfile.WriteQualaraString(m_txt_fin);
            outfile.WriteQualaraString(m_txt_hun);
            outfile.WriteQualaraString(m_txt_hrv);
            outfile.WriteQualaraString(m_txt_heb);
            outfile.WriteQualaraString(m_txt_slv);
            outfile.WriteQualaraString(m_txt_rus);
            // Arabic and Ukrainian are gated by the same schema numbers as the reader. A file
            // written at schema 6 therefore loses them, and the reader refills them from English.
            if (schema_version >= 7)
            {
                outfile.WriteQualaraString(m_txt_ara);
            }
            if (schema_version >= 8)
            {
                outfile.WriteQualaraString(m_txt_ukr);
            }
        }  // end CSVGText::Write_MultiPlatform_File()
    #region -= Non-Acessor Methods =-
    //////////////////////////////////////////////////////////////////////////////////
    /// <summary>
    /// This method will format a text string to protect any special characters, is needed.
    /// </summary> 
    /// 
    /// <param name="the_text">the_text - the text to format</param>
    /// <returns>int - error codes (NO_ERROR if successful.)
    /// </returns> 
    ///
    protected int Format_Special_Characters(ref string the_text)
    {
      // Empty or null text becomes a single space, so the SVG text element is never written empty.
      // Every "&" is rewritten as "&#x026;".
      the_text = (string.IsNullOrEmpty(the_text)) ? " " : the_text.Replace("&", "&#x026;");
      return (Constants.NO_ERROR);
    } // end CSVGText::Format_Special_Characters()

          //////////////////////////////////////////////////////////////////////////////////
    /// <summary>
    /// This function checks to see if the first token is one of markers.
    /// Most of these should never occur in the case of this class, but are
    /// checked here.
    /// </summary> 
    /// 
    /// <param name="the_text">ref to the_text - the text string to check</param>
    /// <param name="is_marker">ref to is_marker - flag to set if marker found</param>
    /// <param name="include_segment">ref to include_segment - flag to set if segment should be included</param>
    /// <param name="is_end_marker">ref to is_end_marker - flag to set if segment is an end marker, "[/"</param>
    /// <returns>int - error codes (NO_ERROR if successful.)
    /// </returns> 
    ///
    protected int Check_Text_Line(ref string the_text, ref bool is_marker, ref bool include_segment, ref bool is_end_marker)
    {
      int mark;
      int end_mark;
      int pos;
      string fuel_type_id;

      // An empty fuel type disables marker handling entirely: every line is then reported as not a
      // marker.
      fuel_type_id = m_graphics.Get_QUALARA_FuelType();
      // a marker will be at least 5 chars - "[./]"
      if ((the_text.Length >= 5) && (the_text[0] == '[') &&
          (the_text.IndexOf(']') != -1) && (fuel_type_id != string.Empty))
      {
        // A marker must start with '[', contain ']' somewhere and be at least five characters
        // long, as in "[./]".
        is_marker = true;

        // check if end marker
        if (the_text.Substring(0, 2) == "[/")
        {
          // An end marker, "[/...", only sets is_end_marker. include_segment is left as the caller
          // passed it.
          is_end_marker = true;
        }
        // see if correct fuel type
        else if (the_text.Substring(1, 2) == "FT")
        {
          // mark > 0 is required because a type attribute can never start the line, since position
          // 0 is '['.
          mark = the_text.IndexOf("type=\"");
          if (mark > 0)
          {
            // Skip the six characters of type=" to reach the value. The value ends at the first
            // "\"]" after it.
            mark = mark + 6;
            end_mark = the_text.IndexOf("\"]", mark);
            if (end_mark > mark)
            {
              // p holds the attribute value, for example "D,G" from [FT type="D,G"]. The fuel type
              // is matched against it by substring containment, so "G" also matches "LPG".
              string p = the_text.Substring(mark, end_mark - mark);
              pos = 0;
              // A fuel type containing '+' is a list. The segment is included if any '+'-separated
              // part occurs in p. A '+' at position 0 is treated as no list.
              end_mark = fuel_type_id.IndexOf('+');
              if (end_mark > 0)
              {
                bool found_it = false;
                while ((end_mark > 0) && (end_mark > pos) &&
                    (found_it == false))
                {
                  // For fuel type "D+G", the first part is Substring(0, 1), giving "D". If that
                  // misses, pos becomes 2 and end_mark moves to the next '+', or to the length for
                  // the last part, giving "G".
                  string qq = fuel_type_id.Substring(pos, end_mark - pos);
                  if (p.IndexOf(qq) != -1)
                  {
                    found_it = true;
                  }
                  else
                  {
                    // Once pos passes the end of the string, end_mark is not advanced. end_mark >
                    // pos then fails and the loop stops.
                    pos = end_mark + 1;
                    if (pos < fuel_type_id.Length)
                    {
                      end_mark = fuel_type_id.IndexOf('+', pos);
                      if (end_mark == -1)
                      {
                        end_mark = fuel_type_id.Length;
                      }
                    }
                  }
                }

                // If an FT marker has no well-formed type="..." value, include_segment is left as
                // the caller passed it.
                if (found_it == true)
                {
                  include_segment = true;
                }
                else
                {
                  include_segment = false;
                }
              }
              else if (p.IndexOf(fuel_type_id) != -1)
              {
                include_segment = true;
              }
              else
              {
                include_segment = false;
              }
            }
          }
        }
        else
        {
          // A bracketed line that is neither an end marker nor an FT marker is not treated as a
          // marker.
          is_marker = false;
        }
      }
      else
      {
        is_marker = false;
      }
      return (Constants.NO_ERROR);
    } // end CSVGText::Check_Text_Line()
    #endregion
    ///////////////////////////////////////////////////////////////////////////////////
    /// <summary>
    /// This method is for formatting the SVG attribute selector string.
    /// </summary> 
    ///
    /// <param name="format_str">the out parameter that contains the formatted string.</param>
    /// 	
    /// <returns>
    /// 	int - error codes (NO_ERROR if successful.)
    /// </returns> 
    ///
    internal override int Format_SVG_Attributes(ref string format_str, bool omit_name=false, bool omit_id=false, bool omit_class=false, CSVGStyle parent_style=null)
    {
      int err;
      string txt;

      err = base.Format_SVG_Attributes(ref format_str, omit_name, omit_id, omit_class, parent_style);
      if (err != Constants.NO_ERROR)
      {
        return (err);
      }

      // InvariantCulture keeps a '.' as the decimal separator in the coordinates, whatever the
      // machine's culture.
      format_str += string.Format(CultureInfo.InvariantCulture, Constants.IDS_SVG_X_Y_LOCATION, m_loc_x, m_loc_y);

      // The start tag is closed before the text content is appended. The content must therefore
      // follow this line, not precede it.
      format_str += Constants.IDS_SVG_SELECTOR_END;  // end of XML starting tag '>'

      txt = string.Empty;
      // The text is taken from the graphics' active locale. A locale not listed leaves txt empty,
      // which Format_Special_Characters turns into a single space.
      switch (m_graphics.Get_QUALARA_Locale())
      {
        case QUALARALocale.LOC_NLD:
          txt = m_txt_nld;
          break;
        case QUALARALocale.LOC_ENU:
          txt = m_txt_enu;
          break;
        case QUALARALocale.LOC_GER:
          txt = m_txt_ger;
          break;
        case QUALARALocale.LOC_FRA:
          txt = m_txt_fra;
          break;
        case QUALARALocale.LOC_ESP:
          txt = m_txt_esp;
          break;
        case QUALARALocale.LOC_POR:
          txt = m_txt_por;
          break;
        case QUALARALocale.LOC_ITA:
          txt = m_txt_ita;
          break;
        case QUALARALocale.LOC_POL:
          txt = m_txt_pol;
          break;
        case QUALARALocale.LOC_CZE:
          txt = m_txt_cze;
          break;
        case QUALARALocale.LOC_SWE:
          txt = m_txt_swe;
          break;
        case QUALARALocale.LOC_DAN:
          txt = m_txt_dan;
          break;
        case QUALARALocale.LOC_NOR:
          txt = m_txt_nor;
          break;
        case QUALARALocale.LOC_FIN:
          txt = m_txt_fin;
          break;
        case QUALARALocale.LOC_HUN:
          txt = m_txt_hun;
          break;
        case QUALARALocale.LOC_HRV:
          txt = m_txt_hrv;
          break;
        case QUALARALocale.LOC_HEB:
          txt = m_txt_heb;
          break;
        case QUALARALocale.LOC_SLV:
          txt = m_txt_slv;
          break;
        case QUALARALocale.LOC_RUS:
          txt = m_txt_rus;
          break;
        case QUALARALocale.LOC_ARA:
          txt = m_txt_ara;
          break;
        case QUALARALocale.LOC_UKR:
          txt = m_txt_ukr;
          break;
      }

      // This always returns NO_ERROR. The check keeps the same error flow as the base call above.
      err = Format_Special_Characters(ref txt);
      if (err != Constants.NO_ERROR)
      {
        return (err);
      }

      format_str += txt;
      format_str += Constants.IDS_SVG_TEXT_END;

      return (Constants.NO_ERROR);
    } // end CSVGText::Format_SVG_Attributes()

    ///////////////////////////////////////////////////////////////////////////////////
    /// <summary>
    /// This method returns all the classes used by this shape.
    /// </summary> 
    ///
    /// <returns>
    /// 	List of class names
    /// </returns> 
    ///
    public override List<string> Get_All_Classes()
    {
      // A text shape reports only its own class, even when m_class is empty or null.
      return (new List<string>() { m_class });
    } // end CSVGText::Get_All_Classes()
  }  // end class CSVGText
}
