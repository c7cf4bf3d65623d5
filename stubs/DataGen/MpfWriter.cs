// A tool that writes rescue-sheet .mpf files with 020's own writer (CSVGGraphics.
// Write_MultiPlatform_File), for the demo and the replacement update server data.
using System.IO;
using QUALARA.SvgParser;

namespace DataGen
{
    public static class MpfWriter
    {
        /// <summary>Schema of the written files: 9 carries the file number and all 20 languages.</summary>
        public const int SchemaVersion = 9;

        /// <summary>
        /// Writes a sheet: a header titled <paramref name="title"/>, and under the main group (the
        /// vehicle graph, 297 x 210 with y pointing up) a body group holding an outline ellipse
        /// and a text line with the title, plus the (empty) attribute window group.
        /// </summary>
        public static void Write(string path, string title)
        {
            var engine = new SvgEngineApi();
            CSVGGraphics graphics = engine.Get_SVG_Graphics();
            graphics.Get_SVG_Header().Set_Title(title);

            CSVGGroup main = graphics.MainGroup;
            main.Get_Transform().Set_Scale(1.0, -1.0);
            main.Get_Transform().Set_Translation(0.0, 210.0);

            var body = new CSVGGroup(graphics, SVGShape.MAIN_GROUP, SVGShape.SVG_GROUP, "grp-BODY", string.Empty);

            var outline = new CSVGEllipse(graphics);
            outline.Set_Id("grp-BODY-ellipse-1");
            outline.Set_Parent_Type(SVGShape.SVG_GROUP);
            outline.Set_Cen_X(148.5);
            outline.Set_Cen_Y(95.0);
            outline.Set_Hor_Radius(120.0);
            outline.Set_Vert_Radius(45.0);
            outline.Get_Style().Get_Stroke().m_color = SVGColors.BLACK;
            outline.Get_Style().Get_Fill().m_color = SVGColors.LIGHTGRAY;

            // Text is drawn upright by mirroring it back inside the y-up graph.
            var label = new CSVGText(graphics);
            label.Set_Id("grp-BODY-text-1");
            label.Set_Parent_Type(SVGShape.SVG_GROUP);
            label.Set_Loc_X(60.0);
            label.Set_Loc_Y(-100.0);
            label.Set_Text_ENU(title);
            label.Get_Transform().Set_Scale(1.0, -1.0);
            label.Get_Style().Get_Fill().m_color = SVGColors.BLACK;
            label.Get_Style().Get_Font().m_family = "Arial";
            label.Get_Style().Get_Font().m_size = 12.0;

            body.Get_Shape_Array().Add(outline);
            body.Get_Shape_Array().Add(label);
            main.Get_Group_Map().Add(body.Get_Id(), body);
            main.Get_Group_Order().Add(body.Get_Id());

            // Every sheet carries the attribute window group; the export looks it up.
            var attributes = new CSVGGroup(graphics, SVGShape.MAIN_GROUP, SVGShape.SVG_GROUP, "grp-ATTRIBUTE", string.Empty);
            main.Get_Group_Map().Add(attributes.Get_Id(), attributes);
            main.Get_Group_Order().Add(attributes.Get_Id());

            using (var writer = new BinaryWriter(File.Create(path)))
            {
                graphics.Write_MultiPlatform_File(writer, SchemaVersion);
            }
        }
    }
}
