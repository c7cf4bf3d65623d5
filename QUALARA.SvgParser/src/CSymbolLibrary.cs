using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace QUALARA.SvgParser
{
    /// <summary>
    /// The engine's own component symbols: one small button graphic per component kind for the
    /// component menu, each tied to the symbol ids (prefixes) whose references open that kind's
    /// attribute window. The graphics are written inline by the menu, so a symbol of the sheet
    /// with the same id is not exported a second time.
    /// </summary>
    internal static class CSymbolLibrary
    {
        private static readonly List<Tuple<string, List<string>>> s_relationships = new List<Tuple<string, List<string>>>
        {
            Entry("AIRBAG", "AB", Constants.IDS_SVG_COMP_COLOR_AIRBAG, Constants.IDS_SVG_ID_SYM_AIRBAG, Constants.IDS_SVG_ID_SYM_GASGENERATOR),
            Entry("BELTPRET", "BP", Constants.IDS_SVG_COMP_COLOR_BELTPRET, Constants.IDS_SVG_ID_SYM_BELT_PRET),
            Entry("HVBATTERY", "HV", Constants.IDS_SVG_COMP_COLOR_HVELEC, Constants.IDS_SVG_ID_SYM_HVBATTERYPACK, Constants.IDS_SVG_ID_SYM_HVELECTROCABLE),
            Entry("BATTERY", "BAT", Constants.IDS_SVG_COMP_COLOR_ELEC, Constants.IDS_SVG_ID_SYM_BATTERY, Constants.IDS_SVG_ID_SYM_TRUCKBAT),
            Entry("FUELTANK", "FT", Constants.IDS_SVG_COMP_COLOR_MISC, Constants.IDS_SVG_ID_SYM_FUELTANK),
            Entry("GASTANK", "GT", Constants.IDS_SVG_COMP_COLOR_HYDROGEN, Constants.IDS_SVG_ID_SYM_GASTANK),
            Entry("REINF", "RE", Constants.IDS_SVG_COMP_COLOR_REINF, Constants.IDS_SVG_ID_SYM_ROLLBAR),
        };

        /// <summary>
        /// Builds one entry: a button graphic whose group id is "sym-CM-" + name, drawn in the
        /// y-up coordinates of the main group, and the "sym-" + id prefixes it stands for.
        /// </summary>
        private static Tuple<string, List<string>> Entry(string name, string label, string color, params string[] symbol_ids)
        {
            double width = Constants.SVG_QUALARA_COMPONENT_MENU_BUTTON_WIDTH - 2 * Constants.SVG_QUALARA_MENU_BUTTON_MARGIN;
            double height = 0.7 * Constants.SVG_QUALARA_MENU_BUTTON_HEIGHT;
            string svg = string.Format(CultureInfo.InvariantCulture,
                "<g id=\"sym-CM-{0}\"><rect x=\"0\" y=\"0\" width=\"{1}\" height=\"{2}\" rx=\"1.5\" ry=\"1.5\" style=\"fill:{3};stroke:black;stroke-width:0.2;\"/>" +
                "<text class=\"componentMenuButton\" transform=\"scale(1,-1)\" x=\"{4}\" y=\"{5}\" style=\"font-family:Arial;font-size:3.5px;text-anchor:middle;\">{6}</text></g>",
                name, width, height, color, width / 2.0, -(height / 2.0 - 1.2), label);
            return Tuple.Create(svg, symbol_ids.Select(x => "sym-" + x).ToList());
        }

        internal static bool Contains_Symbol(string symbol_id)
        {
            return s_relationships.Any(x => x.Item1.StartsWith("<g id=\"" + symbol_id + "\"", StringComparison.Ordinal));
        }

        internal static IEnumerable<Tuple<string, List<string>>> Get_Symbol_Relationship_Table()
        {
            return s_relationships;
        }
    }
}
