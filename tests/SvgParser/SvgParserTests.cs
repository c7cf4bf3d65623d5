/*
 * Checks the sheet-to-SVG path end to end. Each test writes a sheet with MpfWriter into its own
 * temporary directory, sets up an SvgEngineApi, reads the sheet, exports an SVG string and then
 * inspects the markup. The calls run in a fixed order: Set_BuildType and Init_Default_Values
 * first, then Read_MP_File, then Export_SVG_Buffer, and each engine call is expected to return 0.
 * The complete flag chooses between a full export, which carries a script and menu, and a partial
 * export without a script.
 */
using System.IO;
using System.Xml.Linq;
using DataGen;
using QUALARA.SvgParser;
using Xunit;

namespace QUALARA.Tests.SvgParser
{
    public class SvgParserTests
    {
        /// <summary>
        /// A random file name under the temp path gives every test a fresh directory, so one test's
        /// sheet and footer file never mix with another's.
        /// </summary>
        private static string NewDir()
        {
            string dir = Path.Combine(Path.GetTempPath(), "svgparser-" + Path.GetRandomFileName());
            Directory.CreateDirectory(dir);
            return dir;
        }

        /// <summary>
        /// The complete argument fills three of the init flags at once; asserting the init result
        /// here stops the test on a setup failure before any sheet is read.
        /// </summary>
        private static SvgEngineApi NewEngine(string dir, bool complete)
        {
            var engine = new SvgEngineApi();
            engine.Set_BuildType(QUALARABuildType.BT_OEM);
            Assert.Equal(0, engine.Init_Default_Values(DBRegion.REG_EUROPE, QUALARALocale.LOC_ENU, QUALARAMode.QUALARA_SVG_APP,
                dir, "footer.svg", complete, complete, complete, true, false, false, false));
            return engine;
        }

        [Fact]
        public void Written_sheet_reads_back_and_exports_an_svg_with_shape_text_and_script()
        {
            string dir = NewDir();
            string mpf = Path.Combine(dir, "sheet.mpf");
            MpfWriter.Write(mpf, "Demo Car 2020");

            SvgEngineApi engine = NewEngine(dir, true);
            Assert.Equal(0, engine.Read_MP_File(mpf));
            Assert.Equal(0, engine.Parse_Language_Specific_Interface_Strings("std", "opt", "Roof", "Roof", "Side", "Side", "Seats", "Seats",
                "Deactivation", "Deactivation", "Info", "Info", "Fire", "Fire", "Water", "Water", "Legend", "Legend", "Recovery", "Recovery",
                "Plate", "Fuel", "VIN", "Weight"));
            // a component that shows its attribute window when tapped
            engine.Get_SVG_Graphics().MainGroup.Get_Group_Map()["grp-BODY"].Get_Shape_Array()[0].Get_SVG_Events().Get_Event_Array()
                .Add(new SVG_EVENT { m_type = SVGEvent.ON_CLICK, m_func = SVGEventFunc.SHOW_ATTRIBUTES, m_parameters = "'aw-body', 0, 0" });
            // Export writes its result into svg through the ref parameter, which starts as null.
            string svg = null;
            Assert.Equal(0, engine.Export_SVG_Buffer(ref svg, 1400, 600, 1400, 600, "", "Demo Car 2020", ""));

            XElement root = XDocument.Parse(svg).Root;                 // well formed, as a browser needs
            XNamespace ns = "http://www.w3.org/2000/svg";
            Assert.Equal(ns + "svg", root.Name);
            // The click event added to the first body shape above must come out as an onclick
            // attribute that calls ShowAttributes with the same parameter text, 'aw-body', 0, 0.
            Assert.Contains(root.Descendants(ns + "path"), p => ((string)p.Attribute("d")).Contains("a120,45")   // the ellipse
                && (string)p.Attribute("onclick") == "ShowAttributes('aw-body', 0, 0)");
            Assert.Contains(root.Descendants(ns + "text"), t => t.Value.Trim() == "Demo Car 2020");
            string script = (string)root.Element(ns + "script");
            Assert.Contains("function initSVGvars", script);
            Assert.Contains("function ExternalNotify", script);  // the panels' setSVG calls it in every mode
            // the menu the script drives is there under the ids it looks up
            Assert.Contains(root.Descendants(), e => (string)e.Attribute("id") == "fire_button");
            Assert.Contains(root.Descendants(), e => (string)e.Attribute("id") == "txt-btn-legend");
            // The root's onload must begin with a call to initSVGvars, the function the script is
            // checked to define above.
            Assert.StartsWith("initSVGvars('", (string)root.Attribute("onload"));
        }

        [Fact]
        public void Partial_svg_has_no_script()
        {
            string dir = NewDir();
            string mpf = Path.Combine(dir, "sheet.mpf");
            MpfWriter.Write(mpf, "Partial");

            SvgEngineApi engine = NewEngine(dir, false);
            Assert.Equal(0, engine.Read_MP_File(mpf));
            string svg = null;
            Assert.Equal(0, engine.Export_SVG_Buffer(ref svg, 800, 600, 800, 600, "", "", ""));

            // With complete false, the export holds no script element at all, yet the sheet's text
            // still appears.
            Assert.DoesNotContain("<script", svg);
            Assert.Contains("Partial", svg);
        }

        [Fact]
        public void Text_with_an_ampersand_shows_the_ampersand()
        {
            string dir = NewDir();
            string mpf = Path.Combine(dir, "sheet.mpf");
            MpfWriter.Write(mpf, "Fire & Rescue");

            SvgEngineApi engine = NewEngine(dir, false);
            Assert.Equal(0, engine.Read_MP_File(mpf));
            string svg = null;
            Assert.Equal(0, engine.Export_SVG_Buffer(ref svg, 800, 600, 800, 600, "", "", ""));

            // XDocument.Parse accepts the buffer only if the ampersand was escaped as &amp;, and
            // reading Value turns it back into a plain &, so the text must match exactly.
            Assert.Contains(XDocument.Parse(svg).Descendants(), t => t.Name.LocalName == "text" && t.Value.Trim() == "Fire & Rescue");
        }

        [Fact]
        public void Truncated_sheet_gives_the_read_error_code()
        {
            string dir = NewDir();
            string mpf = Path.Combine(dir, "sheet.mpf");
            MpfWriter.Write(mpf, "Truncated");
            byte[] bytes = File.ReadAllBytes(mpf);
            // The range keeps the first half of the bytes, for example 100 of 200, so the sheet
            // ends partway and reading must give the read error code instead of 0.
            File.WriteAllBytes(mpf, bytes[..(bytes.Length / 2)]);

            SvgEngineApi engine = NewEngine(dir, true);

            Assert.Equal(SvgUtilsApi.Errors.SVGUARMPF_FILE_READ_ERROR, engine.Read_MP_File(mpf));
        }
    }
}
