/*
 * Holds one node of a tree of SVG groups: drawn shapes, a definition block, an array of
 * references, and child groups stored by id with a separate list that fixes their output order.
 * The tree is read from and written to a binary stream in one fixed field order.
 * Generate_SVG_Source turns it into SVG text, first dropping whole groups by mode, print state,
 * locale and id, then writing its own element, shapes, child groups, definition and references.
 * Get_Attribute_Component_List builds a pruned component list from the ids of attribute-window
 * child groups. Update_References_Display walks the tree and sets each reference's display from a
 * caller-supplied list, the RHD flag and the graphics object's attribute component list. Failures
 * are reported as integer return codes, with this class's own codes in the nested Errors class.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Web;

namespace QUALARA.SvgParser
{
    /// <summary>
    /// A group node whose style, transform, id, class and type come from CSVGShape. The type is
    /// SVG_GROUP by default but can be chosen by the caller, so the same class also serves the
    /// SYMBOL, DEFINITION and MAIN_GROUP nodes that Generate_SVG_Source tests for by m_type.
    /// </summary>
    public class CSVGGroup : CSVGShape
    {
        #region Members

        /// <summary>
        /// The definition block. It is read right after the shapes, but written to SVG after the
        /// child groups and before the references, and it adds its classes to Get_All_Classes.
        /// </summary>
        public CSVGDefinition m_definition { get; internal set; }
        /// <summary>
        /// Placed references. When read from a stream each entry is a CSVGReference or a CSVGImage.
        /// Update_References_Display sets their display flags, Generate_SVG_Source_Ref_Array
        /// filters them by mode, and Get_All_References collects the visible ones for the component
        /// menu.
        /// </summary>
        public List<CSVGReference> m_ref_array { get; internal set; }

        /// <summary>
        /// Drawn primitives, written straight after this group's opening tag; each is given this
        /// group's style as parent style.
        /// </summary>
        protected List<CSVGShape> m_shape_array;
        /// <summary>
        /// Child groups by id. The ordinal comparer gives a plain character-code key order that
        /// does not depend on culture. That order is used by every recursive walk in this class, by
        /// the stream writer and by the TryGetValue lookups, which are therefore case-sensitive.
        /// </summary>
        protected SortedDictionary<string, CSVGGroup> m_group_map;
        /// <summary>
        /// Ids of the child groups in the order they are written as SVG.
        /// Generate_SVG_Source_Group_Map fails unless this list has exactly as many entries as
        /// m_group_map and every entry is a key there. Code that adds or removes a child must
        /// therefore change both collections together.
        /// </summary>
        protected List<string> m_group_order;

        #endregion

        #region Constructors

        /// <summary>
        /// Builds an SVG_GROUP with empty collections and a new definition tied to the same
        /// graphics object. The inherited style and transform are then told which shape type owns
        /// them, using the type the base constructor stored.
        /// </summary>
        internal CSVGGroup(CSVGGraphics graphics)
            : base(graphics, SVGShape.SVG_GROUP)
        {
            m_shape_array = new List<CSVGShape>();
            m_group_map = new SortedDictionary<string, CSVGGroup>(StringComparer.Ordinal);
            m_definition = new CSVGDefinition(graphics);
            m_ref_array = new List<CSVGReference>();
            m_group_order = new List<string>();

            m_style.Set_Owner_Type(this.m_type);
            m_transform.Set_Owner_Type(this.m_type);
        }

        /// <summary>
        /// Same setup as the one-argument constructor, except that the shape type is chosen by the
        /// caller. This is how symbol, definition or main-group nodes get group behaviour.
        /// </summary>
        internal CSVGGroup(CSVGGraphics graphics, SVGShape the_type)
            : base(graphics, the_type)
        {
            m_shape_array = new List<CSVGShape>();
            m_group_map = new SortedDictionary<string, CSVGGroup>(StringComparer.Ordinal);
            m_definition = new CSVGDefinition(graphics);
            m_ref_array = new List<CSVGReference>();
            m_group_order = new List<string>();

            m_style.Set_Owner_Type(this.m_type);
            m_transform.Set_Owner_Type(this.m_type);
        }

        /// <summary>
        /// Public form that also passes the parent type, id and class to the base. The collections
        /// start empty, so the new group has no children until the caller fills m_group_map and
        /// m_group_order together.
        /// </summary>
        public CSVGGroup(CSVGGraphics graphics, SVGShape the_parent_type, SVGShape the_type, string the_id, string the_class)
            : base(graphics, the_parent_type, the_type, the_id, the_class)
        {
            m_shape_array = new List<CSVGShape>();
            m_group_map = new SortedDictionary<string, CSVGGroup>(StringComparer.Ordinal);
            m_definition = new CSVGDefinition(graphics);
            m_ref_array = new List<CSVGReference>();
            m_group_order = new List<string>();

            m_style.Set_Owner_Type(this.m_type);
            m_transform.Set_Owner_Type(this.m_type);
        }

        #endregion

        #region Getters

        /// <summary>
        /// Returns the live list, not a copy. Changes made through it change what this group writes
        /// and serialises.
        /// </summary>
        public List<CSVGShape> Get_Shape_Array() { return m_shape_array; }
        /// <summary>
        /// Exposed as IDictionary, but it is still the sorted ordinal map. Adding a key through it
        /// without adding the same id to Get_Group_Order() makes SVG output fail with the
        /// group-order error.
        /// </summary>
        public IDictionary<string, CSVGGroup> Get_Group_Map() { return m_group_map; }
        internal CSVGDefinition Get_SVG_Definition() { return m_definition; }
        internal List<CSVGReference> Get_SVG_Ref_Array() { return m_ref_array; }

        /// <summary>
        /// Live order list; it must be kept in step with the map, see m_group_order.
        /// </summary>
        public List<string> Get_Group_Order() { return m_group_order; }


        #endregion

        #region SVG Shape Methods

        /// <summary>
        /// Appends to attribute_windows the component part of every attribute-window id directly
        /// under the attribute group; the list is not cleared first. For an id such as
        /// grp-AW-sym-AIRBAG1, the text after -sym- is AIRBAG1. It is added only if the list does
        /// not already hold that exact string, compared case-sensitively by List.Contains.
        /// </summary>
        internal int Get_All_Attribute_Windows(List<string> attribute_windows)
        {
            int return_value = Constants.NO_ERROR;

            CSVGGroup att_group = null;
            var att_found = false;

            // If this group is itself the attribute group it is used directly. Otherwise the
            // subtree is searched: direct children first, then deeper levels in ordinal key order.
            if (m_id != Constants.IDS_SVG_ID_GRP_ATT)
            {
                return_value = Find_Child_Group(Constants.IDS_SVG_ID_GRP_ATT, out att_group, out att_found);
            }
            else
            {
                att_found = true;
                att_group = this;
            }
            // Find_Child_Group returns NO_ERROR on every path it has, so a missing attribute group
            // is reported through att_found below rather than through this code.
            if (return_value != Constants.NO_ERROR)
                return return_value;

            if (!att_found)
            {
                return CSVGGroup.Errors.CSVGGGACL_ATT_GRP_NOT_FOUND;
            }

            // A found group is never null under the Find_Child_Group rules, but the null case
            // still gets its own code instead of an exception.
            if (att_group == null)
            {
                return CSVGGroup.Errors.CSVGGGACL_OBJECT_NULL;
            }

            /* We need to copy the attribute component id list */
            List<string> temp_list = new();
            // A separate list is used because Find_Attribute_Windows clears whatever list it
            // receives, which would wipe entries the caller passed in.
            return_value = att_group.Find_Attribute_Windows(temp_list);
            if (return_value != Constants.NO_ERROR)
                return return_value;

            foreach (var s in temp_list)
            {
                // Only the first -sym- in an id counts; ids without it are skipped.
                int index = s.IndexOf("-sym-");
                if (index >= 0)
                {
                    // Adding "-sym-".Length cuts off the marker itself. In grp-AW-sym-AIRBAG1 the
                    // marker starts at index 6, so the substring starts at 11 and yields AIRBAG1.
                    string the_component = s.Substring((index + "-sym-".Length));
                    if (!attribute_windows.Contains(the_component))
                    {
                        attribute_windows.Add(the_component);
                    }
                }
            }

            return Constants.NO_ERROR;
        }

        /// <summary>
        /// Rebuilds comp_list from the ids of the attribute-window groups under the attribute
        /// group. Each id's symbol part, with its leading four characters removed, is added once
        /// when it belongs to a known component family. Whole families are then pruned by the -R-
        /// pairing rules and the number-1 marker rules that follow. comp_list is cleared first, so
        /// earlier contents never survive. The method returns an error code if no attribute group
        /// can be found.
        /// </summary>
        public int Get_Attribute_Component_List(List<string> comp_list)
        {
            CSVGGroup att_group = null;
            List<string> att_id_list = new();
            int i, j, k;
            string elem_id = string.Empty;
            bool found;
            // Set once any accepted id contains -R-. It decides which of the two side-pruning
            // passes below runs.
            bool found_r = false;
            // Most of these flags record that an accepted id contains a family constant directly
            // followed by 1. found_fueltank and found_emergencyvalve instead record any plain tank
            // or valve, and found_truckfusebox is set only by the -R- pass. In the final passes, a
            // family whose flag stays false is removed from comp_list.
            bool found_battery_1 = false;
            bool found_batterypack_1 = false;
            bool found_fusebox = false;
            bool found_truckfusebox = false;
            bool found_truckbattery = false;
            bool found_fueltank = false;
            bool found_fueltank_1 = false;
            bool found_fueltank_2 = false;
            bool found_emergencyvalve = false;
            bool found_emergencyvalve_1 = false;
            bool found_hvemergencyswitch = false;
            bool found_gasstrutbumper = false;
            bool found_electrocable_1 = false;
            bool found_gasline = false;
            bool found_ventline_1 = false;
            bool found_truckelectroswitch = false;

            int return_value = Constants.NO_ERROR;

            var att_found = false;

            // Same attribute-group lookup as in Get_All_Attribute_Windows: this group itself when
            // its id matches, otherwise the first match in its subtree.
            if (m_id != Constants.IDS_SVG_ID_GRP_ATT)
            {
                return_value = Find_Child_Group(Constants.IDS_SVG_ID_GRP_ATT, out att_group, out att_found);
            }
            else
            {
                att_found = true;
                att_group = this;
            }
            if (return_value != Constants.NO_ERROR)
                return return_value;

            if (!att_found)
            {
                return CSVGGroup.Errors.CSVGGGACL_ATT_GRP_NOT_FOUND;
            }

            if (att_group == null)
            {
                return CSVGGroup.Errors.CSVGGGACL_OBJECT_NULL;
            }

            /* We need to copy the attribute component id list */
            return_value = att_group.Find_Attribute_Windows(att_id_list);
            if (return_value != Constants.NO_ERROR)
                return return_value;

            // Loops in this method start at -1 because the condition pre-increments the index; the
            // removal passes rely on this to revisit an index.
            i = -1;
            // Cleared here, unlike Get_All_Attribute_Windows, which appends to its list.
            comp_list.Clear();
            while (++i < att_id_list.Count && return_value == Constants.NO_ERROR)
            {
                if ((j = att_id_list[i].IndexOf("-sym-")) != -1)
                {
                    // Substring(j + 1) keeps the id from sym- onward. For grp-AW-sym-AIRBAG1, j is
                    // 6 and elem_id becomes sym-AIRBAG1. Substring(4) later drops sym- to give
                    // AIRBAG1, the form stored in comp_list.
                    elem_id = att_id_list[i].Substring(j + 1);
                    k = -1;
                    found = false;

                    // Duplicate check on the stripped text. It ignores case under the invariant
                    // culture, so AIRBAG1 and airbag1 count once, and the first spelling seen is
                    // kept.
                    while (++k < comp_list.Count && found == false && return_value == Constants.NO_ERROR)
                    {
                        if (String.Compare(elem_id.Substring(4), comp_list[k], StringComparison.InvariantCultureIgnoreCase) == 0)
                        {
                            found = true;
                        }
                    }

                    if (found == false)
                    {
                        // Layout symbols (legend, title bar, borders and the window views) are
                        // rejected by exact case-insensitive comparison of the whole elem_id.
                        // After that the id must contain at least one family constant. Several
                        // families are accepted only in their plain form: a battery must contain
                        // none of the MH battery, HV battery pack or LV battery pack constants,
                        // and likewise for packs, vent lines, electro cables, gas tanks, emergency
                        // valves, gas lines and pedestrians. The switchable constant must start
                        // elem_id (IndexOf == 0), and a magnesium id must also contain BODY.
                        if (String.Compare(elem_id, Constants.IDS_SVG_ID_SYM_LEGEND, StringComparison.InvariantCultureIgnoreCase) != 0 &&
                            String.Compare(elem_id, Constants.IDS_SVG_ID_SYM_TITLE_BAR, StringComparison.InvariantCultureIgnoreCase) != 0 &&
                            String.Compare(elem_id, Constants.IDS_SVG_ID_SYM_BORDERS, StringComparison.InvariantCultureIgnoreCase) != 0 &&
                            String.Compare(elem_id, Constants.IDS_SVG_ID_SYM_WIN_SIDE, StringComparison.InvariantCultureIgnoreCase) != 0 &&
                            String.Compare(elem_id, Constants.IDS_SVG_ID_SYM_WIN_FRONT, StringComparison.InvariantCultureIgnoreCase) != 0 &&
                            String.Compare(elem_id, Constants.IDS_SVG_ID_SYM_WIN_REAR, StringComparison.InvariantCultureIgnoreCase) != 0 &&
                            String.Compare(elem_id, Constants.IDS_SVG_ID_SYM_WIN_SIDE_FRONT, StringComparison.InvariantCultureIgnoreCase) != 0 &&
                            String.Compare(elem_id, Constants.IDS_SVG_ID_SYM_WIN_SIDE_REAR, StringComparison.InvariantCultureIgnoreCase) != 0 &&
                            String.Compare(elem_id, Constants.IDS_SVG_ID_SYM_WIN_SIDE_ROOF, StringComparison.InvariantCultureIgnoreCase) != 0 &&
                            ((elem_id.IndexOf(Constants.IDS_SVG_ID_SYM_AIRBAG) != -1) ||
                            (elem_id.IndexOf(Constants.IDS_SVG_ID_SYM_SENSOR) != -1) ||
                            ((elem_id.IndexOf(Constants.IDS_SVG_ID_SYM_MHBATTERY) == -1) && (elem_id.IndexOf(Constants.IDS_SVG_ID_SYM_HVBATTERYPACK) == -1) && (elem_id.IndexOf(Constants.IDS_SVG_ID_SYM_LVBATTERYPACK) == -1) && (elem_id.IndexOf(Constants.IDS_SVG_ID_SYM_BATTERY) != -1)) ||
                             ((elem_id.IndexOf(Constants.IDS_SVG_ID_SYM_HVBATTERYPACK) == -1) && (elem_id.IndexOf(Constants.IDS_SVG_ID_SYM_LVBATTERYPACK) == -1) && (elem_id.IndexOf(Constants.IDS_SVG_ID_SYM_BATTERYPACK) != -1)) ||
                            (elem_id.IndexOf(Constants.IDS_SVG_ID_SYM_TRUCKBAT) != -1) ||
                            (elem_id.IndexOf(Constants.IDS_SVG_ID_SYM_FUSEBOX) != -1) ||
                            (elem_id.IndexOf(Constants.IDS_SVG_ID_SYM_ROLLBAR) != -1) ||
                            (elem_id.IndexOf(Constants.IDS_SVG_ID_SYM_XENON) != -1) ||
                            (elem_id.IndexOf(Constants.IDS_SVG_ID_SYM_BELT_PRET) != -1) ||
                            (elem_id.IndexOf(Constants.IDS_SVG_ID_SYM_SRS) != -1) ||
                            (elem_id.IndexOf(Constants.IDS_SVG_ID_SYM_STANDBYPU) != -1) ||
                            (elem_id.IndexOf(Constants.IDS_SVG_ID_SYM_IGNITIONKEY) != -1) ||
                            (elem_id.IndexOf(Constants.IDS_SVG_ID_SYM_FUELTANK) != -1) ||
                            ((elem_id.IndexOf(Constants.IDS_SVG_ID_SYM_VENTLINECNG) == -1) && (elem_id.IndexOf(Constants.IDS_SVG_ID_SYM_VENTLINELNG) == -1) && (elem_id.IndexOf(Constants.IDS_SVG_ID_SYM_VENTLINE) != -1)) ||
                            (elem_id.IndexOf(Constants.IDS_SVG_ID_SYM_GASSTRUTBUMPER) != -1) ||
                            (elem_id.IndexOf(Constants.IDS_SVG_ID_SYM_TRUCKIGNITIONKEY) != -1) ||
                            (elem_id.IndexOf(Constants.IDS_SVG_ID_SYM_TRUCKELECTROSWITCH) != -1) ||
                            ((elem_id.IndexOf(Constants.IDS_SVG_ID_SYM_MAGNESIUM) != -1) && (elem_id.IndexOf("BODY") != -1)) ||
                            (elem_id.IndexOf(Constants.IDS_SVG_ID_SYM_UNLOCKHOOD) != -1) ||
                            (elem_id.IndexOf(Constants.IDS_SVG_ID_SYM_UNLOCKTRUNK) != -1) ||
                            (elem_id.IndexOf(Constants.IDS_SVG_ID_SYM_UNLOCKGRILL) != -1) ||
                            (elem_id.IndexOf(Constants.IDS_SVG_ID_SYM_WIN_ROOF_ROOF) != -1) ||
                            (elem_id.IndexOf(Constants.IDS_SVG_ID_SYM_SOLARPANEL) != -1) ||
                            (elem_id.IndexOf(Constants.IDS_SVG_ID_SYM_ELECTROMOTOR) != -1) ||
                            ((elem_id.IndexOf(Constants.IDS_SVG_ID_SYM_HVELECTROCABLE) == -1) && (elem_id.IndexOf(Constants.IDS_SVG_ID_SYM_LVELECTROCABLE) == -1) && (elem_id.IndexOf(Constants.IDS_SVG_ID_SYM_ELECTROCABLE) != -1)) ||
                            (elem_id.IndexOf(Constants.IDS_SVG_ID_SYM_HVELECTROCABLE) != -1) ||
                            (elem_id.IndexOf(Constants.IDS_SVG_ID_SYM_HVELECTROCOMPONENT) != -1) ||
                            (elem_id.IndexOf(Constants.IDS_SVG_ID_SYM_HVEMERGENCYSWITCH) != -1) ||
                            (elem_id.IndexOf(Constants.IDS_SVG_ID_SYM_HVELECTROSWITCH) != -1) ||
                            (elem_id.IndexOf(Constants.IDS_SVG_ID_SYM_HVBATTERYPACK) != -1) ||
                            (elem_id.IndexOf(Constants.IDS_SVG_ID_SYM_LVELECTROCABLE) != -1) ||
                            (elem_id.IndexOf(Constants.IDS_SVG_ID_SYM_LVELECTROCOMPONENT) != -1) ||
                            (elem_id.IndexOf(Constants.IDS_SVG_ID_SYM_LVEMERGENCYSWITCH) != -1) ||
                            (elem_id.IndexOf(Constants.IDS_SVG_ID_SYM_LVELECTROSWITCH) != -1) ||
                            (elem_id.IndexOf(Constants.IDS_SVG_ID_SYM_LVBATTERYPACK) != -1) ||
                            (elem_id.IndexOf(Constants.IDS_SVG_ID_SYM_ADBLUETANK) != -1) ||
                            (elem_id.IndexOf(Constants.IDS_SVG_ID_SYM_OILTANK) != -1) ||
                            (elem_id.IndexOf(Constants.IDS_SVG_ID_SYM_CABLECUT) != -1) ||
                            ((elem_id.IndexOf(Constants.IDS_SVG_ID_SYM_GASTANKCNG) == -1) && (elem_id.IndexOf(Constants.IDS_SVG_ID_SYM_GASTANKDME) == -1) && (elem_id.IndexOf(Constants.IDS_SVG_ID_SYM_GASTANKH2) == -1) && (elem_id.IndexOf(Constants.IDS_SVG_ID_SYM_GASTANKLNG) == -1) && (elem_id.IndexOf(Constants.IDS_SVG_ID_SYM_GASTANKLPG) == -1) && (elem_id.IndexOf(Constants.IDS_SVG_ID_SYM_GASTANK) != -1)) ||
                            ((elem_id.IndexOf(Constants.IDS_SVG_ID_SYM_EMERGENCYVALVECNG) == -1) && (elem_id.IndexOf(Constants.IDS_SVG_ID_SYM_EMERGENCYVALVEDME) == -1) && (elem_id.IndexOf(Constants.IDS_SVG_ID_SYM_EMERGENCYVALVEH2) == -1) && (elem_id.IndexOf(Constants.IDS_SVG_ID_SYM_EMERGENCYVALVELNG) == -1) && (elem_id.IndexOf(Constants.IDS_SVG_ID_SYM_EMERGENCYVALVELPG) == -1) && (elem_id.IndexOf(Constants.IDS_SVG_ID_SYM_EMERGENCYVALVE) != -1)) ||
                            ((elem_id.IndexOf(Constants.IDS_SVG_ID_SYM_GASLINECNG) == -1) && (elem_id.IndexOf(Constants.IDS_SVG_ID_SYM_GASLINELNG) == -1) && (elem_id.IndexOf(Constants.IDS_SVG_ID_SYM_GASLINE) != -1)) ||
                             ((elem_id.IndexOf(Constants.IDS_SVG_ID_SYM_ISOPEDESTRIAN) == -1) && (elem_id.IndexOf(Constants.IDS_SVG_ID_SYM_PEDESTRIAN) != -1)) ||
                            (elem_id.IndexOf(Constants.IDS_SVG_ID_SYM_INDUCTION) != -1) ||
                            (elem_id.IndexOf(Constants.IDS_SVG_ID_SYM_ISOPEDESTRIAN) != -1) ||
                            (elem_id.IndexOf(Constants.IDS_SVG_ID_SYM_SMARTKEY) != -1) ||
                            (elem_id.IndexOf(Constants.IDS_SVG_ID_SYM_GLASSEXIT) != -1) ||
                            (elem_id.IndexOf(Constants.IDS_SVG_ID_SYM_PANTOGRAPH) != -1) ||
                            (elem_id.IndexOf(Constants.IDS_SVG_ID_SYM_MHBATTERY) != -1) ||
                            (elem_id.IndexOf(Constants.IDS_SVG_ID_SYM_HYDROGENLINE) != -1) ||
                            (elem_id.IndexOf(Constants.IDS_SVG_ID_SYM_EMERGENCYVALVECNG) != -1) ||
                            (elem_id.IndexOf(Constants.IDS_SVG_ID_SYM_EMERGENCYVALVEDME) != -1) ||
                            (elem_id.IndexOf(Constants.IDS_SVG_ID_SYM_EMERGENCYVALVEH2) != -1) ||
                            (elem_id.IndexOf(Constants.IDS_SVG_ID_SYM_EMERGENCYVALVELNG) != -1) ||
                            (elem_id.IndexOf(Constants.IDS_SVG_ID_SYM_EMERGENCYVALVELPG) != -1) ||
                            (elem_id.IndexOf(Constants.IDS_SVG_ID_SYM_GASLINECNG) != -1) ||
                            (elem_id.IndexOf(Constants.IDS_SVG_ID_SYM_GASLINELNG) != -1) ||
                            (elem_id.IndexOf(Constants.IDS_SVG_ID_SYM_GASTANKCNG) != -1) ||
                            (elem_id.IndexOf(Constants.IDS_SVG_ID_SYM_GASTANKDME) != -1) ||
                            (elem_id.IndexOf(Constants.IDS_SVG_ID_SYM_GASTANKH2) != -1) ||
                            (elem_id.IndexOf(Constants.IDS_SVG_ID_SYM_GASTANKLNG) != -1) ||
                            (elem_id.IndexOf(Constants.IDS_SVG_ID_SYM_GASTANKLPG) != -1) ||
                            (elem_id.IndexOf(Constants.IDS_SVG_ID_SYM_OVERPRESSURECNG) != -1) ||
                            (elem_id.IndexOf(Constants.IDS_SVG_ID_SYM_OVERPRESSUREDME) != -1) ||
                            (elem_id.IndexOf(Constants.IDS_SVG_ID_SYM_OVERPRESSUREH2) != -1) ||
                            (elem_id.IndexOf(Constants.IDS_SVG_ID_SYM_OVERPRESSURELNG) != -1) ||
                            (elem_id.IndexOf(Constants.IDS_SVG_ID_SYM_OVERPRESSURELPG) != -1) ||
                            (elem_id.IndexOf(Constants.IDS_SVG_ID_SYM_VENTLINECNG) != -1) ||
                            (elem_id.IndexOf(Constants.IDS_SVG_ID_SYM_VENTLINELNG) != -1) ||
                            (elem_id.IndexOf(Constants.IDS_SVG_ID_SYM_NITROGEN) != -1) ||
                            (elem_id.IndexOf(Constants.IDS_SVG_ID_SYM_JUMPSTART) != -1) ||
                            (elem_id.IndexOf(Constants.IDS_SVG_ID_SYM_CHARGEPLUG) != -1) ||

                            (elem_id.IndexOf(Constants.IDS_SVG_ID_SYM_MANUALFIRESUPPRESSION) != -1) ||
                            ((elem_id.IndexOf(Constants.IDS_SVG_ID_SYM_SWITCHABLE) == 0))))
                        {
                            // Stored with sym- removed, so the removal passes below test text that
                            // no longer starts with sym-.
                            comp_list.Add(elem_id.Substring(4));

                            // Any accepted -R- id switches the later pruning to the pairing rules.
                            if (elem_id.IndexOf("-R-") != -1)
                            {
                                found_r = true;
                            }
                            // The number-1 markers repeat the plain-form exclusions, so an MH
                            // battery, HV pack or LV pack entry cannot set the plain battery flag.
                            if (((elem_id.IndexOf(Constants.IDS_SVG_ID_SYM_MHBATTERY) == -1) && (elem_id.IndexOf(Constants.IDS_SVG_ID_SYM_HVBATTERYPACK) == -1) && (elem_id.IndexOf(Constants.IDS_SVG_ID_SYM_LVBATTERYPACK) == -1)) && (elem_id.IndexOf(Constants.IDS_SVG_ID_SYM_BATTERY + "1") != -1))
                            {
                                found_battery_1 = true;
                            }
                            // Pack 1 counts only for plain packs; HV and LV pack ids are excluded
                            // as in the acceptance test.
                            if (((elem_id.IndexOf(Constants.IDS_SVG_ID_SYM_HVBATTERYPACK) == -1) && (elem_id.IndexOf(Constants.IDS_SVG_ID_SYM_LVBATTERYPACK) == -1)) && (elem_id.IndexOf(Constants.IDS_SVG_ID_SYM_BATTERYPACK + "1") != -1))
                            {
                                found_batterypack_1 = true;
                            }
                            if (elem_id.IndexOf(Constants.IDS_SVG_ID_SYM_TRUCKBAT + "1") != -1)
                            {
                                found_truckbattery = true;
                            }
                            if (elem_id.IndexOf(Constants.IDS_SVG_ID_SYM_FUSEBOX + "1") != -1)
                            {
                                found_fusebox = true;
                            }

                            if (elem_id.IndexOf(Constants.IDS_SVG_ID_SYM_GASSTRUTBUMPER + "1") != -1)
                            {
                                found_gasstrutbumper = true;
                            }

                            if (elem_id.IndexOf(Constants.IDS_SVG_ID_SYM_GASLINE + "1") != -1)
                            {
                                found_gasline = true;
                            }

                            // Electro cable 1 counts only when the id is neither an HV nor an LV
                            // electro cable.
                            if (((elem_id.IndexOf(Constants.IDS_SVG_ID_SYM_HVELECTROCABLE) == -1) && (elem_id.IndexOf(Constants.IDS_SVG_ID_SYM_LVELECTROCABLE) == -1)) && (elem_id.IndexOf(Constants.IDS_SVG_ID_SYM_ELECTROCABLE + "1") != -1))
                            {
                                found_electrocable_1 = true;
                            }

                            if (elem_id.IndexOf(Constants.IDS_SVG_ID_SYM_TRUCKELECTROSWITCH + "1") != -1)
                            {
                                found_truckelectroswitch = true;
                            }

                            // Set by any fuel tank id, numbered or not; the numbered marker is
                            // checked separately just below.
                            if (elem_id.IndexOf(Constants.IDS_SVG_ID_SYM_FUELTANK) != -1)
                            {
                                found_fueltank = true;
                            }

                            // Fuel tank numbers 1 and 2 both count as the numbered fuel tank
                            // marker.
                            if (elem_id.IndexOf(Constants.IDS_SVG_ID_SYM_FUELTANK + "1") != -1 || elem_id.IndexOf(Constants.IDS_SVG_ID_SYM_FUELTANK + "2") != -1)
                            {
                                found_fueltank_1 = true;
                            }                            

                            // A plain gas tank, meaning none of the CNG, DME, H2, LNG or LPG
                            // variants, counts as a fuel tank for the tank-pruning rule.
                            if ((elem_id.IndexOf(Constants.IDS_SVG_ID_SYM_GASTANKCNG) == -1) && (elem_id.IndexOf(Constants.IDS_SVG_ID_SYM_GASTANKDME) == -1) && (elem_id.IndexOf(Constants.IDS_SVG_ID_SYM_GASTANKH2) == -1) && (elem_id.IndexOf(Constants.IDS_SVG_ID_SYM_GASTANKLNG) == -1) && (elem_id.IndexOf(Constants.IDS_SVG_ID_SYM_GASTANKLPG) == -1) && (elem_id.IndexOf(Constants.IDS_SVG_ID_SYM_GASTANK) != -1))
                            {
                                found_fueltank = true;
                            }

                            // Any id containing the gas tank constant directly followed by 1 sets
                            // this flag; there is no plain-form test here.
                            if (elem_id.IndexOf(Constants.IDS_SVG_ID_SYM_GASTANK + "1") != -1)
                            {
                                found_fueltank_2 = true;
                            }

                            // A plain emergency valve, with none of the five gas-specific
                            // variants, marks the valve family as present.
                            if ((elem_id.IndexOf(Constants.IDS_SVG_ID_SYM_EMERGENCYVALVECNG) == -1) && (elem_id.IndexOf(Constants.IDS_SVG_ID_SYM_EMERGENCYVALVEDME) == -1) && (elem_id.IndexOf(Constants.IDS_SVG_ID_SYM_EMERGENCYVALVEH2) == -1) && (elem_id.IndexOf(Constants.IDS_SVG_ID_SYM_EMERGENCYVALVELNG) == -1) && (elem_id.IndexOf(Constants.IDS_SVG_ID_SYM_EMERGENCYVALVELPG) == -1) && (elem_id.IndexOf(Constants.IDS_SVG_ID_SYM_EMERGENCYVALVE) != -1))
                            {
                                found_emergencyvalve = true;
                            }

                            if (elem_id.IndexOf(Constants.IDS_SVG_ID_SYM_EMERGENCYVALVE + "1") != -1)
                            {
                                found_emergencyvalve_1 = true;
                            }

                            if (elem_id.IndexOf(Constants.IDS_SVG_ID_SYM_HVEMERGENCYSWITCH + "1") != -1)
                            {
                                found_hvemergencyswitch = true;
                            }

                            if (elem_id.IndexOf(Constants.IDS_SVG_ID_SYM_VENTLINE + "1") != -1)
                            {
                                found_ventline_1 = true;
                            }
                        }
                    }
                }
            }
            // Nothing in the collection loop changes return_value, so this check passes whenever
            // the attribute windows were found.
            if (return_value != Constants.NO_ERROR)
                return return_value;

            // Without any -R- entry, every SRS, ignition key, truck ignition key, magnesium,
            // UNLOCKHOOD, UNLOCKTRUNK and UNLOCKGRILL entry is removed, whatever its number.
            if (!found_r)
            {
                i = -1;
                while (++i < comp_list.Count && return_value == Constants.NO_ERROR)
                {
                    if ((comp_list[i].IndexOf(Constants.IDS_SVG_ID_SYM_SRS) != -1) ||
                        (comp_list[i].IndexOf(Constants.IDS_SVG_ID_SYM_IGNITIONKEY) != -1) ||
                        (comp_list[i].IndexOf(Constants.IDS_SVG_ID_SYM_TRUCKIGNITIONKEY) != -1) ||
                        (comp_list[i].IndexOf(Constants.IDS_SVG_ID_SYM_MAGNESIUM) != -1) ||
                        (comp_list[i].IndexOf(Constants.IDS_SVG_ID_SYM_UNLOCKHOOD) != -1) ||
                        (comp_list[i].IndexOf(Constants.IDS_SVG_ID_SYM_UNLOCKTRUNK) != -1) ||
                        (comp_list[i].IndexOf(Constants.IDS_SVG_ID_SYM_UNLOCKGRILL) != -1))
                    {
                        // After RemoveAt the next entry slides into index i, so i is stepped back
                        // and the pre-increment tests that index again. Example: with five
                        // entries, removing index 2 leaves four; i becomes 1 and then ++i tests
                        // the new index 2.
                        comp_list.RemoveAt(i);
                        i--;
                    }
                }
            }
            else
            {
                // With -R- entries present, a non -R- entry of these families survives only when
                // some entry contains the family constant followed by -R-. Entries that themselves
                // contain -R- are never removed here.
                i = -1;
                while (++i < comp_list.Count && return_value == Constants.NO_ERROR)
                {
                    // The inner loop searches the whole comp_list, including entries added under
                    // other families. It stops at the first entry that contains the paired -R-
                    // form.
                    if (comp_list[i].IndexOf(Constants.IDS_SVG_ID_SYM_SRS) != -1 && comp_list[i].IndexOf("-R-") == -1)
                    {
                        k = -1;
                        found = false;

                        while (++k < comp_list.Count && found == false && return_value == Constants.NO_ERROR)
                        {
                            if (comp_list[k].IndexOf((Constants.IDS_SVG_ID_SYM_SRS + "-R-")) != -1)
                            {
                                found = true;
                            }
                        }

                        if (found == false)
                        {
                            comp_list.RemoveAt(i);
                            i--;
                        }
                    }
                    else if (comp_list[i].IndexOf(Constants.IDS_SVG_ID_SYM_IGNITIONKEY) != -1 && comp_list[i].IndexOf("-R-") == -1)
                    {
                        k = -1;
                        found = false;

                        while (++k < comp_list.Count && found == false && return_value == Constants.NO_ERROR)
                        {
                            if (comp_list[k].IndexOf((Constants.IDS_SVG_ID_SYM_IGNITIONKEY + "-R-")) != -1)
                            {
                                found = true;
                            }
                        }

                        if (found == false)
                        {
                            comp_list.RemoveAt(i);
                            i--;
                        }
                    }
                    else if (comp_list[i].IndexOf(Constants.IDS_SVG_ID_SYM_TRUCKIGNITIONKEY) != -1 && comp_list[i].IndexOf("-R-") == -1)
                    {
                        k = -1;
                        found = false;

                        while (++k < comp_list.Count && found == false && return_value == Constants.NO_ERROR)
                        {
                            if (comp_list[k].IndexOf((Constants.IDS_SVG_ID_SYM_TRUCKIGNITIONKEY + "-R-")) != -1)
                            {
                                found = true;
                            }
                        }

                        if (found == false)
                        {
                            comp_list.RemoveAt(i);
                            i--;
                        }
                    }
                    else if (comp_list[i].IndexOf(Constants.IDS_SVG_ID_SYM_TRUCKELECTROSWITCH) != -1 && comp_list[i].IndexOf("-R-") == -1)
                    {
                        k = -1;
                        found = false;

                        while (++k < comp_list.Count && found == false && return_value == Constants.NO_ERROR)
                        {
                            if (comp_list[k].IndexOf((Constants.IDS_SVG_ID_SYM_TRUCKELECTROSWITCH + "-R-")) != -1)
                            {
                                found_truckelectroswitch = true;
                            }
                        }
                    }
                    else if (comp_list[i].IndexOf(Constants.IDS_SVG_ID_SYM_MAGNESIUM) != -1 && comp_list[i].IndexOf("BODY") != -1 && comp_list[i].IndexOf("-R-") == -1)
                    {
                        k = -1;
                        found = false;

                        while (++k < comp_list.Count && found == false && return_value == Constants.NO_ERROR)
                        {
                            if (comp_list[k].IndexOf((Constants.IDS_SVG_ID_SYM_MAGNESIUM + "-R-")) != -1 && elem_id.IndexOf("BODY") != -1)
                            {
                                found = true;
                            }
                        }

                        if (found == false)
                        {
                            comp_list.RemoveAt(i);
                            i--;
                        }
                    }
                    else if (comp_list[i].IndexOf(Constants.IDS_SVG_ID_SYM_UNLOCKHOOD) != -1 && comp_list[i].IndexOf("-R-") == -1)
                    {
                        k = -1;
                        found = false;

                        while (++k < comp_list.Count && found == false && return_value == Constants.NO_ERROR)
                        {
                            if (comp_list[k].IndexOf((Constants.IDS_SVG_ID_SYM_UNLOCKHOOD + "-R-")) != -1)
                            {
                                found = true;
                            }
                        }

                        if (found == false)
                        {
                            comp_list.RemoveAt(i);
                            i--;
                        }
                    }
                    else if (comp_list[i].IndexOf(Constants.IDS_SVG_ID_SYM_UNLOCKTRUNK) != -1 && comp_list[i].IndexOf("-R-") == -1)
                    {
                        k = -1;
                        found = false;

                        while (++k < comp_list.Count && found == false && return_value == Constants.NO_ERROR)
                        {
                            if (comp_list[k].IndexOf((Constants.IDS_SVG_ID_SYM_UNLOCKTRUNK + "-R-")) != -1)
                            {
                                found = true;
                            }
                        }

                        if (found == false)
                        {
                            comp_list.RemoveAt(i);
                            i--;
                        }
                    }
                    else if (comp_list[i].IndexOf(Constants.IDS_SVG_ID_SYM_UNLOCKGRILL) != -1 && comp_list[i].IndexOf("-R-") == -1)
                    {
                        k = -1;
                        found = false;

                        while (++k < comp_list.Count && found == false && return_value == Constants.NO_ERROR)
                        {
                            if (comp_list[k].IndexOf((Constants.IDS_SVG_ID_SYM_UNLOCKGRILL + "-R-")) != -1)
                            {
                                found = true;
                            }
                        }

                        if (found == false)
                        {
                            comp_list.RemoveAt(i);
                            i--;
                        }
                    }
                    else if (comp_list[i].IndexOf(Constants.IDS_SVG_ID_SYM_FUSEBOX) != -1 && comp_list[i].IndexOf("-R-") == -1)
                    {
                        k = -1;
                        found = false;

                        while (++k < comp_list.Count && found == false && return_value == Constants.NO_ERROR)
                        {
                            if (comp_list[k].IndexOf((Constants.IDS_SVG_ID_SYM_FUSEBOX + "-R-")) != -1)
                            {
                                found_truckfusebox = true;
                                found = true;
                            }
                        }

                        if (found == false)
                        {
                            comp_list.RemoveAt(i);
                            i--;
                        }
                    }
                }
            }
            // No step above changes return_value, so this only forwards NO_ERROR.
            if (return_value != Constants.NO_ERROR)
                return return_value;

            // Without a plain battery 1, plain battery entries are dropped. Packs and the MH, HV
            // and LV variants are kept out of the removal by the same exclusions used during
            // acceptance.
            if (!found_battery_1)
            {
                i = -1;
                while (++i < comp_list.Count && return_value == Constants.NO_ERROR)
                {
                    if (((comp_list[i].IndexOf(Constants.IDS_SVG_ID_SYM_MHBATTERY) == -1) && (comp_list[i].IndexOf(Constants.IDS_SVG_ID_SYM_HVBATTERYPACK) == -1) && (comp_list[i].IndexOf(Constants.IDS_SVG_ID_SYM_LVBATTERYPACK) == -1) && (comp_list[i].IndexOf(Constants.IDS_SVG_ID_SYM_BATTERYPACK) == -1)) && (comp_list[i].IndexOf(Constants.IDS_SVG_ID_SYM_BATTERY) != -1))
                    {
                        comp_list.RemoveAt(i);
                        i--;
                    }
                }
            }

            // Fusebox entries survive if a fusebox 1 was accepted, or if the -R- pass found a
            // fusebox -R- pair.
            if (!found_fusebox && !found_truckfusebox)
            {
                i = -1;
                while (++i < comp_list.Count && return_value == Constants.NO_ERROR)
                {
                    if (comp_list[i].IndexOf(Constants.IDS_SVG_ID_SYM_FUSEBOX) != -1)
                    {
                        comp_list.RemoveAt(i);
                        i--;
                    }
                }
            }

            // Plain fuel tanks, gas tanks and emergency valves are removed together when at least
            // one of them was accepted but none of fuel tank 1, fuel tank 2, gas tank 1 or
            // emergency valve 1 was. Entries containing a CNG, DME, H2, LNG or LPG tank or valve
            // constant are left alone.
            if ((found_fueltank) || (found_emergencyvalve))
            {
                if (!found_fueltank_1 && !found_fueltank_2 && !found_emergencyvalve_1)
                {
                    i = -1;
                    while (++i < comp_list.Count && return_value == Constants.NO_ERROR)
                    {
                        string s = comp_list[i];
                        if (s.IndexOf(Constants.IDS_SVG_ID_SYM_EMERGENCYVALVECNG) == -1 && s.IndexOf(Constants.IDS_SVG_ID_SYM_EMERGENCYVALVEDME) == -1 && s.IndexOf(Constants.IDS_SVG_ID_SYM_EMERGENCYVALVEH2) == -1 && s.IndexOf(Constants.IDS_SVG_ID_SYM_EMERGENCYVALVELNG) == -1 && s.IndexOf(Constants.IDS_SVG_ID_SYM_EMERGENCYVALVELPG) == -1 && s.IndexOf(Constants.IDS_SVG_ID_SYM_GASTANKCNG) == -1 && s.IndexOf(Constants.IDS_SVG_ID_SYM_GASTANKDME) == -1 && s.IndexOf(Constants.IDS_SVG_ID_SYM_GASTANKH2) == -1 && s.IndexOf(Constants.IDS_SVG_ID_SYM_GASTANKLNG) == -1 && s.IndexOf(Constants.IDS_SVG_ID_SYM_GASTANKLPG) == -1)
                        {
                            if (s.IndexOf(Constants.IDS_SVG_ID_SYM_FUELTANK) != -1 || s.IndexOf(Constants.IDS_SVG_ID_SYM_GASTANK) != -1 || s.IndexOf(Constants.IDS_SVG_ID_SYM_EMERGENCYVALVE) != -1)
                            {
                                comp_list.RemoveAt(i);
                                i--;
                            }
                        }
                    }
                }
            }

            // The remaining passes share one pattern: a family is removed entirely unless its
            // number-1 marker was seen, with the same plain-form exclusions used during
            // acceptance.
            if (!found_hvemergencyswitch)
            {
                i = -1;
                while (++i < comp_list.Count && return_value == Constants.NO_ERROR)
                {
                    if (comp_list[i].IndexOf(Constants.IDS_SVG_ID_SYM_HVEMERGENCYSWITCH) != -1)
                    {
                        comp_list.RemoveAt(i);
                        i--;
                    }
                }
            }

            if (!found_gasstrutbumper)
            {
                i = -1;
                while (++i < comp_list.Count && return_value == Constants.NO_ERROR)
                {
                    if (comp_list[i].IndexOf(Constants.IDS_SVG_ID_SYM_GASSTRUTBUMPER) != -1)
                    {
                        comp_list.RemoveAt(i);
                        i--;
                    }
                }
            }

            // Only plain vent lines are removed; the CNG and LNG vent lines stay.
            if (!found_ventline_1)
            {
                i = -1;
                while (++i < comp_list.Count && return_value == Constants.NO_ERROR)
                {
                    if ((comp_list[i].IndexOf(Constants.IDS_SVG_ID_SYM_VENTLINECNG) == -1) && (comp_list[i].IndexOf(Constants.IDS_SVG_ID_SYM_VENTLINELNG) == -1) && (comp_list[i].IndexOf(Constants.IDS_SVG_ID_SYM_VENTLINE) != -1))
                    {
                        comp_list.RemoveAt(i);
                        i--;
                    }
                }
            }

            if (!found_batterypack_1)
            {
                i = -1;
                while (++i < comp_list.Count && return_value == Constants.NO_ERROR)
                {
                    if (((comp_list[i].IndexOf(Constants.IDS_SVG_ID_SYM_HVBATTERYPACK) == -1) && (comp_list[i].IndexOf(Constants.IDS_SVG_ID_SYM_LVBATTERYPACK) == -1)) && (comp_list[i].IndexOf(Constants.IDS_SVG_ID_SYM_BATTERYPACK) != -1))
                    {
                        comp_list.RemoveAt(i);
                        i--;
                    }
                }
            }

            if (!found_truckbattery)
            {
                i = -1;
                while (++i < comp_list.Count && return_value == Constants.NO_ERROR)
                {
                    if (comp_list[i].IndexOf(Constants.IDS_SVG_ID_SYM_TRUCKBAT) != -1)
                    {
                        comp_list.RemoveAt(i);
                        i--;
                    }
                }
            }

            // Only plain gas lines are removed; the CNG and LNG gas lines stay.
            if (!found_gasline)
            {
                i = -1;
                while (++i < comp_list.Count && return_value == Constants.NO_ERROR)
                {
                    if ((comp_list[i].IndexOf(Constants.IDS_SVG_ID_SYM_GASLINECNG) == -1) && (comp_list[i].IndexOf(Constants.IDS_SVG_ID_SYM_GASLINELNG) == -1) && (comp_list[i].IndexOf(Constants.IDS_SVG_ID_SYM_GASLINE) != -1))
                    {
                        comp_list.RemoveAt(i);
                        i--;
                    }
                }
            }

            // HV and LV electro cables are exempt; only plain electro cables depend on electro
            // cable 1.
            if (!found_electrocable_1)
            {
                i = -1;
                while (++i < comp_list.Count && return_value == Constants.NO_ERROR)
                {
                    if (((comp_list[i].IndexOf(Constants.IDS_SVG_ID_SYM_HVELECTROCABLE) == -1) && (comp_list[i].IndexOf(Constants.IDS_SVG_ID_SYM_LVELECTROCABLE) == -1)) && (comp_list[i].IndexOf(Constants.IDS_SVG_ID_SYM_ELECTROCABLE) != -1))
                    {
                        comp_list.RemoveAt(i);
                        i--;
                    }
                }
            }

            // Truck electroswitch entries are removed unless the flag was set, either by a truck
            // electroswitch 1 entry or by a -R- pairing in the second pass.
            if (!found_truckelectroswitch && !found_truckelectroswitch)
            {
                i = -1;
                while (++i < comp_list.Count && return_value == Constants.NO_ERROR)
                {
                    if (comp_list[i].IndexOf(Constants.IDS_SVG_ID_SYM_TRUCKELECTROSWITCH) != -1)
                    {
                        comp_list.RemoveAt(i);
                        i--;
                    }
                }
            }

            // comp_list now holds the pruned component texts.
            return Constants.NO_ERROR;
        }

        /// <summary>
        /// Looks the id up among direct children first, then asks each child, in ordinal key order,
        /// to search its own subtree, and stops at the first hit. A direct child therefore beats
        /// any deeper group with the same id. When nothing matches, found is false and child_group
        /// is null, because the last TryGetValue that runs sets it to default.
        /// </summary>
        public int Find_Child_Group(string the_id, out CSVGGroup child_group, out bool found)
        {
            found = false;

            if (m_group_map.TryGetValue(the_id, out child_group))
            {
                found = true;
                return Constants.NO_ERROR;
            }

            // Each recursive call overwrites child_group and found, so only the values from the
            // call that reported found are returned.
            foreach (var item in m_group_map)
            {
                int retval = item.Value.Find_Child_Group(the_id, out child_group, out found);

                if (retval != Constants.NO_ERROR)
                    return retval;

                if (found)
                    return Constants.NO_ERROR;
            }
            return Constants.NO_ERROR;
        }

        #endregion

        #region SVG Group Methds

        /// <summary>
        /// Returns 0 when the strings are equal ignoring case under the invariant culture; the
        /// display rules use it as their equality test.
        /// </summary>
        private int Compare_No_Case(string str1, string str2)
        {
            return (String.Compare(str1, str2, StringComparison.InvariantCultureIgnoreCase));
        }

        /// <summary>
        /// Sets the display of every reference in this group, then recurses into all child groups
        /// in ordinal key order with the same arguments. Each reference first gets a default from
        /// rules on this group's id, its own ref id, the RHD flag and the graphics object's
        /// attribute component list. Then, if its ref id contains an entry of comp_list with that
        /// entry's first four characters removed, it is shown and its window title is updated with
        /// the entry's second character as option type. With show_all set, the RHD query is skipped
        /// and every reference takes the always-visible branch before the comp_list match.
        /// </summary>
        internal int Update_References_Display(List<string> comp_list, bool show_all = false)
        {
            int i;
            int j;
            CSVGReference ref_object = null;
            string ref_id;
            bool found;
            int num_comp_list;
            // Stays false when show_all is set, so no RHD-specific rule applies then.
            bool rhd_region = false;
            // Fetched from the graphics object for the first reference and reused for the rest of
            // this group. Each recursive call fetches its own copy.
            List<string> att_comp_list = null;
            // These flags are recomputed from att_comp_list for each reference that needs them;
            // see the reset inside the numbered-family branch.
            bool found_battery = false;
            bool found_batterypack_1 = false;
            bool found_fusebox = false;
            bool found_truckbattery = false;
            bool found_fueltank = false;
            bool found_emergencyvalve = false;
            bool found_gasstrutbumper = false;
            bool found_electrocable = false;
            bool found_gasline = false;
            bool found_ventline = false;
            bool found_truckelectroswitch = false;
            bool found_hvemergencyswitch1 = false;
            bool found_fueltank_2 = false;

            var qualara_mode = QUALARAMode.QUALARA_FULL;

            int return_value = Constants.NO_ERROR;

            if (m_ref_array.Count >= 0)
            {
                // The mode is read once per group; it gates the print hatching at the end of the
                // loop.
                qualara_mode = m_graphics.Get_QUALARA_Mode();
                i = -1;
                while (++i < m_ref_array.Count && return_value == Constants.NO_ERROR)
                {
                    ref_object = m_ref_array[i];
                    // A null entry ends the whole walk with this code before any child group is
                    // visited; displays already set for earlier references stay set.
                    if (ref_object == null)
                    {
                        return CSVGGroup.Errors.CSVGGURD_OBJECT_NULL2;
                    }

                    ref_id = ref_object.Get_Ref_Id();
                    num_comp_list = comp_list.Count;

                    if (!show_all)
                    {
                        // Queried for each reference. When true it also turns on the graphics
                        // object's RHD flag, which Generate_SVG_Source reads to decide whether -R-
                        // groups are written. This code only ever sets that flag to true.
                        rhd_region = m_graphics.Is_DB_Region_RHD();
                    }

                    if (rhd_region && !show_all)
                    {
                        m_graphics.Set_RHD(true);
                    }

                    if (att_comp_list == null)
                    {
                        // Copy_Attribute_Component_List is called only once per group. Any failure
                        // or null list returns CSVGGURD_OBJECT_NULL4 instead of the callee's own
                        // code.
                        return_value = m_graphics.Copy_Attribute_Component_List(out att_comp_list);
                        j = att_comp_list.Count;
                    }
                    if (return_value != Constants.NO_ERROR || att_comp_list == null)
                    {
                        return CSVGGroup.Errors.CSVGGURD_OBJECT_NULL4;
                    }

                    // Empty selection without show_all: only chassis body and steering column
                    // references are chosen by side, and everything else is shown. The comp_list
                    // match below does not run, because num_comp_list is 0.
                    if (num_comp_list == 0 && !show_all)
                    {
                        // Chassis body references other than axles: in an RHD region the R body
                        // group's references are shown and the normal body's are hidden; outside
                        // it the reverse applies.
                        if ((m_id.Equals(Constants.IDS_QUALARA_GRP_CHASSIS_BODY_ID, StringComparison.InvariantCultureIgnoreCase) ||
                            m_id.Equals(Constants.IDS_QUALARA_GRP_CHASSIS_R_BODY_ID, StringComparison.InvariantCultureIgnoreCase)) &&
                            ref_id.IndexOf("sym-AXLE") == -1)
                        {
                            if (rhd_region)
                            {
                                if (m_id.Equals(Constants.IDS_QUALARA_GRP_CHASSIS_BODY_ID, StringComparison.InvariantCultureIgnoreCase))
                                {
                                    ref_object.Get_Style().Set_Display(SVGDisplay.DISP_NONE);
                                }
                                else if (m_id.Equals(Constants.IDS_QUALARA_GRP_CHASSIS_R_BODY_ID, StringComparison.InvariantCultureIgnoreCase))
                                {
                                    ref_object.Get_Style().Set_Display(SVGDisplay.INLINE);
                                }
                                else
                                {
                                    ref_object.Get_Style().Set_Display(SVGDisplay.INLINE);
                                }
                            }
                            else
                            {
                                if (m_id.Equals(Constants.IDS_QUALARA_GRP_CHASSIS_BODY_ID, StringComparison.InvariantCultureIgnoreCase))
                                {
                                    ref_object.Get_Style().Set_Display(SVGDisplay.INLINE);
                                }
                                else if (Compare_No_Case(m_id, Constants.IDS_QUALARA_GRP_CHASSIS_R_BODY_ID) == 0)
                                {
                                    ref_object.Get_Style().Set_Display(SVGDisplay.DISP_NONE);
                                }
                                else
                                {
                                    ref_object.Get_Style().Set_Display(SVGDisplay.INLINE);
                                }
                            }
                        }
                        else if (ref_id.IndexOf(Constants.IDS_SVG_ID_SYM_STEERINGCOLUMN) != -1
                            || ref_id.IndexOf(Constants.IDS_SVG_ID_SYM_TRUCKSTEERINGCOLUMN) != -1)
                        {
                            if (rhd_region)
                            {
                                if (ref_id.IndexOf("-R-") != -1)
                                {
                                    ref_object.Get_Style().Set_Display(SVGDisplay.INLINE);
                                }
                                else
                                {
                                    ref_object.Get_Style().Set_Display(SVGDisplay.DISP_NONE);
                                }
                            }
                            else
                            {
                                if (ref_id.IndexOf("-R-") != -1)
                                {
                                    ref_object.Get_Style().Set_Display(SVGDisplay.DISP_NONE);
                                }
                                else
                                {
                                    ref_object.Get_Style().Set_Display(SVGDisplay.INLINE);
                                }
                            }
                        }
                        else
                        {
                            ref_object.Get_Style().Set_Display(SVGDisplay.INLINE);
                        }
                    }
                    else
                    {
                        // With a non-empty list these references are always shown: layout symbols
                        // and the close button; every reference in the seat, attribute, side
                        // window and side-roof window groups and in any group whose id contains
                        // the attribute-window prefix; roof window group references other than the
                        // roof-roof symbol; and references whose id ends in .jpg or .JPG. show_all
                        // sends every reference here.
                        if (show_all ||
                            Compare_No_Case(ref_id, Constants.IDS_SVG_ID_SYM_LEGEND) == 0 ||
                            Compare_No_Case(ref_id, Constants.IDS_SVG_ID_SYM_TITLE_BAR) == 0 ||
                            Compare_No_Case(ref_id, Constants.IDS_SVG_ID_SYM_BORDERS) == 0 ||
                            Compare_No_Case(ref_id, Constants.IDS_SVG_ID_SYM_ATT_BTN_CLOSE) == 0 ||
                            Compare_No_Case(m_id, Constants.IDS_QUALARA_GRP_SEAT_SEAT_ID) == 0 ||
                            Compare_No_Case(m_id, Constants.IDS_SVG_ID_GRP_ATT) == 0 ||
                            (Compare_No_Case(m_id, Constants.IDS_QUALARA_GRP_WIN_ROOF_ID) == 0 && Compare_No_Case(ref_id, Constants.IDS_SVG_ID_SYM_WIN_ROOF_ROOF) != 0) ||
                            Compare_No_Case(m_id, Constants.IDS_QUALARA_GRP_WIN_SIDE_ID) == 0 ||
                            Compare_No_Case(m_id, Constants.IDS_QUALARA_GRP_WIN_SIDE_ROOF_ID) == 0 ||
                            m_id.IndexOf(Constants.IDS_SVG_ID_GRP_ATT_WND) != -1 ||
                            ref_id.Substring(ref_id.Length - 4) == ".jpg" ||
                            ref_id.Substring(ref_id.Length - 4) == ".JPG")
                        {
                            ref_object.Get_Style().Set_Display(SVGDisplay.INLINE);
                        }
                        else
                        {
                            // Chassis body references are chosen by side exactly as in the
                            // empty-list case.
                            if ((Compare_No_Case(m_id, Constants.IDS_QUALARA_GRP_CHASSIS_BODY_ID) == 0 ||
                                Compare_No_Case(m_id, Constants.IDS_QUALARA_GRP_CHASSIS_R_BODY_ID) == 0) &&
                                ref_id.IndexOf("sym-AXLE") == -1)
                            {
                                if (num_comp_list > 0)
                                {
                                    if (rhd_region)
                                    {
                                        if (Compare_No_Case(m_id, Constants.IDS_QUALARA_GRP_CHASSIS_BODY_ID) == 0)
                                        {
                                            ref_object.Get_Style().Set_Display(SVGDisplay.DISP_NONE);
                                        }
                                        else if (Compare_No_Case(m_id, Constants.IDS_QUALARA_GRP_CHASSIS_R_BODY_ID) == 0)
                                        {
                                            ref_object.Get_Style().Set_Display(SVGDisplay.INLINE);
                                        }
                                        else
                                        {
                                            ref_object.Get_Style().Set_Display(SVGDisplay.INLINE);
                                        }
                                    }
                                    else
                                    {
                                        if (Compare_No_Case(m_id, Constants.IDS_QUALARA_GRP_CHASSIS_BODY_ID) == 0)
                                        {
                                            ref_object.Get_Style().Set_Display(SVGDisplay.INLINE);
                                        }
                                        else if (Compare_No_Case(m_id, Constants.IDS_QUALARA_GRP_CHASSIS_R_BODY_ID) == 0)
                                        {
                                            ref_object.Get_Style().Set_Display(SVGDisplay.DISP_NONE);
                                        }
                                        else
                                        {
                                            ref_object.Get_Style().Set_Display(SVGDisplay.INLINE);
                                        }
                                    }
                                }
                                else
                                {
                                    ref_object.Get_Style().Set_Display(SVGDisplay.INLINE);
                                }
                            }
                            else
                            {
                                // Component families. A reference matching this list ends up
                                // hidden unless a rule below or the comp_list match shows it.
                                // Families that come in numbered sets get a second check against
                                // the attribute component list.
                                if ((ref_id.IndexOf(Constants.IDS_SVG_ID_SYM_AIRBAG) != -1) ||
                                    (ref_id.IndexOf(Constants.IDS_SVG_ID_SYM_SENSOR) != -1) ||
                                    (ref_id.IndexOf(Constants.IDS_SVG_ID_SYM_ROLLBAR) != -1) ||
                                    (ref_id.IndexOf(Constants.IDS_SVG_ID_SYM_XENON) != -1) ||
                                    (ref_id.IndexOf(Constants.IDS_SVG_ID_SYM_BELT_PRET) != -1) ||
                                    ((ref_id.IndexOf(Constants.IDS_SVG_ID_SYM_ISOPEDESTRIAN) == -1) && (ref_id.IndexOf(Constants.IDS_SVG_ID_SYM_PEDESTRIAN) != -1)) ||
                                     ((ref_id.IndexOf(Constants.IDS_SVG_ID_SYM_MHBATTERY) == -1) && (ref_id.IndexOf(Constants.IDS_SVG_ID_SYM_HVBATTERYPACK) == -1) && (ref_id.IndexOf(Constants.IDS_SVG_ID_SYM_LVBATTERYPACK) == -1) && ((ref_id.IndexOf(Constants.IDS_SVG_ID_SYM_BATTERY) != -1) || (ref_id.IndexOf(Constants.IDS_SVG_ID_SYM_BATTERYPACK) != -1))) ||
                                      (ref_id.IndexOf(Constants.IDS_SVG_ID_SYM_TRUCKBAT) != -1) ||
                                      (ref_id.IndexOf(Constants.IDS_SVG_ID_SYM_FUSEBOX) != -1) ||
                                      (ref_id.IndexOf(Constants.IDS_SVG_ID_SYM_FUELTANK) != -1) ||
                                      ((ref_id.IndexOf(Constants.IDS_SVG_ID_SYM_GASTANKCNG) == -1) && (ref_id.IndexOf(Constants.IDS_SVG_ID_SYM_GASTANKDME) == -1) && (ref_id.IndexOf(Constants.IDS_SVG_ID_SYM_GASTANKH2) == -1) && (ref_id.IndexOf(Constants.IDS_SVG_ID_SYM_GASTANKLNG) == -1) && (ref_id.IndexOf(Constants.IDS_SVG_ID_SYM_GASTANKLPG) == -1) && (ref_id.IndexOf(Constants.IDS_SVG_ID_SYM_GASTANK) != -1)) ||
                                      ((ref_id.IndexOf(Constants.IDS_SVG_ID_SYM_EMERGENCYVALVECNG) == -1) && (ref_id.IndexOf(Constants.IDS_SVG_ID_SYM_EMERGENCYVALVEDME) == -1) && (ref_id.IndexOf(Constants.IDS_SVG_ID_SYM_EMERGENCYVALVEH2) == -1) && (ref_id.IndexOf(Constants.IDS_SVG_ID_SYM_EMERGENCYVALVELNG) == -1) && (ref_id.IndexOf(Constants.IDS_SVG_ID_SYM_EMERGENCYVALVELPG) == -1) && (ref_id.IndexOf(Constants.IDS_SVG_ID_SYM_EMERGENCYVALVE) != -1)) ||
                                      (ref_id.IndexOf(Constants.IDS_SVG_ID_SYM_GASSTRUTBUMPER) != -1) ||
                                      ((ref_id.IndexOf(Constants.IDS_SVG_ID_SYM_VENTLINECNG) == -1) && (ref_id.IndexOf(Constants.IDS_SVG_ID_SYM_VENTLINELNG) == -1) && (ref_id.IndexOf(Constants.IDS_SVG_ID_SYM_VENTLINE) != -1)) ||
                                      (ref_id.IndexOf(Constants.IDS_SVG_ID_SYM_STANDBYPU) != -1) ||
                                      ((ref_id.IndexOf(Constants.IDS_SVG_ID_SYM_GASLINECNG) == -1) && (ref_id.IndexOf(Constants.IDS_SVG_ID_SYM_GASLINELNG) == -1) && (ref_id.IndexOf(Constants.IDS_SVG_ID_SYM_GASLINE) != -1)) ||
                                      (ref_id.IndexOf(Constants.IDS_SVG_ID_SYM_SOLARPANEL) != -1) ||
                                      (ref_id.IndexOf(Constants.IDS_SVG_ID_SYM_WIN_ROOF_ROOF) != -1) ||
                                      (ref_id.IndexOf(Constants.IDS_SVG_ID_SYM_TRUCKELECTROSWITCH) != -1) ||
                                      (ref_id.IndexOf(Constants.IDS_SVG_ID_SYM_ELECTROMOTOR) != -1) ||
                                      ((ref_id.IndexOf(Constants.IDS_SVG_ID_SYM_HVELECTROCABLE) == -1) && (ref_id.IndexOf(Constants.IDS_SVG_ID_SYM_LVELECTROCABLE) == -1) && (ref_id.IndexOf(Constants.IDS_SVG_ID_SYM_ELECTROCABLE) != -1)) ||
                                      (ref_id.IndexOf(Constants.IDS_SVG_ID_SYM_HVELECTROCABLE) != -1) ||
                                      (ref_id.IndexOf(Constants.IDS_SVG_ID_SYM_HVELECTROCOMPONENT) != -1) ||
                                      (ref_id.IndexOf(Constants.IDS_SVG_ID_SYM_HVEMERGENCYSWITCH) != -1) ||
                                      (ref_id.IndexOf(Constants.IDS_SVG_ID_SYM_HVELECTROSWITCH) != -1) ||
                                      (ref_id.IndexOf(Constants.IDS_SVG_ID_SYM_HVBATTERYPACK) != -1) ||
                                      (ref_id.IndexOf(Constants.IDS_SVG_ID_SYM_LVELECTROCABLE) != -1) ||
                                      (ref_id.IndexOf(Constants.IDS_SVG_ID_SYM_LVELECTROCOMPONENT) != -1) ||
                                      (ref_id.IndexOf(Constants.IDS_SVG_ID_SYM_LVEMERGENCYSWITCH) != -1) ||
                                      (ref_id.IndexOf(Constants.IDS_SVG_ID_SYM_LVELECTROSWITCH) != -1) ||
                                      (ref_id.IndexOf(Constants.IDS_SVG_ID_SYM_LVBATTERYPACK) != -1) ||
                                       (ref_id.IndexOf(Constants.IDS_SVG_ID_SYM_ADBLUETANK) != -1) ||
                                        (ref_id.IndexOf(Constants.IDS_SVG_ID_SYM_OILTANK) != -1) ||
                                      (ref_id.IndexOf(Constants.IDS_SVG_ID_SYM_CABLECUT) != -1) ||
                                      (ref_id.IndexOf(Constants.IDS_SVG_ID_SYM_INDUCTION) != -1) ||
                                      (ref_id.IndexOf(Constants.IDS_SVG_ID_SYM_SMARTKEY) != -1) ||
                                      (ref_id.IndexOf(Constants.IDS_SVG_ID_SYM_ISOPEDESTRIAN) != -1) ||
                                      (ref_id.IndexOf(Constants.IDS_SVG_ID_SYM_GLASSEXIT) != -1) ||
                                      (ref_id.IndexOf(Constants.IDS_SVG_ID_SYM_EMERGENCYVALVECNG) != -1) ||
                                      (ref_id.IndexOf(Constants.IDS_SVG_ID_SYM_EMERGENCYVALVEDME) != -1) ||
                                      (ref_id.IndexOf(Constants.IDS_SVG_ID_SYM_EMERGENCYVALVEH2) != -1) ||
                                      (ref_id.IndexOf(Constants.IDS_SVG_ID_SYM_EMERGENCYVALVELNG) != -1) ||
                                      (ref_id.IndexOf(Constants.IDS_SVG_ID_SYM_EMERGENCYVALVELPG) != -1) ||
                                      (ref_id.IndexOf(Constants.IDS_SVG_ID_SYM_GASLINECNG) != -1) ||
                                      (ref_id.IndexOf(Constants.IDS_SVG_ID_SYM_GASLINELNG) != -1) ||
                                      (ref_id.IndexOf(Constants.IDS_SVG_ID_SYM_GASTANKCNG) != -1) ||
                                      (ref_id.IndexOf(Constants.IDS_SVG_ID_SYM_GASTANKDME) != -1) ||
                                      (ref_id.IndexOf(Constants.IDS_SVG_ID_SYM_GASTANKH2) != -1) ||
                                      (ref_id.IndexOf(Constants.IDS_SVG_ID_SYM_GASTANKLNG) != -1) ||
                                      (ref_id.IndexOf(Constants.IDS_SVG_ID_SYM_GASTANKLPG) != -1) ||
                                      (ref_id.IndexOf(Constants.IDS_SVG_ID_SYM_MHBATTERY) != -1) ||
                                      (ref_id.IndexOf(Constants.IDS_SVG_ID_SYM_OVERPRESSURECNG) != -1) ||
                                      (ref_id.IndexOf(Constants.IDS_SVG_ID_SYM_OVERPRESSUREDME) != -1) ||
                                      (ref_id.IndexOf(Constants.IDS_SVG_ID_SYM_OVERPRESSUREH2) != -1) ||
                                      (ref_id.IndexOf(Constants.IDS_SVG_ID_SYM_OVERPRESSURELNG) != -1) ||
                                      (ref_id.IndexOf(Constants.IDS_SVG_ID_SYM_OVERPRESSURELPG) != -1) ||
                                      (ref_id.IndexOf(Constants.IDS_SVG_ID_SYM_PANTOGRAPH) != -1) ||
                                      (ref_id.IndexOf(Constants.IDS_SVG_ID_SYM_HYDROGENLINE) != -1) ||
                                      (ref_id.IndexOf(Constants.IDS_SVG_ID_SYM_VENTLINECNG) != -1) ||
                                      (ref_id.IndexOf(Constants.IDS_SVG_ID_SYM_VENTLINELNG) != -1) ||
                                      (ref_id.IndexOf(Constants.IDS_SVG_ID_SYM_NITROGEN) != -1) ||
                                      (ref_id.IndexOf(Constants.IDS_SVG_ID_SYM_JUMPSTART) != -1) ||
                                      (ref_id.IndexOf(Constants.IDS_SVG_ID_SYM_CHARGEPLUG) != -1) ||
                                      (ref_id.IndexOf(Constants.IDS_SVG_ID_SYM_MANUALFIRESUPPRESSION) != -1) ||
                                      (ref_id.IndexOf(Constants.IDS_SVG_ID_SYM_SWITCHABLE) == 0))
                                {
                                    // Numbered families: plain batteries and packs, truck
                                    // batteries, fuseboxes, fuel and plain gas tanks, plain
                                    // emergency valves, HV emergency switches, gas struts, plain
                                    // vent lines, truck electroswitches, plain electro cables and
                                    // plain gas lines.
                                    if (((ref_id.IndexOf(Constants.IDS_SVG_ID_SYM_MHBATTERY) == -1) && (ref_id.IndexOf(Constants.IDS_SVG_ID_SYM_HVBATTERYPACK) == -1) && (ref_id.IndexOf(Constants.IDS_SVG_ID_SYM_LVBATTERYPACK) == -1) && ((ref_id.IndexOf(Constants.IDS_SVG_ID_SYM_BATTERY) != -1) || (ref_id.IndexOf(Constants.IDS_SVG_ID_SYM_BATTERYPACK) != -1))) ||
                                        (ref_id.IndexOf(Constants.IDS_SVG_ID_SYM_TRUCKBAT) != -1) ||
                                        (ref_id.IndexOf(Constants.IDS_SVG_ID_SYM_FUSEBOX) != -1) ||
                                        (ref_id.IndexOf(Constants.IDS_SVG_ID_SYM_FUELTANK) != -1) ||
                                        ((ref_id.IndexOf(Constants.IDS_SVG_ID_SYM_GASTANKCNG) == -1) && (ref_id.IndexOf(Constants.IDS_SVG_ID_SYM_GASTANKDME) == -1) && (ref_id.IndexOf(Constants.IDS_SVG_ID_SYM_GASTANKH2) == -1) && (ref_id.IndexOf(Constants.IDS_SVG_ID_SYM_GASTANKLNG) == -1) && (ref_id.IndexOf(Constants.IDS_SVG_ID_SYM_GASTANKLPG) == -1) && (ref_id.IndexOf(Constants.IDS_SVG_ID_SYM_GASTANK) != -1)) ||
                                        ((ref_id.IndexOf(Constants.IDS_SVG_ID_SYM_EMERGENCYVALVECNG) == -1) && (ref_id.IndexOf(Constants.IDS_SVG_ID_SYM_EMERGENCYVALVEDME) == -1) && (ref_id.IndexOf(Constants.IDS_SVG_ID_SYM_EMERGENCYVALVEH2) == -1) && (ref_id.IndexOf(Constants.IDS_SVG_ID_SYM_EMERGENCYVALVELNG) == -1) && (ref_id.IndexOf(Constants.IDS_SVG_ID_SYM_EMERGENCYVALVELPG) == -1) && (ref_id.IndexOf(Constants.IDS_SVG_ID_SYM_EMERGENCYVALVE) != -1)) ||
                                        (ref_id.IndexOf(Constants.IDS_SVG_ID_SYM_HVEMERGENCYSWITCH) != -1) ||
                                        (ref_id.IndexOf(Constants.IDS_SVG_ID_SYM_GASSTRUTBUMPER) != -1) ||
                                        ((ref_id.IndexOf(Constants.IDS_SVG_ID_SYM_VENTLINECNG) == -1) && (ref_id.IndexOf(Constants.IDS_SVG_ID_SYM_VENTLINELNG) == -1) && (ref_id.IndexOf(Constants.IDS_SVG_ID_SYM_VENTLINE) != -1)) ||
                                        (ref_id.IndexOf(Constants.IDS_SVG_ID_SYM_TRUCKELECTROSWITCH) != -1) ||
                                        ((ref_id.IndexOf(Constants.IDS_SVG_ID_SYM_HVELECTROCABLE) == -1) && (ref_id.IndexOf(Constants.IDS_SVG_ID_SYM_LVELECTROCABLE) == -1) && (ref_id.IndexOf(Constants.IDS_SVG_ID_SYM_ELECTROCABLE) != -1)) ||
                                        ((ref_id.IndexOf(Constants.IDS_SVG_ID_SYM_GASLINECNG) == -1) && (ref_id.IndexOf(Constants.IDS_SVG_ID_SYM_GASLINELNG) == -1) && (ref_id.IndexOf(Constants.IDS_SVG_ID_SYM_GASLINE) != -1)))
                                    {
                                        // The flags are reset for every reference so that one
                                        // reference's scan cannot leak into the next.
                                        j = -1;
                                        found_battery = false;

                                        found_batterypack_1 = false;
                                        found_truckbattery = false;
                                        found_fusebox = false;
                                        found_fueltank = false;
                                        found_fueltank_2 = false;
                                        found_emergencyvalve = false;
                                        found_hvemergencyswitch1 = false;
                                        found_gasstrutbumper = false;
                                        found_ventline = false;
                                        found_electrocable = false;
                                        found_gasline = false;
                                        found_truckelectroswitch = false;

                                        // Each attribute component entry sets at most one flag,
                                        // because the first matching branch of this else-if chain
                                        // wins. An entry matching an earlier family is not tested
                                        // against later ones.
                                        while (++j < att_comp_list.Count)
                                        {
                                            // Only the MH variant is excluded in this battery
                                            // test.
                                            if (((att_comp_list[j].IndexOf(Constants.IDS_SVG_ID_SYM_MHBATTERY) == -1) && (att_comp_list[j].IndexOf(Constants.IDS_SVG_ID_SYM_BATTERY + "1") != -1)) == true)
                                            {
                                                found_battery = true;
                                            }
                                            else if (((att_comp_list[j].IndexOf(Constants.IDS_SVG_ID_SYM_HVBATTERYPACK) == -1) && (att_comp_list[j].IndexOf(Constants.IDS_SVG_ID_SYM_LVBATTERYPACK) == -1)) && (att_comp_list[j].IndexOf(Constants.IDS_SVG_ID_SYM_BATTERYPACK + "1") != -1))
                                            {
                                                found_batterypack_1 = true;
                                            }
                                            else if (att_comp_list[j].IndexOf(Constants.IDS_SVG_ID_SYM_TRUCKBAT + "1") != -1)
                                            {
                                                found_truckbattery = true;
                                            }
                                            else if (att_comp_list[j].IndexOf(Constants.IDS_SVG_ID_SYM_FUSEBOX + "1") != -1)
                                            {
                                                found_fusebox = true;
                                            }
                                            else if ((att_comp_list[j].IndexOf(Constants.IDS_SVG_ID_SYM_FUELTANK + "1") != -1) || (att_comp_list[j].IndexOf(Constants.IDS_SVG_ID_SYM_FUELTANK + "2") != -1))
                                            {
                                                found_fueltank = true;
                                            }
                                            else if (att_comp_list[j].IndexOf(Constants.IDS_SVG_ID_SYM_GASTANK + "1") != -1)
                                            {
                                                found_fueltank_2 = true;
                                            }
                                            else if (att_comp_list[j].IndexOf(Constants.IDS_SVG_ID_SYM_EMERGENCYVALVE + "1") != -1)
                                            {
                                                found_emergencyvalve = true;
                                            }
                                            else if (att_comp_list[j].IndexOf(Constants.IDS_SVG_ID_SYM_HVEMERGENCYSWITCH + "1") != -1)
                                            {
                                                found_hvemergencyswitch1 = true;
                                            }
                                            else if (att_comp_list[j].IndexOf(Constants.IDS_SVG_ID_SYM_GASSTRUTBUMPER + "1") != -1)
                                            {
                                                found_gasstrutbumper = true;
                                            }
                                            else if (att_comp_list[j].IndexOf(Constants.IDS_SVG_ID_SYM_VENTLINE + "1") != -1)
                                            {
                                                found_ventline = true;
                                            }
                                            else if (((att_comp_list[j].IndexOf(Constants.IDS_SVG_ID_SYM_HVELECTROCABLE) == -1) && (att_comp_list[j].IndexOf(Constants.IDS_SVG_ID_SYM_LVELECTROCABLE) == -1)) && (att_comp_list[j].IndexOf(Constants.IDS_SVG_ID_SYM_ELECTROCABLE + "1") != -1))
                                            {
                                                found_electrocable = true;
                                            }
                                            else if (att_comp_list[j].IndexOf(Constants.IDS_SVG_ID_SYM_GASLINE + "1") != -1)
                                            {
                                                found_gasline = true;
                                            }
                                            else if (att_comp_list[j].IndexOf(Constants.IDS_SVG_ID_SYM_TRUCKELECTROSWITCH + "1") != -1)
                                            {
                                               found_truckelectroswitch = true;
                                            }
                                        }

                                        // A plain battery reference is hidden when battery 1 is
                                        // present in the attribute component list. It can still be
                                        // shown by the comp_list match below.
                                        if (((ref_id.IndexOf(Constants.IDS_SVG_ID_SYM_MHBATTERY) == -1) && (ref_id.IndexOf(Constants.IDS_SVG_ID_SYM_HVBATTERYPACK) == -1) && (ref_id.IndexOf(Constants.IDS_SVG_ID_SYM_LVBATTERYPACK) == -1) && (ref_id.IndexOf(Constants.IDS_SVG_ID_SYM_BATTERYPACK) == -1) && ((ref_id.IndexOf(Constants.IDS_SVG_ID_SYM_BATTERY) != -1))) && (found_battery == true))
                                        {
                                            ref_object.Get_Style().Set_Display(SVGDisplay.DISP_NONE);
                                        }
                                        else if ((((ref_id.IndexOf(Constants.IDS_SVG_ID_SYM_HVBATTERYPACK) == -1) && (ref_id.IndexOf(Constants.IDS_SVG_ID_SYM_LVBATTERYPACK) == -1)) && (ref_id.IndexOf(Constants.IDS_SVG_ID_SYM_BATTERYPACK) != -1)) && (found_batterypack_1 == true))
                                        {
                                            ref_object.Get_Style().Set_Display(SVGDisplay.DISP_NONE);
                                        }
                                        else if ((ref_id.IndexOf(Constants.IDS_SVG_ID_SYM_TRUCKBAT) != -1) && (found_truckbattery == true))
                                        {
                                            ref_object.Get_Style().Set_Display(SVGDisplay.DISP_NONE);
                                        }
                                        else if (ref_id.IndexOf(Constants.IDS_SVG_ID_SYM_FUSEBOX) != -1)
                                        {
                                            if (ref_id.IndexOf("-R-") != -1)
                                            {
                                                ref_object.Get_Style().Set_Display(SVGDisplay.DISP_NONE);
                                            }
                                            else
                                            {
                                                found = false;

                                                j = -1;
                                                while (++j < att_comp_list.Count && found == false)
                                                {
                                                    if (att_comp_list[j].IndexOf((Constants.IDS_SVG_ID_SYM_FUSEBOX + "-R-")) != -1)
                                                    {
                                                        found = true;
                                                    }
                                                }

                                                if (found_fusebox || found)
                                                {
                                                    ref_object.Get_Style().Set_Display(SVGDisplay.DISP_NONE);
                                                }
                                            }
                                        }
                                        else
                                        {
                                            // Fuel tank, gas tank and emergency valve references
                                            // reaching this branch are hidden together if any of
                                            // the three numbered markers was found.
                                            if (((ref_id.IndexOf(Constants.IDS_SVG_ID_SYM_FUELTANK) != -1) ||
                                                (ref_id.IndexOf(Constants.IDS_SVG_ID_SYM_GASTANK) != -1) ||
                                                (ref_id.IndexOf(Constants.IDS_SVG_ID_SYM_EMERGENCYVALVE) != -1)) &&
                                                (found_fueltank || found_fueltank_2 || found_emergencyvalve))
                                            {
                                                ref_object.Get_Style().Set_Display(SVGDisplay.DISP_NONE);
                                            }
                                            else if ((ref_id.IndexOf(Constants.IDS_SVG_ID_SYM_HVEMERGENCYSWITCH) != -1) && (found_hvemergencyswitch1 == true))
                                            {
                                                ref_object.Get_Style().Set_Display(SVGDisplay.DISP_NONE);
                                            }
                                            else if ((ref_id.IndexOf(Constants.IDS_SVG_ID_SYM_GASSTRUTBUMPER) != -1) && (found_gasstrutbumper == true))
                                            {
                                                ref_object.Get_Style().Set_Display(SVGDisplay.DISP_NONE);
                                            }
                                            else if ((ref_id.IndexOf(Constants.IDS_SVG_ID_SYM_VENTLINE) != -1) && (found_ventline == true))
                                            {
                                                ref_object.Get_Style().Set_Display(SVGDisplay.DISP_NONE);
                                            }
                                            else if ((ref_id.IndexOf(Constants.IDS_SVG_ID_SYM_ELECTROCABLE) != -1) && (found_electrocable == true))
                                            {
                                                ref_object.Get_Style().Set_Display(SVGDisplay.DISP_NONE);
                                            }
                                            else if ((ref_id.IndexOf(Constants.IDS_SVG_ID_SYM_GASLINE) != -1) && (found_gasline == true))
                                            {
                                                ref_object.Get_Style().Set_Display(SVGDisplay.DISP_NONE);
                                            }
                                            else if (ref_id.IndexOf(Constants.IDS_SVG_ID_SYM_TRUCKELECTROSWITCH) != -1)
                                            {
                                                j = -1;
                                                found = false;

                                                while (++j < att_comp_list.Count && found == false)
                                                {
                                                    if (att_comp_list[j].IndexOf((Constants.IDS_SVG_ID_SYM_TRUCKELECTROSWITCH + "-R-")) != -1)
                                                    {
                                                        found = true;
                                                    }
                                                }

                                                if (found_truckelectroswitch && !found)
                                                {
                                                    ref_object.Get_Style().Set_Display(SVGDisplay.DISP_NONE);
                                                }
                                                else
                                                {
                                                    if (found_truckelectroswitch)
                                                    {
                                                        ref_object.Get_Style().Set_Display(SVGDisplay.DISP_NONE);
                                                    }
                                                    else if (ref_id.IndexOf("-R-") != -1 && !rhd_region)
                                                    {
                                                        ref_object.Get_Style().Set_Display(SVGDisplay.DISP_NONE);
                                                    }
                                                    else if (ref_id.IndexOf("-R-") == -1 && found && rhd_region)
                                                    {
                                                        ref_object.Get_Style().Set_Display(SVGDisplay.DISP_NONE);
                                                    }
                                                }
                                            }
                                            else
                                            {
                                                ref_object.Get_Style().Set_Display(SVGDisplay.INLINE);
                                            }
                                        }
                                    }
                                    else
                                    {
                                        ref_object.Get_Style().Set_Display(SVGDisplay.DISP_NONE);
                                    }
                                }
                                else if ((ref_id.IndexOf(Constants.IDS_SVG_ID_SYM_SRS) != -1) ||
                                   (ref_id.IndexOf(Constants.IDS_SVG_ID_SYM_IGNITIONKEY) != -1) ||
                                   (ref_id.IndexOf(Constants.IDS_SVG_ID_SYM_STEERINGCOLUMN) != -1) ||
                                   (ref_id.IndexOf(Constants.IDS_SVG_ID_SYM_TRUCKSTEERINGCOLUMN) != -1) ||
                                   (ref_id.IndexOf(Constants.IDS_SVG_ID_SYM_TRUCKIGNITIONKEY) != -1) ||
                                   ((ref_id.IndexOf(Constants.IDS_SVG_ID_SYM_MAGNESIUM) != -1) && (ref_id.IndexOf("BODY") != -1)) ||
                                   (ref_id.IndexOf(Constants.IDS_SVG_ID_SYM_UNLOCKHOOD) != -1) ||
                                   (ref_id.IndexOf(Constants.IDS_SVG_ID_SYM_UNLOCKTRUNK) != -1) ||
                                   (ref_id.IndexOf(Constants.IDS_SVG_ID_SYM_UNLOCKGRILL) != -1))
                                {
                                    if (rhd_region)
                                    {
                                        found = false;
                                        if (ref_id.IndexOf(Constants.IDS_SVG_ID_SYM_SRS) != -1)
                                        {
                                            j = -1;
                                            found = false;

                                            while (++j < att_comp_list.Count && found == false)
                                            {
                                                if (att_comp_list[j].IndexOf((Constants.IDS_SVG_ID_SYM_SRS + "-R-")) != -1)
                                                {
                                                    found = true;
                                                }
                                            }
                                        }
                                        else if (ref_id.IndexOf(Constants.IDS_SVG_ID_SYM_IGNITIONKEY) != -1)
                                        {
                                            j = -1;
                                            found = false;

                                            while (++j < att_comp_list.Count && found == false)
                                            {
                                                if (att_comp_list[j].IndexOf((Constants.IDS_SVG_ID_SYM_IGNITIONKEY + "-R-")) != -1)
                                                {
                                                    found = true;
                                                }
                                            }
                                        }
                                        else if (ref_id.IndexOf(Constants.IDS_SVG_ID_SYM_TRUCKIGNITIONKEY) != -1)
                                        {
                                            j = -1;
                                            found = false;

                                            while (++j < att_comp_list.Count && found == false)
                                            {
                                                if (att_comp_list[j].IndexOf((Constants.IDS_SVG_ID_SYM_TRUCKIGNITIONKEY + "-R-")) != -1)
                                                {
                                                    found = true;
                                                }
                                            }
                                        }
                                        else if ((ref_id.IndexOf(Constants.IDS_SVG_ID_SYM_MAGNESIUM) != -1) && (ref_id.IndexOf("BODY") != -1))
                                        {
                                            j = -1;
                                            found = false;

                                            while (++j < att_comp_list.Count && found == false)
                                            {
                                                if ((att_comp_list[j].IndexOf((Constants.IDS_SVG_ID_SYM_MAGNESIUM + "-R-")) != -1) && (ref_id.IndexOf("BODY") != -1))
                                                {
                                                    found = true;
                                                }
                                            }
                                        }
                                        else if (ref_id.IndexOf(Constants.IDS_SVG_ID_SYM_UNLOCKHOOD) != -1)
                                        {
                                            j = -1;
                                            found = false;

                                            while (++j < att_comp_list.Count && found == false)
                                            {
                                                if (att_comp_list[j].IndexOf((Constants.IDS_SVG_ID_SYM_UNLOCKHOOD + "-R-")) != -1)
                                                {
                                                    found = true;
                                                }
                                            }
                                        }
                                        else if (ref_id.IndexOf(Constants.IDS_SVG_ID_SYM_UNLOCKTRUNK) != -1)
                                        {
                                            j = -1;
                                            found = false;

                                            while (++j < att_comp_list.Count && found == false)
                                            {
                                                if (att_comp_list[j].IndexOf((Constants.IDS_SVG_ID_SYM_UNLOCKTRUNK + "-R-")) != -1)
                                                {
                                                    found = true;
                                                }
                                            }
                                        }
                                        else if (ref_id.IndexOf(Constants.IDS_SVG_ID_SYM_UNLOCKGRILL) != -1)
                                        {
                                            j = -1;
                                            found = false;

                                            while (++j < att_comp_list.Count && found == false)
                                            {
                                                if (att_comp_list[j].IndexOf((Constants.IDS_SVG_ID_SYM_UNLOCKGRILL + "-R-")) != -1)
                                                {
                                                    found = true;
                                                }
                                            }
                                        }
                                        else if (ref_id.IndexOf(Constants.IDS_SVG_ID_SYM_STEERINGCOLUMN) != -1
                                            || ref_id.IndexOf(Constants.IDS_SVG_ID_SYM_TRUCKSTEERINGCOLUMN) != -1)
                                        {
                                            // In RHD the steering column rule needs no list scan:
                                            // found marks the non -R- reference, which is then
                                            // hidden.
                                            if (ref_id.IndexOf("-R-") != -1)
                                            {
                                                found = false;
                                            }
                                            else
                                            {
                                                found = true;
                                            }
                                        }

                                        if (found)
                                        {
                                            ref_object.Get_Style().Set_Display(SVGDisplay.DISP_NONE);
                                        }
                                        else
                                        {
                                            ref_object.Get_Style().Set_Display(SVGDisplay.INLINE);
                                        }
                                    }
                                    else
                                    {
                                        if (ref_id.IndexOf("-R-") != -1)
                                        {
                                            ref_object.Get_Style().Set_Display(SVGDisplay.DISP_NONE);
                                        }
                                        else
                                        {
                                            ref_object.Get_Style().Set_Display(SVGDisplay.INLINE);
                                        }
                                    }
                                }
                                else
                                {
                                    ref_object.Get_Style().Set_Display(SVGDisplay.INLINE);
                                }
                            }
                        }
                    }

                    if (return_value == Constants.NO_ERROR)
                    {
                        // The window title is first updated with a blank option. A comp_list match
                        // below updates it again with the entry's own option character.
                        return_value = m_graphics.Update_Ref_Attribute_Window_Title_With_Option_Type(ref_object, ' ');
                        j = -1;
                        found = false;
                        // An MH battery reference matches only an entry whose text itself contains
                        // the MH battery constant, so a plain battery entry cannot switch it on.
                        bool is_mhbattery = ref_id.IndexOf(Constants.IDS_SVG_ID_SYM_MHBATTERY) >= 0;
                        // Stops at the first comp_list entry whose text, after its first four
                        // characters, is contained in the ref id. The test is containment, not
                        // equality.
                        while (++j < num_comp_list && found == false && return_value == Constants.NO_ERROR)
                        {
                            // Each entry needs at least four characters: Substring(4) here and the
                            // option character at index 1 below both read from it.
                            string component_id = comp_list[j].Substring(4);

                            if (ref_id.IndexOf(component_id) >= 0)
                            {
                                /* Compare the full id for the MH battery */
                                if (!is_mhbattery || component_id.IndexOf(Constants.IDS_SVG_ID_SYM_MHBATTERY) >= 0)
                                {
                                    found = true;
                                    ref_object.Get_Style().Set_Display(SVGDisplay.INLINE);
                                    return_value = m_graphics.Update_Ref_Attribute_Window_Title_With_Option_Type(ref_object, comp_list[j][1]);
                                    // In EC mode while printing, an entry with option 'O' on a
                                    // reference whose own id lacks DANGERZ gets a hatch pattern
                                    // fill chosen from this group's class. AIRBAG, ELECTRO,
                                    // BELTPRET and MISC are tested in that order; a class with
                                    // none of them keeps its fill.
                                    if (return_value == Constants.NO_ERROR && qualara_mode == QUALARAMode.QUALARA_EC && m_graphics.Get_Print_Mode() &&
                                        comp_list[j][1] == 'O' && ref_object.Get_Id().IndexOf("DANGERZ") == -1)
                                    {
                                        if (Get_Class().IndexOf("AIRBAG") != -1)
                                        {
                                            ref_object.Get_Style().Set_Fill_URI_Ref("hatchAIRBAG");
                                        }
                                        else if (Get_Class().IndexOf("ELECTRO") != -1)
                                        {
                                            ref_object.Get_Style().Set_Fill_URI_Ref("hatchELECTRO");
                                        }
                                        else if (Get_Class().IndexOf("BELTPRET") != -1)
                                        {
                                            ref_object.Get_Style().Set_Fill_URI_Ref("hatchBELTPRET");
                                        }
                                        else if (Get_Class().IndexOf("MISC") != -1)
                                        {
                                            ref_object.Get_Style().Set_Fill_URI_Ref("hatchMISC");
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            if (return_value != Constants.NO_ERROR)
                return return_value;

            // Child groups are updated after all of this group's references; the first error ends
            // the walk.
            foreach (var item in m_group_map.Values)
            {
                return_value = item.Update_References_Display(comp_list, show_all);
                if (return_value != Constants.NO_ERROR)
                    return return_value;
            }

            return Constants.NO_ERROR;
        }

        /// <summary>
        /// Collects the attribute-window ids opened by clicking visible plain references. For each
        /// REFERENCE displayed INLINE whose ON_CLICK event is SHOW_ATTRIBUTES, it takes the text
        /// from grp-AW- up to the first quote-comma-space in the event parameters. Ids go to
        /// dangerz_array when this group's id contains grp-DANGERZ and to ref_array otherwise;
        /// neither list is cleared.
        /// </summary>
        internal int Get_Enabled_AW_References(List<string> ref_array, List<string> dangerz_array)
        {
            if (m_ref_array.Count > 0)
            {
                for (int i = -1; ++i < m_ref_array.Count;)
                {
                    var ref_object = m_ref_array[i];
                    // IMAGE_REF entries and references not displayed INLINE are skipped.
                    if (ref_object.Get_Type() == SVGShape.REFERENCE)
                    {
                        if (ref_object.Get_Style().Get_Display() == SVGDisplay.INLINE)
                        {
                            // An error from Check_Event ends the whole collection with that code;
                            // ids added so far stay in the lists.
                            int error = ref_object.Check_Event(SVGEvent.ON_CLICK, out var event_exists, out var all_events, out var the_event);
                            if (error != Constants.NO_ERROR)
                                return error;
                            if (event_exists)
                            {
                                if (the_event != null && the_event.m_func == SVGEventFunc.SHOW_ATTRIBUTES)
                                {
                                    // Example: the parameters 'grp-AW-sym-X', 1 give start 1 and
                                    // end 13, so Substring(1, 12) yields grp-AW-sym-X. Both
                                    // markers must exist with end after start, otherwise nothing
                                    // is added.
                                    int start = the_event.m_parameters.IndexOf("grp-AW-");
                                    int end = the_event.m_parameters.IndexOf("', ");
                                    if (start != -1 && end != -1 && end > start)
                                    {
                                        if (Get_Id().IndexOf("grp-DANGERZ") != -1)
                                        {
                                            dangerz_array.Add(the_event.m_parameters.Substring(start, (end - start)));
                                        }
                                        else
                                        {
                                            ref_array.Add(the_event.m_parameters.Substring(start, (end - start)));
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }

            // Direct children with the five excluded ids are skipped along with their subtrees.
            // For every other child, this method is called on each of that child's children, not
            // on the child itself. The child's own references are therefore not collected by this
            // call; each grandchild handles its own references and continues two levels further
            // down.
            foreach (var item in m_group_map)
            {
                string group_id = item.Key;
                var child_group = item.Value;
                // A null child and a null grandchild each end the walk with their own code.
                if (child_group == null)
                {
                    return CSVGGroup.Errors.CSVGG_GEAWR_OBJECT_NULL;
                }
                if (group_id == Constants.IDS_SVG_ID_GRP_0 ||
                    group_id == Constants.IDS_SVG_ID_GRP_ATT_BORDER ||
                    group_id == Constants.IDS_SVG_ID_GRP_ATT ||
                    group_id == Constants.IDS_SVG_ID_GRP_PICT ||
                    group_id == Constants.IDS_SVG_ID_GRP_LEGEND)
                {
                    continue;
                }
                foreach (var item1 in child_group.m_group_map)
                {
                    var child = item1.Value;
                    if (child == null)
                    {
                        return CSVGGroup.Errors.CSVGG_GEAWR_CHILD_OBJECT_NULL;
                    }
                    int retval = child.Get_Enabled_AW_References(ref_array, dangerz_array);
                    if (retval != Constants.NO_ERROR)
                        return retval;
                }
            }
            return Constants.NO_ERROR;
        }

        #endregion

        #region SVG Methods

        /// <summary>
        /// Resets to an empty group: base defaults first, then the order list, then shapes, child
        /// groups, definition defaults and references. Clearing the order and the map together
        /// keeps them consistent for output.
        /// </summary>
        internal override int Init_Default_Values()
        {
            int retval = base.Init_Default_Values();
            if (retval != Constants.NO_ERROR)
                return retval;

            /* Initialise the order */
            m_group_order.Clear();

            retval = Init_SVG_Graphics();

            return retval;
        }

        /// <summary>
        /// After the base shape fields it reads: a reserved int when schema_version is 9 or more;
        /// the shape count and each shape as type code plus data; the definition; the reference
        /// count and each reference as type code plus data; the group order ids; and the child
        /// groups as key plus nested group. It must stay the exact mirror of
        /// Write_MultiPlatform_File. Any failure returns at once, leaving the stream mid-record and
        /// the group partly filled.
        /// </summary>
        internal override int Read_MultiPlatform_File(BinaryReader infile, int schema_version, bool translate)
        {
            if (infile == null)
                return CSVGGroup.Errors.CSVGGRMPF_OBJECT_NULL_0;

            int retval = base.Read_MultiPlatform_File(infile, schema_version, translate);
            if (retval != Constants.NO_ERROR)
                return retval;

            // The value is read and discarded only so that the following fields line up.
            if (schema_version >= 9)
                infile.ReadInt32(); /* Reserved*/

            int shape_array_count = infile.ReadInt32();
            // Existing shapes are cleared only after the count has been read.
            retval = Init_Shape_Array();
            if (retval != Constants.NO_ERROR)
                return retval;

            for (int i = 0; i < shape_array_count; i++)
            {

                // The type code written by the writer. Only the eleven shape types below can be
                // read back; any other code stops the read with CSVGGRMPF_UNKNOWN_SHAPE.
                SVGShape shape_type = (SVGShape)infile.ReadInt32();

                CSVGShape shape;
                switch (shape_type)
                {
                    case SVGShape.POINT:
                        shape = new CSVGPoint(m_graphics);
                        break;
                    case SVGShape.LINE:
                        shape = new CSVGLine(m_graphics);
                        break;
                    case SVGShape.RECT:
                        shape = new CSVGRect(m_graphics);
                        break;
                    case SVGShape.CIRCLE:
                        shape = new CSVGCircle(m_graphics);
                        break;
                    case SVGShape.ELLIPSE:
                        shape = new CSVGEllipse(m_graphics);
                        break;
                    case SVGShape.POLYLINE:
                        shape = new CSVGPolyLine(m_graphics);
                        break;
                    case SVGShape.POLYGON:
                        shape = new CSVGPolygon(m_graphics);
                        break;
                    case SVGShape.PATH:
                        shape = new CSVGPath(m_graphics);
                        break;
                    case SVGShape.PATH_ELEMENT:
                        shape = new CSVGPath_Element(m_graphics);
                        break;
                    case SVGShape.TEXT:
                        shape = new CSVGText(m_graphics);
                        break;
                    case SVGShape.ATT_TEXT:
                        shape = new CSVGAttText(m_graphics);
                        break;
                    default:
                        return CSVGGroup.Errors.CSVGGRMPF_UNKNOWN_SHAPE;
                }

                // The shape is added before its data is read, so a failing read leaves it in the
                // array.
                m_shape_array.Add(shape);

                retval = shape.Read_MultiPlatform_File(infile, schema_version, translate);
                if (retval != Constants.NO_ERROR)
                    return retval;
            }

            // The definition is read into the existing object rather than a new one.
            retval = m_definition.Read_MultiPlatform_File(infile, schema_version, translate);
            if (retval != Constants.NO_ERROR)
                return retval;

            int ref_array_count = infile.ReadInt32();
            retval = Init_Ref_Array();
            if (retval != Constants.NO_ERROR)
                return retval;

            for (int i = 0; i < ref_array_count; i++)
            {
                // Only REFERENCE and IMAGE_REF can appear. m_ref_array[i] below relies on the
                // array having been cleared, so that index i is the entry just added.
                SVGShape ref_type = (SVGShape)infile.ReadInt32();
                switch (ref_type)
                {
                    case SVGShape.REFERENCE:
                        m_ref_array.Add(new CSVGReference(m_graphics));
                        break;
                    case SVGShape.IMAGE_REF:
                        m_ref_array.Add(new CSVGImage(m_graphics));
                        break;
                    default:
                        return CSVGGroup.Errors.CSVGGRMPF_UNKOWN_TYPE;
                }

                retval = m_ref_array[i].Read_MultiPlatform_File(infile, schema_version, translate);
                if (retval != Constants.NO_ERROR)
                    return retval;
            }

            int group_order_count = infile.ReadInt32();
            m_group_order.Clear();
            for (int i = 0; i < group_order_count; i++)
            {
                string group_order_item = infile.ReadQualaraString();
                // A null string read for an order id is stored as empty.
                m_group_order.Add(group_order_item ?? string.Empty);
            }

            int group_map_count = infile.ReadInt32();
            m_group_map.Clear();

            for (int i = 0; i < group_map_count; i++)
            {
                string group_map_key = infile.ReadQualaraString();
                // Each child is read as a CSVGGroup through the one-argument constructor; its
                // stored base fields, including type and id, are read by the nested call.
                CSVGGroup group_map_value = new CSVGGroup(m_graphics);

                retval = group_map_value.Read_MultiPlatform_File(infile, schema_version, translate);
                if (retval != Constants.NO_ERROR)
                    return retval;

                // Dictionary.Add throws ArgumentException if the stream holds the same key twice.
                m_group_map.Add(group_map_key, group_map_value);
            }

            return Constants.NO_ERROR;
        }

        /// <summary>
        /// Writes the same fields in the same order that Read_MultiPlatform_File expects. Each
        /// shape and reference is preceded by its type code so the reader can pick the class. Child
        /// groups are written in ordinal key order and the order list separately, so reading
        /// restores both.
        /// </summary>
        internal override void Write_MultiPlatform_File(BinaryWriter outfile, int schema_version)
        {
            base.Write_MultiPlatform_File(outfile, schema_version);

            // 0 is written as the reserved value, which the reader skips.
            if (schema_version >= 9)
                outfile.Write(0); /* Reserved */

            outfile.Write(m_shape_array.Count);
            foreach (var item in m_shape_array)
            {
                outfile.Write((int)item.Get_Type());
                item.Write_MultiPlatform_File(outfile, schema_version);
            }

            m_definition.Write_MultiPlatform_File(outfile, schema_version);

            outfile.Write(m_ref_array.Count);
            foreach (var item in m_ref_array)
            {
                outfile.Write((int)item.Get_Type());
                item.Write_MultiPlatform_File(outfile, schema_version);
            }

            outfile.Write(m_group_order.Count);
            foreach (var item in m_group_order)
            {
                outfile.WriteQualaraString(item);
            }

            outfile.Write(m_group_map.Count);
            foreach (var item in m_group_map)
            {
                string key = item.Key;
                CSVGGroup value = item.Value;

                outfile.WriteQualaraString(key);
                value.Write_MultiPlatform_File(outfile, schema_version);
            }
        }

        /// <summary>
        /// Adds nothing beyond the base class attributes.
        /// </summary>
        internal override int Format_SVG_Attributes
            (
            ref string format_str,
            bool omit_name = false,
            bool omit_id = false,
            bool omit_class = false,
            CSVGStyle parent_style = null
            )
        {
            return base.Format_SVG_Attributes(ref format_str, omit_name, omit_id, omit_class, parent_style);
        }

        /// <summary>
        /// Writes this group as SVG unless one of the early checks drops it; a dropped group writes
        /// nothing and returns NO_ERROR. Otherwise it may shift the translation, writes the opening
        /// element through the base class, and sets the translation back. It then writes its shapes
        /// with temporary fills on some button symbols, adds header, menus and footer for the main
        /// group of a complete SVG, and ends with the children, definition, references and closing
        /// tag.
        /// </summary>
        internal override int Generate_SVG_Source
            (
            StringBuilder buf,
            bool omit_name = false,
            bool omit_id = false,
            bool omit_class = false,
            CSVGStyle parent_style = null
            )
        {
            CSVGShape shape;
            int return_value;

            string group_id = Constants.IDS_SVG_ID_GRP_ATT;
            string group_border = Constants.IDS_SVG_ID_GRP_ATT_BORDER;
            string group_pict = Constants.IDS_SVG_ID_GRP_PICT;
            string group_lgnd = Constants.IDS_SVG_ID_GRP_LEGEND;
            string group_0 = Constants.IDS_SVG_ID_GRP_0;
            string grp_rsa = Constants.IDS_SVG_ID_GRP_RSA;
            string grp_rsa_r = Constants.IDS_SVG_ID_GRP_RSA_R;
            string grp_rsa_electro = Constants.IDS_SVG_ID_GRP_RSA_ELECTRO;
            string grp_airbag = Constants.IDS_SVG_ID_GRP_AIRBAG;
            string grp_reinf = Constants.IDS_SVG_ID_GRP_REINF;
            string grp_beltpret = Constants.IDS_SVG_ID_GRP_BELTPRET;
            string grp_win = Constants.IDS_SVG_ID_GRP_WIN;

            // These values are restored right after the opening element is written, so the shifts
            // below only reach that element's own attributes.
            TRANSLATE temp_trans = m_transform.Get_Translation();
            QUALARAMode qualara_mode;
            bool print_mode;
            bool edit_mode;
            bool rhd = false;

            print_mode = m_graphics.Get_Print_Mode();
            edit_mode = m_graphics.Get_Edit_Mode();
            // RHD flag from the graphics object; Update_References_Display sets it for RHD
            // regions.
            if (edit_mode == true)
            {
                rhd = m_graphics.Get_RHD();
            }
            else
            {
                rhd = m_graphics.Get_RHD();
            }

            // Outside edit mode with RHD off, groups whose id contains -R- are not written, except
            // ids containing .jpg.
            if (!edit_mode && !rhd && m_id.IndexOf("-R-") != -1)
            {
                if (m_id.IndexOf(".jpg") == -1)
                {
                    return Constants.NO_ERROR;
                }
            }

            qualara_mode = m_graphics.Get_QUALARA_Mode();
            // In LITE, ADV_LITE, EC and APP_LT modes, and whenever printing, group, definition and
            // symbol nodes whose id contains the intro view, deactivate, fire, water or recovery
            // search text are dropped. Because && binds tighter than ||, the fire test drops an id
            // only if it also lacks the HV fire opening constant.
            if (qualara_mode == QUALARAMode.QUALARA_LITE || qualara_mode == QUALARAMode.QUALARA_ADV_LITE || qualara_mode == QUALARAMode.QUALARA_EC || qualara_mode == QUALARAMode.QUALARA_APP_LT || m_graphics.Get_Print_Mode() == true)
            {
                if (m_type == SVGShape.SVG_GROUP ||
                    m_type == SVGShape.DEFINITION ||
                    m_type == SVGShape.SYMBOL)
                {
                    if (m_id.IndexOf(Constants.IDS_SVG_SEARCH_INTROVIEW) != -1 ||
                        m_id.IndexOf(Constants.IDS_SVG_SEARCH_DEACTIVATE) != -1 ||
                        m_id.IndexOf(Constants.IDS_SVG_SEARCH_FIRE) != -1 && m_id.IndexOf(Constants.IDS_SVG_ID_SYM_HVFIREOPENING) == -1 ||
                        m_id.IndexOf(Constants.IDS_SVG_SEARCH_WATER) != -1 ||
                        m_id.IndexOf(Constants.IDS_SVG_SEARCH_RECOVERY) != -1)
                    {
                        return Constants.NO_ERROR;
                    }
                }
            }

            qualara_mode = m_graphics.Get_QUALARA_Mode();
            if (qualara_mode == QUALARAMode.QUALARA_LITE ||
                qualara_mode == QUALARAMode.QUALARA_ADV_LITE ||
                qualara_mode == QUALARAMode.QUALARA_EC ||
                qualara_mode == QUALARAMode.QUALARA_APP_LT ||
                m_graphics.Get_Print_Mode() == true)
            {
                // Same modes: the attribute, attribute border and picture groups are dropped by
                // exact id.
                if (m_type == SVGShape.SVG_GROUP)
                {
                    /* Exclude the attributes windows, since area also in the defs */
                    if (m_id.Equals(group_id) ||
                        m_id.Equals(group_border) ||
                        m_id.Equals(group_pict))
                    {
                        return Constants.NO_ERROR;
                    }
                }
            }

            // When printing, a hidden RSA or RSA-R group is dropped unless the mode is one of the
            // RSA or TOTAL modes.
            if (m_graphics.Get_Print_Mode() == true)
            {
                if (m_type == SVGShape.SVG_GROUP)
                {
                    if (m_style.Get_Display() == SVGDisplay.DISP_NONE)
                    {
                        if (m_id.Equals(grp_rsa) || m_id.Equals(grp_rsa_r))
                        {
                            if (qualara_mode != QUALARAMode.QUALARA_RSA && qualara_mode != QUALARAMode.QUALARA_ADV_RSA && qualara_mode != QUALARAMode.QUALARA_SVG_APP_RSA && qualara_mode != QUALARAMode.QUALARA_TOTAL && qualara_mode != QUALARAMode.QUALARA_ADV_TOTAL && qualara_mode != QUALARAMode.QUALARA_SVG_APP_TOTAL)
                            {
                                return Constants.NO_ERROR;
                            }
                        }
                    }
                }
            }

            // BASIC modes drop the picture group.
            if (qualara_mode == QUALARAMode.QUALARA_BASIC || qualara_mode == QUALARAMode.QUALARA_ADV_BASIC || qualara_mode == QUALARAMode.QUALARA_SVG_APP_BASIC)
            {
                if (m_type == SVGShape.SVG_GROUP)
                {
                    if (m_id.Equals(group_pict))
                    {
                        return Constants.NO_ERROR;
                    }
                }
            }

            // BASIC modes also drop attribute-window button groups whose first event is
            // SHOW_PICTURE; only the first event is checked.
            if (qualara_mode == QUALARAMode.QUALARA_BASIC || qualara_mode == QUALARAMode.QUALARA_ADV_BASIC || qualara_mode == QUALARAMode.QUALARA_SVG_APP_BASIC)
            {
                if (m_type == SVGShape.SVG_GROUP)
                {
                    if (m_id.StartsWith(Constants.IDS_SVG_ID_GRP_ATT_WND_BTN))
                    {
                        var events = Get_SVG_Events().Get_Event_Array();
                        if (events.Count > 0)
                        {
                            var event_0 = events[0];
                            if (event_0.m_func == SVGEventFunc.SHOW_PICTURE)
                            {
                                // Exclude switch next/prev on/off buttons
                                return Constants.NO_ERROR;
                            }
                        }
                    }
                }
            }

            // RSA modes drop groups whose id starts with the grp_reinf, grp_beltpret or grp_win
            // prefixes.
            if (qualara_mode == QUALARAMode.QUALARA_RSA || qualara_mode == QUALARAMode.QUALARA_ADV_RSA || qualara_mode == QUALARAMode.QUALARA_SVG_APP_RSA)
            {
                if (m_type == SVGShape.SVG_GROUP)
                {
                    if (m_id.StartsWith(grp_reinf) || m_id.StartsWith(grp_beltpret) || m_id.StartsWith(grp_win))
                    {
                        return Constants.NO_ERROR;
                    }
                }
            }

            // AS modes drop grp_airbag and grp_reinf groups and the grp-AW-AIRBAG and grp-AW-REINF
            // windows; a grp-AW-DANGERZ window is dropped only if its id contains sym-AIRBAG.
            if (qualara_mode == QUALARAMode.QUALARA_AS || qualara_mode == QUALARAMode.QUALARA_ADV_AS || qualara_mode == QUALARAMode.QUALARA_SVG_APP_AS)
            {
                if (m_type == SVGShape.SVG_GROUP)
                {
                    if (m_id.StartsWith(grp_reinf) || m_id.StartsWith(grp_airbag)
                        || m_id.StartsWith("grp-AW-AIRBAG")
                        || (m_id.StartsWith("grp-AW-DANGERZ") && m_id.IndexOf("sym-AIRBAG") != -1)
                        || m_id.StartsWith("grp-AW-REINF"))
                    {
                        return Constants.NO_ERROR;
                    }
                }
            }

            // Printing or EC mode drops the legend and grp_0 groups and the legend, borders, title
            // bar and button symbols.
            if (print_mode == true || qualara_mode == QUALARAMode.QUALARA_EC)
            {
                if ((m_type == SVGShape.SVG_GROUP && (m_id.Equals(group_lgnd) || m_id.Equals(group_0))) ||
                    (m_type == SVGShape.SYMBOL && m_id.Equals("sym-LEGEND")) ||
                    (m_type == SVGShape.SYMBOL && m_id.Equals("sym-BORDERS")) ||
                    (m_type == SVGShape.SYMBOL && m_id.Equals("sym-TITLEBAR")) ||
                    (m_type == SVGShape.SYMBOL && m_id.IndexOf("sym-BUTTON") != -1))
                {
                    return Constants.NO_ERROR;
                }
            }

            // Ids ending in .jpg are exempt from the -RSA rule; any other id containing -RSA is
            // dropped outside the RSA and TOTAL modes.
            if (m_id.EndsWith(".jpg"))
            {
                // don't exclude refs showing pictures
            }
            else if ((m_id.IndexOf("-RSA") != -1) && (qualara_mode != QUALARAMode.QUALARA_RSA && qualara_mode != QUALARAMode.QUALARA_ADV_RSA && qualara_mode != QUALARAMode.QUALARA_SVG_APP_RSA && qualara_mode != QUALARAMode.QUALARA_TOTAL && qualara_mode != QUALARAMode.QUALARA_ADV_TOTAL && qualara_mode != QUALARAMode.QUALARA_SVG_APP_TOTAL))
            {
                return Constants.NO_ERROR;
            }

            // App modes drop the grp_0 group.
            if (qualara_mode == QUALARAMode.QUALARA_APP_LT || qualara_mode == QUALARAMode.QUALARA_SVG_APP || qualara_mode == QUALARAMode.QUALARA_SVG_APP_BASIC ||
                qualara_mode == QUALARAMode.QUALARA_SVG_APP_RSA || qualara_mode == QUALARAMode.QUALARA_SVG_APP_TOTAL)
            {
                if (m_type == SVGShape.SVG_GROUP)
                {
                    if (m_id.Equals(group_0))
                    {
                        return Constants.NO_ERROR;
                    }
                }
            }

            if (m_type == SVGShape.SYMBOL)
            {
                /* Don't export symbols which appear in library*/
                if (CSymbolLibrary.Contains_Symbol(m_id))
                {
                    return Constants.NO_ERROR;
                }
            }

            // A symbol with no shapes is not written.
            if (m_type == SVGShape.SYMBOL && m_shape_array.Count == 0)
            {
                return Constants.NO_ERROR;
            }

            // The attribute border group is forced to full fill opacity; the change stays on the
            // style after output.
            if (m_id.Equals(group_border))
            {
                m_style.Set_Fill_Opacity(1.0);
            }

            // In landscape screen output, the fourteen listed top-level groups are shifted right
            // by SVG_QUALARA_COMPONENT_MENU_BUTTON_WIDTH, added to their current translation.
            if (m_graphics.Get_Print_Mode() == false)
            {
                if (m_type == SVGShape.SVG_GROUP)
                {
                    if (m_graphics.Get_Orientation() == SVGOrientation.LANDSCAPE)
                    {
                        if (m_id == "grp-0"
                            || m_id == "grp-BODY"
                            || m_id == "grp-SEAT"
                            || m_id == "grp-ROOF"
                            || m_id == "grp-SIDE"
                            || m_id == "grp-ATTRIBUTEBORDER"
                            || m_id == "grp-ATTRIBUTE"
                            || m_id == "grp-DEACTIVATE"
                            || m_id == "grp-INTROVIEW"
                            || m_id == "grp-FIRE"
                            || m_id == "grp-WATER"
                            || m_id == "grp-PICTURE"
                            || m_id == "grp-LEGEND"
                            || m_id == "grp-RECOVERY")
                        {
                            m_transform.Set_Translation(m_transform.Get_Translation().m_x + Constants.SVG_QUALARA_COMPONENT_MENU_BUTTON_WIDTH,
                                                        m_transform.Get_Translation().m_y);
                        }
                    }
                }
            }

            // For HEB and ARA, attribute-window buttons 1 to 4 (not their frame or caption parts)
            // move by 235, 151, 67 and -17 from the saved translation, a step of 84 less per
            // button.
            if (m_graphics.Get_QUALARA_Locale() == QUALARALocale.LOC_HEB ||
                m_graphics.Get_QUALARA_Locale() == QUALARALocale.LOC_ARA)
            {
                if (m_id.StartsWith("grp-AW-btn1") && m_id.IndexOf("-frame-") == -1 && m_id.IndexOf("-cap-") == -1)
                {
                    m_transform.Set_Translation(temp_trans.m_x + 235, temp_trans.m_y);
                }
                else if (m_id.StartsWith("grp-AW-btn2") && m_id.IndexOf("-frame-") == -1 && m_id.IndexOf("-cap-") == -1)
                {
                    m_transform.Set_Translation(temp_trans.m_x + 151, temp_trans.m_y);
                }
                else if (m_id.StartsWith("grp-AW-btn3") && m_id.IndexOf("-frame-") == -1 && m_id.IndexOf("-cap-") == -1)
                {
                    m_transform.Set_Translation(temp_trans.m_x + 67, temp_trans.m_y);
                }
                else if (m_id.StartsWith("grp-AW-btn4") && m_id.IndexOf("-frame-") == -1 && m_id.IndexOf("-cap-") == -1)
                {
                    m_transform.Set_Translation(temp_trans.m_x + -17, temp_trans.m_y);
                }
                // In RSA and TOTAL modes the RSA, RSA-R and RSA electro groups are made visible
                // before output, in every locale; the change stays on the style.
                if (qualara_mode == QUALARAMode.QUALARA_RSA || qualara_mode == QUALARAMode.QUALARA_ADV_RSA || qualara_mode == QUALARAMode.QUALARA_SVG_APP_RSA || qualara_mode == QUALARAMode.QUALARA_TOTAL || qualara_mode == QUALARAMode.QUALARA_ADV_TOTAL || qualara_mode == QUALARAMode.QUALARA_SVG_APP_TOTAL)
                {
                    if ((m_type == SVGShape.SVG_GROUP) && ((m_id.Equals(grp_rsa)) || (m_id.Equals(grp_rsa_r)) || (m_id.Equals(grp_rsa_electro))))
                    {
                        m_style.Set_Display(SVGDisplay.INLINE);
                    }
                }
            }
            else
            {
                if (qualara_mode == QUALARAMode.QUALARA_RSA || qualara_mode == QUALARAMode.QUALARA_ADV_RSA || qualara_mode == QUALARAMode.QUALARA_SVG_APP_RSA || qualara_mode == QUALARAMode.QUALARA_TOTAL || qualara_mode == QUALARAMode.QUALARA_ADV_TOTAL || qualara_mode == QUALARAMode.QUALARA_SVG_APP_TOTAL)
                {
                    if ((m_type == SVGShape.SVG_GROUP) && ((m_id.Equals(grp_rsa)) || (m_id.Equals(grp_rsa_r)) || (m_id.Equals(grp_rsa_electro))))
                    {
                        m_style.Set_Display(SVGDisplay.INLINE);
                    }
                }
            }

            // The base class writes the opening element with the current, possibly shifted,
            // transform.
            return_value = base.Generate_SVG_Source(buf, omit_name, omit_id, omit_class, parent_style);
            if (return_value != Constants.NO_ERROR)
                return return_value;

            // Ends the opening tag; the matching group end is appended by
            // Generate_SVG_Source_Children.
            buf.Append(Constants.IDS_SVG_SELECTOR_END);

            // Undoes any shift made above, so later output and later calls see the stored
            // translation.
            m_transform.Set_Translation(temp_trans.m_x, temp_trans.m_y);

            for (int i = 0; i < m_shape_array.Count && return_value == Constants.NO_ERROR; i++)
            {
                shape = m_shape_array[i];
                // The current fill values are saved so that the button overrides below can be
                // undone once the shape is written.
                double round_opacity = shape.Get_Style().Get_Fill_Opacity();
                int round_color = shape.Get_Style().Get_Fill_Color();

                // In button symbols 1 to 4, the shape whose id contains sym-BUTTON and -path-1 is
                // drawn at half opacity in non-complete output, or fully opaque with
                // Get_Titlebar_DZ_Color() in complete output.
                if (m_type == SVGShape.SYMBOL)
                {
                    if (m_id.StartsWith("sym-BUTTON1") || m_id.StartsWith("sym-BUTTON2") || m_id.StartsWith("sym-BUTTON3") || m_id.StartsWith("sym-BUTTON4"))
                    {
                        if (shape.Get_Id().IndexOf("sym-BUTTON") != -1 && shape.Get_Id().IndexOf("-path-1") != -1)
                        {
                            if (!m_graphics.Is_Complete_SVG())
                            {
                                shape.Get_Style().Set_Fill_Opacity(0.5);
                            }
                            else
                            {
                                shape.Get_Style().Set_Fill_Opacity(1.0);
                                shape.Get_Style().Set_Fill_Color(m_graphics.Get_Titlebar_DZ_Color());
                            }
                        }
                    }
                }

                // Close, next and previous button symbols get the same treatment, but with the
                // fixed colour value shown in complete output.
                if (m_type == SVGShape.SYMBOL)
                {
                    if (m_id.StartsWith("sym-BUTTON-CLOSE") || m_id.StartsWith("sym-BUTTON-NEXT") || m_id.StartsWith("sym-BUTTON-PREV"))
                    {
                        if (shape.Get_Id().IndexOf("sym-BUTTON") != -1 && shape.Get_Id().IndexOf("-path-1") != -1)
                        {
                            if (!m_graphics.Is_Complete_SVG())
                            {
                                shape.Get_Style().Set_Fill_Opacity(0.5);
                            }
                            else
                            {
                                shape.Get_Style().Set_Fill_Opacity(1.0);
                                shape.Get_Style().Set_Fill_Color(67);
                            }
                        }
                    }
                }

                // Each shape is written with this group's style as parent style; a failure ends
                // the loop.
                return_value = shape.Generate_SVG_Source(buf, false, false, false, m_style);

                // Saved values are restored. The colour is written back only in complete output,
                // the one case that changed it.
                if (m_type == SVGShape.SYMBOL)
                {
                    if (m_id.StartsWith("sym-BUTTON1") || m_id.StartsWith("sym-BUTTON2") || m_id.StartsWith("sym-BUTTON3") || m_id.StartsWith("sym-BUTTON4"))
                    {
                        if (shape.Get_Id().IndexOf("sym-BUTTON") != -1 && shape.Get_Id().IndexOf("-path-1") != -1)
                        {
                            if (!m_graphics.Is_Complete_SVG())
                            {
                                shape.Get_Style().Set_Fill_Opacity(round_opacity);
                            }
                            else
                            {
                                shape.Get_Style().Set_Fill_Opacity(round_opacity);
                                shape.Get_Style().Set_Fill_Color(round_color);
                            }
                        }
                    }
                }

                if (m_type == SVGShape.SYMBOL)
                {
                    if (m_id.StartsWith("sym-BUTTON-CLOSE") || m_id.StartsWith("sym-BUTTON-NEXT") || m_id.StartsWith("sym-BUTTON-PREV"))
                    {
                        if (shape.Get_Id().IndexOf("sym-BUTTON") != -1 && shape.Get_Id().IndexOf("-path-1") != -1)
                        {
                            if (!m_graphics.Is_Complete_SVG())
                            {
                                shape.Get_Style().Set_Fill_Opacity(round_opacity);
                            }
                            else
                            {
                                shape.Get_Style().Set_Fill_Opacity(round_opacity);
                                shape.Get_Style().Set_Fill_Color(round_color);
                            }
                        }
                    }
                }
            }
            if (return_value != Constants.NO_ERROR)
                return return_value;

            // Only the main group of a complete SVG adds the header (if requested), the side menu,
            // the component menu and the footer (if requested), in that order, after its own
            // shapes and before its children.
            if (m_graphics.Is_Complete_SVG() == true)
            {
                if (m_type == SVGShape.MAIN_GROUP)
                {
                    if (m_graphics.Get_Include_QUALARA_Header())
                    {
                        return_value = Generate_SVG_QUALARAHeader_Group(buf);
                    }

                    if (return_value == Constants.NO_ERROR)
                    {
                        return_value = Generate_SVG_QUALARAMenu_Group(buf);
                    }

                    if (return_value == Constants.NO_ERROR)
                    {
                        return_value = Generate_SVG_QUALARA_Component_Menu_Group(buf);
                    }

                    if (return_value == Constants.NO_ERROR)
                    {
                        if (m_graphics.Get_Include_QUALARA_Footer())
                        {
                            return_value = Generate_SVG_QUALARAFooter_Group(buf);
                        }
                    }
                }
                if (return_value != Constants.NO_ERROR)
                    return return_value;
            }

            // Children, definition, references and the closing tag are written with this group's
            // style as parent.
            return Generate_SVG_Source_Children(buf, false, false, false, this.m_style);
        }

        /// <summary>
        /// Version of Generate_SVG_Source which only outputs the given group's sub-groups and contents,
        /// but not the content of the group itself.
        /// </summary>
        ///
        /// <param name="buf">The output buffer for SVG content</param>
        /// <param name="omit_name">
        /// Whether or not to include the name parameters in the SVG content
        /// </param>
        /// <returns>An Error/Success code</returns>

        internal virtual int Generate_SVG_Source_Children
            (
            StringBuilder buf,
            bool omit_name = false,
            bool omit_id = false,
            bool omit_class = false,
            CSVGStyle parent_style = null
            )
        {
            // The closing tag is written only when all three parts succeed; on failure the output
            // stops inside the group.
            if (null == buf)
                return CSVGGroup.Errors.CSVGGGSSVGS_OBJECT_NULL;

            // The order is fixed: child groups, then definitions, then references, so references
            // are painted after the child groups.
            int retval = Generate_SVG_Source_Group_Map(buf, omit_name, omit_id, omit_class, parent_style);
            if (retval != Constants.NO_ERROR)
                return retval;

            retval = Generate_SVG_Source_Definition(buf, omit_name, omit_id, omit_class, parent_style);
            if (retval != Constants.NO_ERROR)
                return retval;

            retval = Generate_SVG_Source_Ref_Array(buf, omit_name, omit_id, omit_class, parent_style);
            if (retval != Constants.NO_ERROR)
                return retval;

            buf.Append(Constants.IDS_SVG_GROUP_END);

            return Constants.NO_ERROR;
        }

        /// <summary>
        /// Replaces the list with the direct child keys that start with the attribute-window
        /// prefix, compared case-sensitively under the invariant culture, in ordinal key order.
        /// Deeper groups are not searched.
        /// </summary>
        internal int Find_Attribute_Windows(List<string> att_wnd_list)
        {
            att_wnd_list.Clear();
            att_wnd_list.AddRange(m_group_map.Keys.Where(x => x.StartsWith(Constants.IDS_SVG_ID_GRP_ATT_WND, System.StringComparison.InvariantCulture)));

            return Constants.NO_ERROR;
        }

        /// <summary>
        /// Gathers class names from child groups recursively, then the definition, references,
        /// shapes and this group, in that order, dropping null or blank names. Duplicates are kept.
        /// </summary>
        public override List<string> Get_All_Classes()
        {
            return Get_Group_Map().Values.SelectMany(x => x.Get_All_Classes())
                .Concat(m_definition.Get_All_Classes())
                .Concat(m_ref_array.SelectMany(r => r.Get_All_Classes()))
                .Concat(Get_Shape_Array().SelectMany(s => s.Get_All_Classes()))
                .Concat(new[] { Get_Class() })
                .Where(x => !string.IsNullOrWhiteSpace(x))
                .ToList();
        }
        #endregion

        #region Protected Methods

        /// <summary>
        /// Traverses all the tree to find all the refs
        /// </summary>
        /// <param name="group"></param>
        /// <param name="list"></param>
        internal void Get_All_References(CSVGGroup group, ref List<CSVGReference> list)
        {
            // group, not this, is the node examined; the mode comes from this object's graphics.
            string grp_rsa = Constants.IDS_SVG_ID_GRP_RSA;
            string grp_rsa_r = Constants.IDS_SVG_ID_GRP_RSA_R;
            string grp_rsa_electro = Constants.IDS_SVG_ID_GRP_RSA_ELECTRO;
            QUALARAMode qualara_mode = m_graphics.Get_QUALARA_Mode();
            string list_id = group.Get_Id();
            // RSA, RSA-R and RSA electro groups, with their whole subtrees, are skipped unless the
            // mode is one of the three RSA modes; the TOTAL modes skip them too.
            if (list_id == grp_rsa || list_id == grp_rsa_electro || list_id == grp_rsa_r)
            {
                if (qualara_mode != QUALARAMode.QUALARA_RSA && qualara_mode != QUALARAMode.QUALARA_ADV_RSA && qualara_mode != QUALARAMode.QUALARA_SVG_APP_RSA)
                {
                    return;
                }
            }
            foreach (var item in group.Get_SVG_Ref_Array())
            {
                // References are collected unless hidden, so the result reflects the display flags
                // at the time of the call.
                if (item.Get_Style().Get_Display() != SVGDisplay.DISP_NONE)
                {
                    list.Add(item);
                }
            }

            // Depth-first: a group's own references come before those of its children, and
            // children are visited in ordinal key order.
            foreach (var item in group.Get_Group_Map())
            {
                Get_All_References(item.Value, ref list);
            }
        }

        /// <summary>
        /// Takes the first reference in list order whose ref id starts with any of the given symbol
        /// prefixes. It returns the text between the first two single quotes of that reference's
        /// first ON_CLICK SHOW_ATTRIBUTES event having such a pair; only that one reference is
        /// examined. It returns null when no reference matches or the match has no usable event.
        /// Example: the parameters 'grp-AW-sym-X', 1 have quotes at 0 and 13, giving grp-AW-sym-X.
        /// </summary>
        internal static string Find_Attribute_Window(List<CSVGReference> all_references, List<string> symbols)
        {
            var reference = all_references.FirstOrDefault(x => symbols.Any(y => x.Get_Ref_Id().StartsWith(y)));
            if (reference != null)
            {
                foreach (var item in reference.Get_SVG_Events().Get_Event_Array())
                {
                    if (item.m_type == SVGEvent.ON_CLICK)
                    {
                        if (item.m_func == SVGEventFunc.SHOW_ATTRIBUTES)
                        {
                            int pos = item.m_parameters.IndexOf('\'');
                            if (pos != -1)
                            {
                                int pos1 = item.m_parameters.IndexOf('\'', pos + 1);
                                // pos1 - 2 > pos requires at least two characters between the
                                // quotes, so '' or 'a' yield nothing and the next event is tried.
                                if (pos1 != -1 && pos1 - 2 > pos)
                                {
                                    return item.m_parameters.Substring(pos + 1, pos1 - pos - 1);
                                }
                            }

                        }
                    }
                }
            }

            return null;
        }

        #endregion

        #region Private/Internal Methods

        /// <summary>
        /// Clears shapes, child groups and references and resets the definition. It does not touch
        /// m_group_order, which Init_Default_Values clears before calling this.
        /// </summary>
        internal int Init_SVG_Graphics()
        {
            int retval = Init_Shape_Array();
            if (retval != Constants.NO_ERROR)
                return retval;

            retval = Init_Group_Map();
            if (retval != Constants.NO_ERROR)
                return retval;

            retval = Init_Definition();
            if (retval != Constants.NO_ERROR)
                return retval;

            retval = Init_Ref_Array();
            if (retval != Constants.NO_ERROR)
                return retval;

            return Constants.NO_ERROR;
        }

        protected int Init_Shape_Array()
        {
            m_shape_array.Clear();

            return Constants.NO_ERROR;
        }

        protected int Init_Group_Map()
        {
            m_group_map.Clear();

            return Constants.NO_ERROR;
        }

        /// <summary>
        /// Delegates to the definition's own reset and returns its code.
        /// </summary>
        protected int Init_Definition()
        {
            return m_definition.Init_Default_Values();
        }

        protected int Init_Ref_Array()
        {
            m_ref_array.Clear();

            return Constants.NO_ERROR;
        }

        /// <summary>
        /// Writes child groups in m_group_order order, not key order. It fails with the group-order
        /// code if the counts differ, and with the not-found code when an order id is not a key. In
        /// both cases the output already written stays in buf.
        /// </summary>
        internal int Generate_SVG_Source_Group_Map
            (
            StringBuilder buf,
            bool omit_name = false,
            bool omit_id = false,
            bool omit_class = false,
            CSVGStyle parent_style = null
            )
        {
            if (m_group_map.Count != m_group_order.Count)
            {
                return CSVGGroup.Errors.CSVGGGSVGSG_GROUP_ORDER_ERROR;
            }

            foreach (String item in m_group_order)
            {
                CSVGGroup group;
                if (m_group_map.TryGetValue(item, out group))
                {
                    int retval = group.Generate_SVG_Source(buf, omit_name, omit_id, omit_class, parent_style);
                    if (retval != Constants.NO_ERROR)
                        return retval;
                }
                else
                {
                    return CSVGGroup.Errors.CSVGGGSVGSG_OBJECT_NOT_FOUND;
                }
            }

            return Constants.NO_ERROR;
        }

        internal int Generate_SVG_Source_Definition
            (
            StringBuilder buf,
            bool omit_name = false,
            bool omit_id = false,
            bool omit_class = false,
            CSVGStyle parent_style = null
            )
        {
            return m_definition.Generate_SVG_Source(buf, omit_name, omit_id, omit_class, parent_style);
        }

        /// <summary>
        /// Writes references filtered by mode, by this group's id and by substrings of each ref id.
        /// The loop always runs over every reference and returns whatever return_value last held.
        /// </summary>
        internal int Generate_SVG_Source_Ref_Array
            (
            StringBuilder buf,
            bool omit_name = false,
            bool omit_id = false,
            bool omit_class = false,
            CSVGStyle parent_style = null
            )
        {
            int i = -1;

            int return_value = Constants.NO_ERROR;
            QUALARAMode temp_mode = m_graphics.Get_QUALARA_Mode();

            while (++i < m_ref_array.Count)
            {
                string ref_id = m_ref_array[i].Get_Ref_Id();

                // LITE, ADV_LITE, EC and APP_LT modes. grp-ELECTRO groups write only battery,
                // truck battery, SRS and standby power references, plus sensors in LITE and
                // APP_LT. grp-MISC writes only the listed fuel, gas and related references.
                // grp-DANGERZ writes all but ROLLBAR. grp-WIN writes nothing in EC and APP_LT.
                // Other groups write everything.
                if (temp_mode == QUALARAMode.QUALARA_LITE || temp_mode == QUALARAMode.QUALARA_ADV_LITE || temp_mode == QUALARAMode.QUALARA_EC || temp_mode == QUALARAMode.QUALARA_APP_LT)
                {
                    if (m_id.IndexOf("grp-ELECTRO") != -1)
                    {
                        if (ref_id.IndexOf("BATTERY") != -1 || ref_id.IndexOf("TRUCKBAT") != -1 || ref_id.IndexOf("SRS") != -1 || ref_id.IndexOf("STANDBYPOWER") != -1)
                        {
                            return_value = m_ref_array[i].Generate_SVG_Source(buf, omit_name, omit_id, omit_class, parent_style);
                        }
                        else if (ref_id.IndexOf("SENSOR") != -1 && (m_graphics.Get_QUALARA_Mode() == QUALARAMode.QUALARA_APP_LT || m_graphics.Get_QUALARA_Mode() == QUALARAMode.QUALARA_LITE))
                        {
                            return_value = m_ref_array[i].Generate_SVG_Source(buf, omit_name, omit_id, omit_class, parent_style);
                        }
                    }
                    else if (m_id.IndexOf("grp-MISC") != -1)
                    {
                        if (ref_id.IndexOf("GASSTRUT") != -1 ||
                            ref_id.IndexOf("FUELTANK") != -1 ||
                          ref_id.IndexOf("TRUCKFUEL") != -1 ||
                          ref_id.IndexOf("GASTANK") != -1 ||
                          ref_id.IndexOf("EMERGENCYVALVE") != -1 ||
                          ref_id.IndexOf("VENTLINE") != -1 ||
                          ref_id.IndexOf("GASLINE") != -1 ||
                          ref_id.IndexOf("REFORMER") != -1 ||
                          ref_id.IndexOf("SUPERCAP") != -1 ||
                          ref_id.IndexOf("FUELCELL") != -1 ||
                          ref_id.IndexOf("HYDROGEN") != -1 ||
                          ref_id.IndexOf("PEDESTRIAN") != -1)
                        {
                            return_value = m_ref_array[i].Generate_SVG_Source(buf, omit_name, omit_id, omit_class, parent_style);
                        }
                    }
                    else if (m_id.IndexOf("grp-DANGERZ") != -1)
                    {
                        if (ref_id.IndexOf("ROLLBAR") != -1)
                        {
                            // Ignore
                        }
                        else
                        {
                            return_value = m_ref_array[i].Generate_SVG_Source(buf, omit_name, omit_id, omit_class, parent_style);
                        }
                    }
                    else if (m_id.IndexOf("grp-WIN") != -1)
                    {
                        if (temp_mode == QUALARAMode.QUALARA_EC)
                        {
                            // continue goes straight to the loop test, which still increments i.
                            continue;
                        }
                        else if (temp_mode == QUALARAMode.QUALARA_APP_LT)
                        {
                            continue;
                        }
                        else
                        {
                            return_value = m_ref_array[i].Generate_SVG_Source(buf, omit_name, omit_id, omit_class, parent_style);
                        }
                    }
                    else
                    {
                        return_value = m_ref_array[i].Generate_SVG_Source(buf, omit_name, omit_id, omit_class, parent_style);
                    }
                }
                else if (temp_mode == QUALARAMode.QUALARA_RSA || temp_mode == QUALARAMode.QUALARA_ADV_RSA || temp_mode == QUALARAMode.QUALARA_SVG_APP_RSA)
                {
                    if (m_id.IndexOf("grp-ELECTRO") != -1)
                    {
                        if (ref_id.IndexOf("BATTERY") != -1 ||
                            ref_id.IndexOf("FUSEBOX") != -1 ||
                            ref_id.IndexOf("IGNITIONKEY") != -1 ||
                            ref_id.IndexOf("STANDBYPOWER") != -1 ||
                            ref_id.IndexOf("XENON") != -1 ||
                            ref_id.IndexOf("TRUCKBAT") != -1 ||
                            ref_id.IndexOf("ELECTROSWITCH") != -1 ||
                            ref_id.IndexOf("TRUCKIGNKEY") != -1 ||
                            ref_id.IndexOf("INDICATOR") != -1)
                        {
                            m_ref_array[i].Generate_SVG_Source(buf, omit_name, omit_id, omit_class, parent_style);
                        }
                    }
                    else if (m_id.IndexOf("grp-HVELECTRO") != -1)
                    {
                        if (ref_id.IndexOf("BATTERYPACK") != -1 ||
                          ref_id.IndexOf("FUSEBOX") != -1 ||
                          ref_id.IndexOf("SUPERCAP") != -1 ||
                          ref_id.IndexOf("ELECTROCABLE") != -1 ||
                          ref_id.IndexOf("FUELCELL") != -1 ||
                          ref_id.IndexOf("EMERGENCYSWITCH") != -1 ||
                          ref_id.IndexOf("HVFIREOPENING") != -1 ||
                          ref_id.IndexOf("ELECTROMOTOR") != -1 ||
                          ref_id.IndexOf("ELECTROCOMPONENT") != -1)
                        {
                            m_ref_array[i].Generate_SVG_Source(buf, omit_name, omit_id, omit_class, parent_style);
                        }
                    }
                    else if (m_id.IndexOf("grp-MISC") != -1)
                    {
                        if (ref_id.IndexOf("GASTANK") != -1 ||
                          ref_id.IndexOf("EMERGENCYVALVE") != -1 ||
                          ref_id.IndexOf("REFORMER") != -1 ||
                          ref_id.IndexOf("HYDROGEN") != -1 ||
                          ref_id.IndexOf("GASLINE") != -1 ||
                          ref_id.IndexOf("FUELCELL") != -1 ||
                          ref_id.IndexOf("VENTLINE") != -1 ||
                          ref_id.IndexOf("UNLOCK") != -1)
                        {
                            m_ref_array[i].Generate_SVG_Source(buf, omit_name, omit_id, omit_class, parent_style);
                        }
                    }
                    else if (m_id.IndexOf("grp-DANGERZ") != -1)
                    {
                        if (ref_id.IndexOf("VENTLINE") != -1 ||
                          ref_id.IndexOf("AIRBAG") != -1)
                        {
                            m_ref_array[i].Generate_SVG_Source(buf, omit_name, omit_id, omit_class, parent_style);
                        }
                    }
                    else if (m_id.IndexOf("grp-AIRBAG") != -1)
                    {
                        m_ref_array[i].Generate_SVG_Source(buf, omit_name, omit_id, omit_class, parent_style);
                    }
                    else
                    {
                        m_ref_array[i].Generate_SVG_Source(buf, omit_name, omit_id, omit_class, parent_style);
                    }
                }
                else if (temp_mode == QUALARAMode.QUALARA_AS || temp_mode == QUALARAMode.QUALARA_ADV_AS || temp_mode == QUALARAMode.QUALARA_SVG_APP_AS)
                {
                    if (m_id.IndexOf("grp-AIRBAG") == -1 && m_id.IndexOf("grp-REINF") == -1)
                    {
                        if (m_id.IndexOf("grp-DANGERZ") != -1)
                        {
                            if (ref_id.IndexOf("AIRBAG") == -1 && ref_id.IndexOf("REINF") == -1)
                            {
                                m_ref_array[i].Generate_SVG_Source(buf, omit_name, omit_id, omit_class, parent_style);
                            }
                        }
                        else
                        {
                            m_ref_array[i].Generate_SVG_Source(buf, omit_name, omit_id, omit_class, parent_style);
                        }
                    }
                }
                else
                {
                    return_value = m_ref_array[i].Generate_SVG_Source(buf, omit_name, omit_id, omit_class, parent_style);
                }
            }
            return return_value;
        }

        /// <summary>
        /// Writes the header in one of three layouts. When header and footer are both included, the
        /// header is compact if the compact flag is set and full otherwise; when only the header is
        /// included, the plain header is used. Nothing is written when no header is requested. In
        /// the first two layouts the width is, in landscape, VEHICLE_GRAPH_WIDTH plus the white
        /// space, one component menu button, one menu button and two menu margins; in portrait it
        /// is VEHICLE_GRAPH_WIDTH minus twice the footer shift.
        /// </summary>
        protected int Generate_SVG_QUALARAHeader_Group(StringBuilder buf)
        {
            if (null == buf)
                return CSVGGroup.Errors.CSVGGICRSHG_OBJECT_NULL;

            double x = 0, y = 0;
            double group_trans_x, group_trans_y, logo_x_pos, logo_y_pos;
            double text_x_pos, vehicle_file_width;

            if (m_graphics.Get_Include_QUALARA_Header() && m_graphics.Get_Include_QUALARA_Footer())
            {
                if (m_graphics.Get_Compact_QUALARA_Header())
                {
                    // Default locales anchor the text at 0 and place the logo four menu margins
                    // in; HEB and ARA anchor the text at the full width, the right edge.
                    switch (m_graphics.Get_QUALARA_Locale())
                    {
                        default:
                            group_trans_x = 0;
                            text_x_pos = 0;
                            logo_x_pos = 4 * Constants.SVG_QUALARA_MENU_BUTTON_MARGIN;

                            if (m_graphics.Get_Orientation() == SVGOrientation.LANDSCAPE)
                            {
                                vehicle_file_width = Constants.VEHICLE_GRAPH_WIDTH + m_graphics.Get_WhiteSpace().m_x
                                + Constants.SVG_QUALARA_COMPONENT_MENU_BUTTON_WIDTH + Constants.SVG_QUALARA_MENU_BUTTON_WIDTH + 2 * Constants.SVG_QUALARA_MENU_BUTTON_MARGIN;
                            }
                            else
                            {
                                vehicle_file_width = Constants.VEHICLE_GRAPH_WIDTH - 2 * m_graphics.Get_QUALARAFooter_Shift().m_x;
                            }
                            break;

                        case QUALARALocale.LOC_HEB:
                        case QUALARALocale.LOC_ARA:
                            group_trans_x = 0;
                            logo_x_pos = -10;

                            if (m_graphics.Get_Orientation() == SVGOrientation.LANDSCAPE)
                            {
                                vehicle_file_width = Constants.VEHICLE_GRAPH_WIDTH + m_graphics.Get_WhiteSpace().m_x
                                + Constants.SVG_QUALARA_COMPONENT_MENU_BUTTON_WIDTH + Constants.SVG_QUALARA_MENU_BUTTON_WIDTH + 2 * Constants.SVG_QUALARA_MENU_BUTTON_MARGIN;
                            }
                            else
                            {
                                vehicle_file_width = Constants.VEHICLE_GRAPH_WIDTH - 2 * m_graphics.Get_QUALARAFooter_Shift().m_x;
                            }

                            text_x_pos = vehicle_file_width;

                            break;
                    }

                    int retval;
                    string file_content;
                    retval = m_graphics.Get_Vehicle_File_HeaderInfo_String(out file_content);
                    if (retval != Constants.NO_ERROR)
                        return retval;

                    // Arguments are positional and must match the compact template's placeholders
                    // in this order.
                    buf.AppendFormat(CultureInfo.InvariantCulture, Constants.IDS_SVG_XML_COMPACT_CRSHEADER,
                        m_graphics.Get_QUALARAHeader_Shift().m_x,
                        m_graphics.Get_QUALARAHeader_Shift().m_y,
                        group_trans_x,
                        text_x_pos,
                        logo_x_pos,
                        file_content,

                        vehicle_file_width + 0.5);
                }
                else
                {
                    string header_template;
                    // The ADV modes use their own template, with a dark variant when dark mode is
                    // on.
                    if (m_graphics.Get_QUALARA_Mode() == QUALARAMode.QUALARA_ADV_FULL || m_graphics.Get_QUALARA_Mode() == QUALARAMode.QUALARA_ADV_LITE ||
                           m_graphics.Get_QUALARA_Mode() == QUALARAMode.QUALARA_ADV_BASIC || m_graphics.Get_QUALARA_Mode() == QUALARAMode.QUALARA_ADV_RSA)
                    {
                        if (m_graphics.Get_Use_Dark_Mode())
                        {
                            header_template = Constants.IDS_SVG_XML_FULL_CRSHEADER_WIN_DARK;
                        }
                        else
                        {
                            header_template = Constants.IDS_SVG_XML_FULL_CRSHEADER_WIN;
                        }

                    }
                    else
                    {
                        header_template = Constants.IDS_SVG_XML_FULL_CRSHEADER;
                    }

                    double title_pos_x;

                    switch (m_graphics.Get_QUALARA_Locale())
                    {
                        default:
                            group_trans_x = 0;
                            title_pos_x = 0;
                            switch (m_graphics.Get_BuildType())
                            {
                                default:
                                    logo_x_pos = Constants.SVG_QUALARA_FOOTER_LOGO_MARGIN;
                                    // left col. space sym-HEADERLOGO
                                    logo_y_pos = Constants.SVG_QUALARA_FOOTER_LOGO_MARGIN;
                                    break;

                                case QUALARABuildType.BT_AGA:
                                    logo_x_pos = Constants.SVG_QUALARA_FOOTER_LOGO_MARGIN;
                                    // left col. space sym-HEADERLOGO
                                    logo_y_pos = Constants.SVG_QUALARA_FOOTER_LOGO_MARGIN;
                                    break;
                            }

                            text_x_pos = 0;
                            if (m_graphics.Get_Orientation() == SVGOrientation.LANDSCAPE)
                            {
                                vehicle_file_width = Constants.VEHICLE_GRAPH_WIDTH + m_graphics.Get_WhiteSpace().m_x
                                + Constants.SVG_QUALARA_COMPONENT_MENU_BUTTON_WIDTH + Constants.SVG_QUALARA_MENU_BUTTON_WIDTH + 2 * Constants.SVG_QUALARA_MENU_BUTTON_MARGIN;
                            }
                            else
                            {
                                vehicle_file_width = Constants.VEHICLE_GRAPH_WIDTH - 2 * m_graphics.Get_QUALARAFooter_Shift().m_x;
                            }
                            break;

                        // HEB and ARA negate the logo offsets and anchor both title and text at
                        // the full width.
                        case QUALARALocale.LOC_HEB:
                        case QUALARALocale.LOC_ARA:
                            group_trans_x = 0;
                            switch (m_graphics.Get_BuildType())
                            {
                                default:
                                    logo_x_pos = -Constants.SVG_QUALARA_FOOTER_LOGO_MARGIN;
                                    // left col. space sym-HEADERLOGO
                                    logo_y_pos = -Constants.SVG_QUALARA_FOOTER_LOGO_MARGIN;
                                    break;

                                case QUALARABuildType.BT_AGA:
                                    logo_x_pos = -Constants.SVG_QUALARA_FOOTER_LOGO_MARGIN;
                                    // left col. space sym-HEADERLOGO
                                    logo_y_pos = -Constants.SVG_QUALARA_FOOTER_LOGO_MARGIN;
                                    break;
                            }

                            if (m_graphics.Get_Orientation() == SVGOrientation.LANDSCAPE)
                            {
                                vehicle_file_width = Constants.VEHICLE_GRAPH_WIDTH + m_graphics.Get_WhiteSpace().m_x
                                + Constants.SVG_QUALARA_COMPONENT_MENU_BUTTON_WIDTH + Constants.SVG_QUALARA_MENU_BUTTON_WIDTH + 2 * Constants.SVG_QUALARA_MENU_BUTTON_MARGIN;
                            }
                            else
                            {
                                vehicle_file_width = Constants.VEHICLE_GRAPH_WIDTH - 2 * m_graphics.Get_QUALARAFooter_Shift().m_x;
                            }
                            title_pos_x = vehicle_file_width;
                            text_x_pos = vehicle_file_width; /* right oriented AGA header */
                            break;
                    }

                    int retval;
                    string file_content;
                    retval = m_graphics.Get_Vehicle_File_HeaderInfo_String(out file_content);
                    if (retval != Constants.NO_ERROR)
                        return retval;

                    // The default document title becomes empty. HtmlEncode turns characters such
                    // as < and & into entities before they are inserted into the markup.
                    var title = (m_graphics.Get_SVG_Document_Title() == Constants.IDS_SVG_DEFAULT_TITLE) ? String.Empty : m_graphics.Get_SVG_Document_Title();
                    buf.AppendFormat(CultureInfo.InvariantCulture, header_template,
                        m_graphics.Get_QUALARAHeader_Shift().m_x,
                        m_graphics.Get_QUALARAHeader_Shift().m_y,
                        group_trans_x,
                        title_pos_x,
                        logo_x_pos,
                        HttpUtility.HtmlEncode(title),
                        text_x_pos,
                        logo_y_pos,
                        file_content,
                        vehicle_file_width + 0.5); // compensate rounding error for width attr. of clipPath
                }
            }
            else if (m_graphics.Get_Include_QUALARA_Header() && !m_graphics.Get_Include_QUALARA_Footer())
            {
                // Header without footer: the default layout uses y 0 and vertical offsets of 22.5.
                // HEB and ARA mirror these to VEHICLE_GRAPH_WIDTH and -22.5, and in landscape x
                // moves left by the menu columns, two margins and the white space.
                double vehicle_file_x_pos;
                double vehicle_file_y_pos;
                double vehicle_file_y_trans;
                double vehicle_file_y_pos_2;

                switch (m_graphics.Get_QUALARA_Locale())
                {
                    default:
                        x = 0;
                        y = 0;

                        vehicle_file_x_pos = Constants.SVG_QUALARA_HEADER_LOGO_MARGIN;
                        vehicle_file_y_pos = 0;
                        vehicle_file_y_trans = 22.5;
                        vehicle_file_y_pos_2 = 0;
                        group_trans_y = 22.5;
                        break;

                    case QUALARALocale.LOC_HEB:
                    case QUALARALocale.LOC_ARA:
                        if (m_graphics.Get_Orientation() == SVGOrientation.LANDSCAPE)
                        {
                            x = -(Constants.SVG_QUALARA_COMPONENT_MENU_BUTTON_WIDTH + Constants.SVG_QUALARA_MENU_BUTTON_WIDTH + 2 * Constants.SVG_QUALARA_MENU_BUTTON_MARGIN + m_graphics.Get_WhiteSpace().m_x);
                        }
                        else
                        {
                            x = 0;
                        }

                        y = Constants.VEHICLE_GRAPH_WIDTH;

                        vehicle_file_x_pos = -(Constants.SVG_QUALARA_HEADER_LOGO_WIDTH + Constants.SVG_QUALARA_HEADER_LOGO_MARGIN);
                        vehicle_file_y_pos = Constants.VEHICLE_GRAPH_WIDTH;
                        vehicle_file_y_trans = -22.5;
                        vehicle_file_y_pos_2 = Constants.VEHICLE_GRAPH_WIDTH;
                        group_trans_y = -22.5;
                        break;
                }

                // The default title and description become empty, and both are HTML-encoded.
                var title = (m_graphics.Get_SVG_Document_Title() == Constants.IDS_SVG_DEFAULT_TITLE) ? String.Empty : m_graphics.Get_SVG_Document_Title();
                var description = (m_graphics.Get_SVG_Document_Desc() == Constants.IDS_SVG_DEFAULT_DESCR) ? String.Empty : m_graphics.Get_SVG_Document_Desc();

                buf.AppendFormat(CultureInfo.InvariantCulture, Constants.IDS_SVG_XML_CRSHEADER,
                    m_graphics.Get_QUALARAHeader_Shift().m_x,
                    m_graphics.Get_QUALARAHeader_Shift().m_y,
                    x,
                    y,
                    m_graphics.Get_Vehicle_Logo(),
                    vehicle_file_x_pos,
                    vehicle_file_y_pos,
                    vehicle_file_y_trans,
                    HttpUtility.HtmlEncode(title),
                    vehicle_file_y_pos_2,
                    group_trans_y,
                    HttpUtility.HtmlEncode(description));
            }

            return Constants.NO_ERROR;
        }

        /// <summary>
        /// Computes the footer geometry and hands it to Generate_Footer. clip_width_doc is the same
        /// full width as in the header and clip_shift_doc is half of it, placing the first footer
        /// text at the centre. The logo sits one footer margin from the left; in HEB and ARA it
        /// sits at clip_width_doc minus the logo width and one menu margin. BT_AGA builds use their
        /// own logo width.
        /// </summary>
        protected int Generate_SVG_QUALARAFooter_Group(StringBuilder buf)
        {
            if (null == buf)
                return CSVGGroup.Errors.CSVGGGSVGFG_OBJECT_NULL;

            double clip_shift_doc = 0;
            double clip_width_doc;
            double vehicle_file_x_pos;
            double logo_width;

            if (m_graphics.Get_Orientation() == SVGOrientation.LANDSCAPE)
            {
                clip_shift_doc = (Constants.VEHICLE_GRAPH_WIDTH + m_graphics.Get_WhiteSpace().m_x
                + Constants.SVG_QUALARA_COMPONENT_MENU_BUTTON_WIDTH + Constants.SVG_QUALARA_MENU_BUTTON_WIDTH + 2 * Constants.SVG_QUALARA_MENU_BUTTON_MARGIN) / 2;
                clip_width_doc = Constants.VEHICLE_GRAPH_WIDTH
                + m_graphics.Get_WhiteSpace().m_x + Constants.SVG_QUALARA_COMPONENT_MENU_BUTTON_WIDTH + Constants.SVG_QUALARA_MENU_BUTTON_WIDTH + 2 * Constants.SVG_QUALARA_MENU_BUTTON_MARGIN;
            }
            else
            {
                clip_shift_doc = (Constants.VEHICLE_GRAPH_WIDTH - 2 * m_graphics.Get_QUALARAFooter_Shift().m_x) / 2;
                clip_width_doc = Constants.VEHICLE_GRAPH_WIDTH - 2 * m_graphics.Get_QUALARAFooter_Shift().m_x;
            }
            switch (m_graphics.Get_BuildType())
            {
                default:
                    logo_width = Constants.SVG_QUALARA_FOOTER_LOGO_WIDTH;
                    switch (m_graphics.Get_QUALARA_Locale())
                    {
                        default:
                            vehicle_file_x_pos = Constants.SVG_QUALARA_FOOTER_LOGO_MARGIN;
                            break;

                        case QUALARALocale.LOC_HEB:
                        case QUALARALocale.LOC_ARA:
                            vehicle_file_x_pos = clip_width_doc - logo_width - Constants.SVG_QUALARA_MENU_BUTTON_MARGIN;
                            break;
                    }
                    break;

                case QUALARABuildType.BT_AGA:
                    logo_width = Constants.SVG_QUALARA_FOOTER_LOGO_WIDTH_AGA;
                    switch (m_graphics.Get_QUALARA_Locale())
                    {
                        default:
                            vehicle_file_x_pos = Constants.SVG_QUALARA_FOOTER_LOGO_MARGIN;
                            break;

                        case QUALARALocale.LOC_HEB:
                        case QUALARALocale.LOC_ARA:
                            vehicle_file_x_pos = clip_width_doc - logo_width - Constants.SVG_QUALARA_MENU_BUTTON_MARGIN;
                            break;
                    }
                    break;
            }

            var footerInfo = new GenerateFooterInfo
            {
                inline_images = m_graphics.Get_Inline_Images(),
                frame_trans_x = 0,
                logo_trans_x = 0,
                logo_x_pos = vehicle_file_x_pos,
                logo_width = logo_width,
                footer_txt_1_trans_x = 0,
                footer_txt_1_pos_x = clip_shift_doc,
                full_width = clip_width_doc
            };

            int retval = Generate_Footer(footerInfo, out string formatted_footer);
            if (retval != Constants.NO_ERROR)
                return retval;

            buf.Append(formatted_footer);
            return Constants.NO_ERROR;
        }

        /// <summary>
        /// Picks the ADV or the normal footer template and fills it positionally. With inline
        /// images, the footer logo is converted by CInlineResourceService, and a failure returns
        /// that code with formatted_footer null; otherwise the logo value is inserted as given.
        /// full_width gets 0.5 added, as the header width does.
        /// </summary>
        private int Generate_Footer(GenerateFooterInfo footerInfo, out string formatted_footer)
        {
            formatted_footer = null;
            string footer_template;
            if (m_graphics.Get_QUALARA_Mode() == QUALARAMode.QUALARA_ADV_FULL || m_graphics.Get_QUALARA_Mode() == QUALARAMode.QUALARA_ADV_LITE ||
                m_graphics.Get_QUALARA_Mode() == QUALARAMode.QUALARA_ADV_BASIC || m_graphics.Get_QUALARA_Mode() == QUALARAMode.QUALARA_ADV_RSA)
            {
                footer_template = Constants.IDS_SVG_XML_CRSFOOTER_WIN;
            }
            else
            {
                footer_template = Constants.IDS_SVG_XML_CRSFOOTER;
            }

            string inline_footer_logo;
            if (footerInfo.inline_images)
            {
                int retval = CInlineResourceService.Create_Inline_SVG(m_graphics.Get_Footer_Logo(), out inline_footer_logo);
                if (retval != Constants.NO_ERROR)
                {
                    return retval;
                }
            }
            else
            {
                inline_footer_logo = m_graphics.Get_Footer_Logo();
            }

            formatted_footer = string.Format(CultureInfo.InvariantCulture,
                footer_template,
                m_graphics.Get_QUALARAFooter_Shift().m_x,
                m_graphics.Get_QUALARAFooter_Shift().m_y,
                footerInfo.frame_trans_x,
                footerInfo.logo_trans_x,
                inline_footer_logo,
                footerInfo.logo_x_pos,
                footerInfo.logo_width,
                footerInfo.footer_txt_1_trans_x,
                footerInfo.footer_txt_1_pos_x,
                m_graphics.Get_Vehicle_File_FooterInfo_String(),
                footerInfo.full_width + 0.5);
            return Constants.NO_ERROR;
        }

        /// <summary>
        /// Writes one menu button at a 1-based position from button_template, with two empty first
        /// arguments. In landscape the buttons form one column: x is fixed per locale and y =
        /// VEHICLE_GRAPH_HEIGHT - position * (button height + 3 margins), so each later position
        /// sits one step higher. Wide buttons change the width and the text offset, in this layout
        /// only.
        /// </summary>
        protected int Generate_SVG_QUALARAMenu_Button(StringBuilder buf, int position, string button_template, string caption)
        {
            double button_x_pos, button_y_pos, text_x_pos, text_y_pos;
            double button_width = Constants.SVG_QUALARA_MENU_BUTTON_WIDTH;
            double text_y_shift = Constants.SVG_QUALARA_MENU_BUTTON_TEXT_MARGIN_BOTTOM;
            int row, col;

            switch (m_graphics.Get_Orientation())
            {
                default:
                    if (m_graphics.Get_Has_Wide_Buttons())
                    {
                        button_width = Constants.SVG_QUALARA_MENU_BUTTON_WIDE_WIDTH;
                        text_y_shift = Constants.SVG_QUALARA_MENU_BUTTON_WIDE_TEXT_MARGIN_BOTTOM;
                    }
                    switch (m_graphics.Get_QUALARA_Locale())
                    {
                        default:
                            button_x_pos = Constants.VEHICLE_GRAPH_WIDTH + Constants.SVG_QUALARA_COMPONENT_MENU_BUTTON_WIDTH + Constants.SVG_QUALARA_MENU_BUTTON_MARGIN;
                            text_x_pos = button_x_pos + button_width / 2.0;
                            break;

                        case QUALARALocale.LOC_HEB:
                        case QUALARALocale.LOC_ARA:
                            button_x_pos = Constants.VEHICLE_GRAPH_WIDTH;
                            text_x_pos = Constants.VEHICLE_GRAPH_WIDTH + button_width / 2.0;
                            break;
                    }

                    button_y_pos = Constants.VEHICLE_GRAPH_HEIGHT
                            - position * (Constants.SVG_QUALARA_MENU_BUTTON_HEIGHT + 3.0 * Constants.SVG_QUALARA_MENU_BUTTON_MARGIN);
                    text_y_pos = button_y_pos + text_y_shift;
                    break;

                // Portrait: row = (position - 1) / 3 + 1 and col = (position - 1) % 3 + 1, so
                // positions 1 to 3 are row 1 with cols 1 to 3, and position 4 is row 2, col 1. y
                // depends on col only: -col * height - (3 * col - 1) * margin. In default locales
                // x = row * margin + (row - 1) * width; in HEB and ARA x is the right edge minus
                // one button and one margin, whatever the row.
                case SVGOrientation.PORTRAIT:

                    row = ((position - 1) / 3) + 1;
                    col = ((position - 1) % 3) + 1;
                    switch (m_graphics.Get_QUALARA_Locale())
                    {
                        default:
                            button_x_pos = (row * Constants.SVG_QUALARA_MENU_BUTTON_MARGIN) + ((row - 1) * Constants.SVG_QUALARA_MENU_BUTTON_WIDTH);
                            text_x_pos = button_x_pos + (0.5 * Constants.SVG_QUALARA_MENU_BUTTON_WIDTH);
                            break;

                        case QUALARALocale.LOC_HEB:
                        case QUALARALocale.LOC_ARA:
                            button_x_pos = Constants.VEHICLE_GRAPH_WIDTH - (Constants.SVG_QUALARA_MENU_BUTTON_WIDTH + Constants.SVG_QUALARA_MENU_BUTTON_MARGIN);
                            text_x_pos = Constants.VEHICLE_GRAPH_WIDTH - (0.5 * Constants.SVG_QUALARA_MENU_BUTTON_WIDTH + Constants.SVG_QUALARA_MENU_BUTTON_MARGIN);
                            break;
                    }

                    button_y_pos = (-col * Constants.SVG_QUALARA_MENU_BUTTON_HEIGHT)
                            - (((col * 3) - 1) * Constants.SVG_QUALARA_MENU_BUTTON_MARGIN);
                    text_y_pos = button_y_pos + text_y_shift;
                    break;
            }

            // Twice text_y_pos is passed as well as text_y_pos itself; the argument order must
            // match the template's placeholders.
            buf.AppendFormat(CultureInfo.InvariantCulture, button_template,
                string.Empty,
                string.Empty,
                button_x_pos,
                button_y_pos,
                2 * text_y_pos,
                text_x_pos,
                text_y_pos,
                caption);

            return Constants.NO_ERROR;
        }

        /// <summary>
        /// Opens the menu group (side template in landscape, bottom in portrait), shifted by the
        /// menu shift with y negated, and adds buttons in a fixed order: roof, side, seats, intro
        /// view, deactivation, fire, water, recovery (RSA modes only), legend. count starts at 1
        /// and grows only when a button is written, so positions have no gaps. Fire, water and
        /// legend are always written.
        /// </summary>
        protected int Generate_SVG_QUALARAMenu_Group(StringBuilder buf)
        {
            int count = 1;

            bool has_wide_buttons = m_graphics.Get_Has_Wide_Buttons();

            QUALARAMode mode = m_graphics.Get_QUALARA_Mode();

            if (buf == null)
                return CSVGGroup.Errors.CSVGGICRSHG_OBJECT_NULL;

            string menu_template;
            switch (m_graphics.Get_Orientation())
            {
                default:
                    menu_template = Constants.IDS_SVG_XML_CRSMENU_SIDE;
                    break;

                case SVGOrientation.PORTRAIT:
                    menu_template = Constants.IDS_SVG_XML_CRSMENU_BOTTOM;
                    break;
            }

            // Wide buttons move the menu left by WIDE_WIDTH - WIDTH, which keeps the buttons'
            // right edge where a normal-width menu would put it.
            var translate_x = has_wide_buttons ?
                m_graphics.Get_QUALARAMenu_Shift().m_x + Constants.SVG_QUALARA_MENU_BUTTON_WIDTH - Constants.SVG_QUALARA_MENU_BUTTON_WIDE_WIDTH :
                m_graphics.Get_QUALARAMenu_Shift().m_x;

            buf.AppendFormat(CultureInfo.InvariantCulture, menu_template,
                translate_x,
                -m_graphics.Get_QUALARAMenu_Shift().m_y);

            // Roof, side and seat buttons need the group to be found under this group and to have
            // at least one child group. Intro view, deactivation and recovery are looked up from
            // the main group and need only to exist.
            var retval = Find_Child_Group(Constants.IDS_SVG_ID_GRP_ROOF, out var child_group, out var found);

            if (retval == Constants.NO_ERROR && found && child_group.m_group_map.Any())
                retval = Generate_SVG_QUALARAMenu_Button(buf, count++, Constants.IDS_SVG_XML_CRSMENU_BUTTON_ROOF, m_graphics.Get_Hide_Roof_Button_Caption());
            if (retval != Constants.NO_ERROR)
                return retval;

            retval = Find_Child_Group(Constants.IDS_SVG_ID_GRP_SIDE, out child_group, out found);
            if (retval == Constants.NO_ERROR && found && child_group.m_group_map.Any())
            {
                retval = Generate_SVG_QUALARAMenu_Button(buf, count++, Constants.IDS_SVG_XML_CRSMENU_BUTTON_SIDE, m_graphics.Get_Hide_Side_Button_Caption());
            }
            if (retval != Constants.NO_ERROR)
                return retval;

            retval = Find_Child_Group(Constants.IDS_SVG_ID_GRP_SEAT, out child_group, out found);
            if (retval == Constants.NO_ERROR && found && child_group.m_group_map.Any())
            {
                retval = Generate_SVG_QUALARAMenu_Button(buf, count++, Constants.IDS_SVG_XML_CRSMENU_BUTTON_SEATS, m_graphics.Get_Hide_Seat_Button_Caption());
            }
            if (retval != Constants.NO_ERROR)
                return retval;

            CSVGGroup main_child_group;
            retval = m_graphics.Get_Main_Group().Find_Child_Group(Constants.IDS_SVG_ID_GRP_INTROVIEW, out main_child_group, out found);
            if (retval != Constants.NO_ERROR)
                return retval;
            if (found)
            {
                retval = Generate_SVG_QUALARAMenu_Button(buf, count++, Constants.IDS_SVG_XML_CRSMENU_BUTTON_INTRO, m_graphics.Get_Hide_Info_Button_Caption());
                if (retval != Constants.NO_ERROR)
                    return retval;
            }

            retval = m_graphics.Get_Main_Group().Find_Child_Group(Constants.IDS_SVG_ID_GRP_DEACTIVATE, out main_child_group, out found);
            if (retval != Constants.NO_ERROR)
                return retval;
            if (found)
            {
                retval = Generate_SVG_QUALARAMenu_Button(buf, count++, Constants.IDS_SVG_XML_CRSMENU_BUTTON_DEACT, m_graphics.Get_Show_Deac_Button_Caption());
                if (retval != Constants.NO_ERROR)
                    return retval;
            }

            retval = Generate_SVG_QUALARAMenu_Button(buf, count++, Constants.IDS_SVG_XML_CRSMENU_BUTTON_FIRE, m_graphics.Get_Show_Fire_Button_Caption());
            if (retval != Constants.NO_ERROR)
                return retval;

            retval = Generate_SVG_QUALARAMenu_Button(buf, count++, Constants.IDS_SVG_XML_CRSMENU_BUTTON_WATER, m_graphics.Get_Show_Water_Button_Caption());
            if (retval != Constants.NO_ERROR)
                return retval;

            if (mode == QUALARAMode.QUALARA_RSA || mode == QUALARAMode.QUALARA_ADV_RSA || mode == QUALARAMode.QUALARA_SVG_APP_RSA)
            {
                retval = m_graphics.Get_Main_Group().Find_Child_Group(Constants.IDS_SVG_ID_GRP_RECOVERY, out main_child_group, out found);
                if (retval != Constants.NO_ERROR)
                    return retval;
                if (found)
                {
                    retval = Generate_SVG_QUALARAMenu_Button(buf, count++, Constants.IDS_SVG_XML_CRSMENU_BUTTON_RECOVERY, m_graphics.Get_Show_Recovery_Button_Caption());
                    if (retval != Constants.NO_ERROR)
                        return retval;
                }
            }

            retval = Generate_SVG_QUALARAMenu_Button(buf, count++, Constants.IDS_SVG_XML_CRSMENU_BUTTON_LEGEND, m_graphics.Get_Show_Lgnd_Button_Caption());
            if (retval != Constants.NO_ERROR)
                return retval;

            // Closes the group opened by menu_template.
            buf.Append(Constants.IDS_SVG_GROUP_END);

            return Constants.NO_ERROR;
        }

        /// <summary>
        /// Skipped in LITE, ADV_LITE and APP_LT modes. Otherwise it collects every non-hidden
        /// reference from the main group and reverses that list. For each entry of the symbol
        /// library's relationship table, it writes one button when a reference starting with one of
        /// the entry's symbol prefixes opens an attribute window. Positions count only the buttons
        /// written, starting at 1.
        /// </summary>
        protected int Generate_SVG_QUALARA_Component_Menu_Group(StringBuilder buf)
        {
            if (m_graphics.Get_QUALARA_Mode() == QUALARAMode.QUALARA_ADV_LITE || m_graphics.Get_QUALARA_Mode() == QUALARAMode.QUALARA_LITE || m_graphics.Get_QUALARA_Mode() == QUALARAMode.QUALARA_APP_LT)
            {
                return Constants.NO_ERROR;
            }

            List<CSVGReference> ref_array = new List<CSVGReference>();
            Get_All_References(m_graphics.Get_Main_Group(), ref ref_array);
            if (ref_array.Count > 0)
            {
                /* This is so the first bit of electrical is at the top rather than the second*/
                ref_array.Reverse();
            }

            if (buf == null)
                return CSVGGroup.Errors.CSVGGICRSHG_OBJECT_NULL;

            string menu_template;
            switch (m_graphics.Get_Orientation())
            {
                default:
                    menu_template = Constants.IDS_SVG_XML_QUALARA_COMPONENT_MENU_SIDE;
                    break;

                case SVGOrientation.PORTRAIT:
                    menu_template = Constants.IDS_SVG_XML_QUALARA_COMPONENT_MENU_BOTTOM;
                    break;
            }

            // The landscape template is appended as it is; the portrait one is formatted with the
            // menu shift, y negated.
            if (m_graphics.Get_Orientation() != SVGOrientation.PORTRAIT)
            {
                buf.Append(menu_template);
            }
            else
            {
                buf.AppendFormat(CultureInfo.InvariantCulture, menu_template,
                    m_graphics.Get_QUALARAMenu_Shift().m_x,
                    -m_graphics.Get_QUALARAMenu_Shift().m_y);
            }
            var count = 1;
            foreach (var els in CSymbolLibrary.Get_Symbol_Relationship_Table())
            {
                // Because of the Reverse above, Find_Attribute_Window picks the last-collected
                // matching reference.
                var attribute_window = Find_Attribute_Window(ref_array, els.Item2);
                if (!string.IsNullOrEmpty(attribute_window))
                {
                    Generate_SVG_Component_Menu_Button(buf, count++, els.Item1, attribute_window);
                }
            }

            buf.Append(Constants.IDS_SVG_GROUP_END);

            return Constants.NO_ERROR;
        }

        /// <summary>
        /// Landscape buttons sit at x = one margin with y = VEHICLE_GRAPH_HEIGHT - position * (0.7
        /// * height + 3 margins), a tighter step than the main menu. Portrait uses the same row and
        /// column split as the menu. x starts at 4 margins + 3.5 widths, past the right edge of a
        /// third-row menu button at 3 margins + 3 widths, and grows by one margin plus one
        /// component width per row.
        /// </summary>
        protected int Generate_SVG_Component_Menu_Button(StringBuilder buf, int position, string button_svg, string attribute_id)
        {
            double x_pos = 0;
            double y_pos = Constants.VEHICLE_GRAPH_HEIGHT - position * (0.7 * Constants.SVG_QUALARA_MENU_BUTTON_HEIGHT + 3 * Constants.SVG_QUALARA_MENU_BUTTON_MARGIN);

            switch (m_graphics.Get_Orientation())
            {
                default:
                    x_pos = Constants.SVG_QUALARA_MENU_BUTTON_MARGIN;
                    y_pos = Constants.VEHICLE_GRAPH_HEIGHT - position * (0.7 * Constants.SVG_QUALARA_MENU_BUTTON_HEIGHT + 3.0 * Constants.SVG_QUALARA_MENU_BUTTON_MARGIN);
                    break;

                case SVGOrientation.PORTRAIT:

                    var row = ((position - 1) / 3) + 1;
                    var col = ((position - 1) % 3) + 1;
                    x_pos = (3 * Constants.SVG_QUALARA_MENU_BUTTON_MARGIN + 3 * Constants.SVG_QUALARA_MENU_BUTTON_WIDTH) + (0.5 * Constants.SVG_QUALARA_MENU_BUTTON_WIDTH)
                            + Constants.SVG_QUALARA_MENU_BUTTON_MARGIN
                            + (row - 1) * (Constants.SVG_QUALARA_MENU_BUTTON_MARGIN + Constants.SVG_QUALARA_COMPONENT_MENU_BUTTON_WIDTH);

                    y_pos = (-col * Constants.SVG_QUALARA_MENU_BUTTON_HEIGHT)
                            - (((col * 3) - 1) * Constants.SVG_QUALARA_MENU_BUTTON_MARGIN);
                    break;
            }
            QUALARAMode mode = m_graphics.Get_QUALARA_Mode();
            // In LITE and ADV_LITE the button is written without a click event. Otherwise
            // attribute_id is the first argument, and edit mode selects the notify variant.
            if (mode == QUALARAMode.QUALARA_ADV_LITE || mode == QUALARAMode.QUALARA_LITE)
            {
                buf.AppendFormat(CultureInfo.InvariantCulture, Constants.IDS_SVG_XML_QUALARA_COMPONENT_MENU_BUTTON_NO_EVENT,
                    x_pos,
                    y_pos,
                    button_svg);
            }
            else
            {
                buf.AppendFormat(CultureInfo.InvariantCulture, m_graphics.Get_Edit_Mode() ?
                    Constants.IDS_SVG_XML_QUALARA_COMPONENT_MENU_BUTTON_WITH_NOTIFY : Constants.IDS_SVG_XML_QUALARA_COMPONENT_MENU_BUTTON,
                    attribute_id,
                    x_pos,
                    y_pos,
                    button_svg);
            }

            return Constants.NO_ERROR;
        }

        #endregion Private/Internal Methods

        #region Nested Types

        /// <summary>
        /// Each code is CSVGGroup_Error_Base plus a distinct offset from 0 to 76, each offset used
        /// once, so a new code needs offset 77 or above to stay unique.
        /// </summary>
        internal static class Errors
        {
            // Group base

            public static int CSVGGGSVGSG_OBJECT_NOT_FOUND { get { return Constants.CSVGGroup_Error_Base; } }
            public static int CSVGGRMPF_OBJECT_NULL_0 { get { return Constants.CSVGGroup_Error_Base + 1; } }
            public static int CSVGGGSVGB_BUFFER_OVERFLOW { get { return Constants.CSVGGroup_Error_Base + 2; } }
            public static int CSVGGAGTM_OBJECT_NULL { get { return Constants.CSVGGroup_Error_Base + 3; } }
            public static int CSVGGAGTM_DUPLICATE_FOUND { get { return Constants.CSVGGroup_Error_Base + 4; } }
            public static int CSVGGAGTM_DUPLICATE_FOUND_2 { get { return Constants.CSVGGroup_Error_Base + 5; } }
            public static int CSVGGIGIOA_NAME_EXISTS { get { return Constants.CSVGGroup_Error_Base + 6; } }
            public static int CSVGGAR_OBJECT_NULL { get { return Constants.CSVGGroup_Error_Base + 7; } }
            public static int CSVGGRGO_OBJECT_NULL2 { get { return Constants.CSVGGroup_Error_Base + 8; } }
            public static int CSVGGRS3_OBJECT_NULL { get { return Constants.CSVGGroup_Error_Base + 9; } }
            public static int CSVGGRR_OBJECT_NULL { get { return Constants.CSVGGroup_Error_Base + 10; } }
            public static int CSVGGGSVGSG_GROUP_ORDER_ERROR { get { return Constants.CSVGGroup_Error_Base + 11; } }
            public static int CSVGGGSVGSG_OBJECT_NULL { get { return Constants.CSVGGroup_Error_Base + 12; } }
            public static int CSVGGGSSVGS_OBJECT_NULL { get { return Constants.CSVGGroup_Error_Base + 13; } }
            public static int CSVGGGSSVGS_BUFFER_OVERFLOW { get { return Constants.CSVGGroup_Error_Base + 14; } }
            public static int CSVGGGPOS_OBJECT_NULL { get { return Constants.CSVGGroup_Error_Base + 15; } }
            public static int CSVGGGPOS_OBJECT_NULL2 { get { return Constants.CSVGGroup_Error_Base + 16; } }
            public static int CSVGGGPOS_PARENT_NOT_FOUND { get { return Constants.CSVGGroup_Error_Base + 17; } }
            public static int CSVGGGPOS_OBJECT_NULL3 { get { return Constants.CSVGGroup_Error_Base + 18; } }
            public static int CSVGGGPOS_OBJECT_NULL4 { get { return Constants.CSVGGroup_Error_Base + 19; } }
            public static int CSVGGGPOS_OBJECT_NULL5 { get { return Constants.CSVGGroup_Error_Base + 20; } }
            public static int CSVGGST_OBJECT_NULL { get { return Constants.CSVGGroup_Error_Base + 21; } }
            public static int CSVGGST_OBJECT_NULL2 { get { return Constants.CSVGGroup_Error_Base + 22; } }
            public static int CSVGGST_OBJECT_NULL3 { get { return Constants.CSVGGroup_Error_Base + 23; } }
            public static int CSVGGFCG_OBJECT_NULL2 { get { return Constants.CSVGGroup_Error_Base + 24; } }
            public static int CSVGGRMPF_UNKNOWN_SHAPE { get { return Constants.CSVGGroup_Error_Base + 25; } }
            public static int CSVGGFCS_OBJECT_NULL2 { get { return Constants.CSVGGroup_Error_Base + 26; } }
            public static int CSVGGAAGTM_OBJECT_NULL { get { return Constants.CSVGGroup_Error_Base + 27; } }
            public static int CSVGGAGGO_MEMORY_EXCEPTION { get { return Constants.CSVGGroup_Error_Base + 28; } }
            public static int CSVGGAGGO_DUPLICATE_FOUND { get { return Constants.CSVGGroup_Error_Base + 29; } }
            public static int CSVGGRCFS_INCORRECT_INPUT { get { return Constants.CSVGGroup_Error_Base + 30; } }
            public static int CSVGGRCFS_OBJECT_NULL { get { return Constants.CSVGGroup_Error_Base + 31; } }
            public static int CSVGGRCFS_OBJECT_NULL2 { get { return Constants.CSVGGroup_Error_Base + 32; } }
            public static int CSVGGRCFS_OBJECT_NULL3 { get { return Constants.CSVGGroup_Error_Base + 33; } }
            public static int CSVGGC_OBJECT_NULL { get { return Constants.CSVGGroup_Error_Base + 34; } }
            public static int CSVGGC_INCORRECT_TYPE { get { return Constants.CSVGGroup_Error_Base + 35; } }
            public static int CSVGGRMPF_OBJECT_NULL_1 { get { return Constants.CSVGGroup_Error_Base + 36; } }
            public static int CSVGRMPF_KEY_LEN_ERROR { get { return Constants.CSVGGroup_Error_Base + 37; } }
            public static int CSVGGRMPF_OBJECT_NULL_2 { get { return Constants.CSVGGroup_Error_Base + 38; } }
            public static int CSVGRMPF_KEY_LEN_ERROR_2 { get { return Constants.CSVGGroup_Error_Base + 39; } }
            public static int CSVGGRMPF_FILE_READ_ERROR { get { return Constants.CSVGGroup_Error_Base + 40; } }
            public static int CSVGGRMPF_UNKOWN_TYPE { get { return Constants.CSVGGroup_Error_Base + 41; } }
            public static int CSVGGPSVGS_BUFFER_OVERFLOW { get { return Constants.CSVGGroup_Error_Base + 42; } }
            public static int CSVGGPSVGS_OBJECT_NULL2 { get { return Constants.CSVGGroup_Error_Base + 43; } }
            public static int CSVGGGACL_ATT_GRP_NOT_FOUND { get { return Constants.CSVGGroup_Error_Base + 44; } }
            public static int CSVGGGACL_OBJECT_NULL { get { return Constants.CSVGGroup_Error_Base + 45; } }
            public static int CSVGGFAW_OBJECT_NULL2 { get { return Constants.CSVGGroup_Error_Base + 46; } }
            public static int CSVGGURD_OBJECT_NULL2 { get { return Constants.CSVGGroup_Error_Base + 47; } }
            public static int CSVGGURD_OBJECT_NULL4 { get { return Constants.CSVGGroup_Error_Base + 48; } }
            public static int CSVGGURD_OBJECT_NULL3 { get { return Constants.CSVGGroup_Error_Base + 49; } }
            public static int CSVGGICRSHG_OBJECT_NULL { get { return Constants.CSVGGroup_Error_Base + 50; } }
            public static int CSVGGICRSHG_BUFFER_OVERFLOW1 { get { return Constants.CSVGGroup_Error_Base + 51; } }
            public static int CSVGGICRSHG_BUFFER_OVERFLOW2 { get { return Constants.CSVGGroup_Error_Base + 52; } }

            public static int CSVGGGSCMG_BUFFER_OVERFLOW1 { get { return Constants.CSVGGroup_Error_Base + 53; } }
            public static int CSVGGGSCMG_BUFFER_OVERFLOW2 { get { return Constants.CSVGGroup_Error_Base + 54; } }
            public static int CSVGGGSCMG_BUFFER_OVERFLOW3 { get { return Constants.CSVGGroup_Error_Base + 55; } }
            public static int CSVGGGSCMG_BUFFER_OVERFLOW4 { get { return Constants.CSVGGroup_Error_Base + 56; } }
            public static int CSVGGGSCMG_BUFFER_OVERFLOW5 { get { return Constants.CSVGGroup_Error_Base + 57; } }
            public static int CSVGGGSCMG_BUFFER_OVERFLOW6 { get { return Constants.CSVGGroup_Error_Base + 58; } }
            public static int CSVGGGSCMG_BUFFER_OVERFLOW7 { get { return Constants.CSVGGroup_Error_Base + 59; } }
            public static int CSVGGGSCMG_BUFFER_OVERFLOW8 { get { return Constants.CSVGGroup_Error_Base + 60; } }
            public static int CSVGGGSCMG_BUFFER_OVERFLOW9 { get { return Constants.CSVGGroup_Error_Base + 61; } }
            public static int CSVGGGSCMG_BUFFER_OVERFLOW10 { get { return Constants.CSVGGroup_Error_Base + 62; } }
            public static int CSVGGGSCMG_BUFFER_OVERFLOW11 { get { return Constants.CSVGGroup_Error_Base + 63; } }
            public static int CSVGGGSCMG_BUFFER_OVERFLOW12 { get { return Constants.CSVGGroup_Error_Base + 64; } }
            public static int CSVGGGSCMG_BUFFER_OVERFLOW13 { get { return Constants.CSVGGroup_Error_Base + 65; } }
            public static int CSVGGGSCMG_BUFFER_OVERFLOW14 { get { return Constants.CSVGGroup_Error_Base + 66; } }
            public static int CSVGGGSCMG_BUFFER_OVERFLOW15 { get { return Constants.CSVGGroup_Error_Base + 67; } }
            public static int CSVGGGSCMG_BUFFER_OVERFLOW16 { get { return Constants.CSVGGroup_Error_Base + 68; } }
            public static int CSVGGGSCMG_BUFFER_OVERFLOW17 { get { return Constants.CSVGGroup_Error_Base + 69; } }

            public static int CSVGGGSVGFG_OBJECT_NULL { get { return Constants.CSVGGroup_Error_Base + 70; } }
            public static int CSVGGGSVGFG_BUFFER_OVERFLOW1 { get { return Constants.CSVGGroup_Error_Base + 71; } }
            public static int CSVGGGSVGFG_BUFFER_OVERFLOW2 { get { return Constants.CSVGGroup_Error_Base + 72; } }
            public static int CSVGG_GEAWR_OBJECT_NULL { get { return Constants.CSVGGroup_Error_Base + 73; } }
            public static int CSVGG_GEAWR_CHILD_OBJECT_NULL { get { return Constants.CSVGGroup_Error_Base + 74; } }
            public static int CSVGGGSCMG_BUFFER_OVERFLOW18 { get { return Constants.CSVGGroup_Error_Base + 75; } }
            public static int CSVGGGSCMG_BUFFER_OVERFLOW19 { get { return Constants.CSVGGroup_Error_Base + 76; } }
        }

        #endregion Nested Types
    }
}
