/*
 * Builds the inline JavaScript that makes the generated SVG page interactive. Generate_SVG_Source
 * appends a fixed sequence of script constants to the caller's StringBuilder and fills a few
 * placeholders from the CSVGGraphics object given to the constructor. The emitted script keeps all
 * of its state in page-level globals: per-mode layer and flag booleans, per-mode stacks of shown
 * element ids, and the parallel attribwindows and attribwindows_risc stacks for attribute windows.
 * initSVGvars must run first, to store the button captions and put every mode into its start
 * state. After that, setSVG toggles view layers and modes, and ShowAttributes opens, closes and
 * steps through attribute windows; both call the hide helpers to close other modes before opening
 * one.
 */
using System;
using System.Text;
using System.Globalization;

namespace QUALARA.SvgParser
{
    /// <summary>
    /// Holds one CSVGGraphics reference and turns it into script text; the JavaScript itself lives
    /// in private const strings, so changing page behaviour means editing those strings. Only
    /// IDS_SVG_JS_GLOBAL_DECLARATIONS and IDS_SVG_JS_INITSVGVARS pass through AppendFormat. That is
    /// why only the latter doubles every literal brace as {{ and }}, while the other constants are
    /// appended verbatim and keep single braces. In the script, a mode's _layer variable says the
    /// mode is on, and its _flag says its window is actually shown. ShowAttributes clears the flag
    /// to suspend a mode under an attribute window and sets it again to restore it.
    /// </summary>
    internal class CSVGScript
    {
        /// <summary>
        /// Formatted with AppendFormat, so {0} is its only placeholder and any other brace added
        /// here would make the format call throw. Each *_layer_object caches the SVG group that
        /// initSVGvars found, and null there means the mode is unavailable for this page. Each
        /// *windows array is a stack of element ids shown within one mode. attribwindows_risc gets
        /// one entry per attribwindows entry, pushed and popped together. roof, side and seat start
        /// visible (true) and every other layer starts off. FILL_TITLEBAR_DZ keeps the formatted
        /// colour followed by a semicolon; for example, red becomes red; and the script appends it
        /// after fill: in style strings.
        /// </summary>
        private const string IDS_SVG_JS_GLOBAL_DECLARATIONS =
            "var deactivate_layer_object=null;" + Constants.VEHICLE_NEWLINE +
            "var intro_layer_object=null;" + Constants.VEHICLE_NEWLINE +
            "var fire_layer_object=null;" + Constants.VEHICLE_NEWLINE +
            "var water_layer_object=null;" + Constants.VEHICLE_NEWLINE +
            "var recovery_layer_object=null;" + Constants.VEHICLE_NEWLINE +
            "var attribwindows = new Array();" + Constants.VEHICLE_NEWLINE +
            "var attribwindows_risc = new Array();" + Constants.VEHICLE_NEWLINE +
            "var pictures = new Array();" + Constants.VEHICLE_NEWLINE +
            "var introwindows = new Array();" + Constants.VEHICLE_NEWLINE +
            "var deactwindows = new Array();" + Constants.VEHICLE_NEWLINE +
            "var firewindows = new Array();" + Constants.VEHICLE_NEWLINE +
            "var waterwindows = new Array();" + Constants.VEHICLE_NEWLINE +
            "var recoverywindows = new Array();" + Constants.VEHICLE_NEWLINE +
            "var roof_layer=true;" + Constants.VEHICLE_NEWLINE +
            "var side_layer=true;" + Constants.VEHICLE_NEWLINE +
            "var seat_layer=true;" + Constants.VEHICLE_NEWLINE +
            "var legend_layer=false;" + Constants.VEHICLE_NEWLINE +
            "var deactivate_layer=false;" + Constants.VEHICLE_NEWLINE +
            "var deactivate_flag=false;" + Constants.VEHICLE_NEWLINE +
            "var intro_layer=false;" + Constants.VEHICLE_NEWLINE +
            "var intro_flag=false;" + Constants.VEHICLE_NEWLINE +
            "var fire_layer=false;" + Constants.VEHICLE_NEWLINE +
            "var fire_flag=false;" + Constants.VEHICLE_NEWLINE +
            "var water_layer=false;" + Constants.VEHICLE_NEWLINE +
            "var water_flag=false;" + Constants.VEHICLE_NEWLINE +
            "var recovery_layer=false;" + Constants.VEHICLE_NEWLINE +
            "var recovery_flag=false;" + Constants.VEHICLE_NEWLINE +
            "var legend_button=null;" + Constants.VEHICLE_NEWLINE +
            "var roof_button=null;" + Constants.VEHICLE_NEWLINE +
            "var side_button=null;" + Constants.VEHICLE_NEWLINE +
            "var seat_button=null;" + Constants.VEHICLE_NEWLINE +
            "var deactivate_button=null;" + Constants.VEHICLE_NEWLINE +
            "var intro_button=null;" + Constants.VEHICLE_NEWLINE +
            "var fire_button=null;" + Constants.VEHICLE_NEWLINE +
            "var water_button=null;" + Constants.VEHICLE_NEWLINE +
            "var recovery_button=null;" + Constants.VEHICLE_NEWLINE +
            "var show_roof_str = '';" + Constants.VEHICLE_NEWLINE +
            "var hide_roof_str = '';" + Constants.VEHICLE_NEWLINE +
            "var show_side_str = '';" + Constants.VEHICLE_NEWLINE +
            "var hide_side_str = '';" + Constants.VEHICLE_NEWLINE +
            "var show_seats_str = '';" + Constants.VEHICLE_NEWLINE +
            "var hide_seats_str = '';" + Constants.VEHICLE_NEWLINE +
            "var show_deac_str = '';" + Constants.VEHICLE_NEWLINE +
            "var hide_deac_str = '';" + Constants.VEHICLE_NEWLINE +
            "var show_fire_str = '';" + Constants.VEHICLE_NEWLINE +
            "var hide_fire_str = '';" + Constants.VEHICLE_NEWLINE +
            "var show_water_str = '';" + Constants.VEHICLE_NEWLINE +
            "var hide_water_str = '';" + Constants.VEHICLE_NEWLINE +
            "var show_legend_str = '';" + Constants.VEHICLE_NEWLINE +
            "var hide_legend_str = '';" + Constants.VEHICLE_NEWLINE +
            "var show_recovery_str = '';" + Constants.VEHICLE_NEWLINE +
            "var hide_recovery_str = '';" + Constants.VEHICLE_NEWLINE +
            "var show_intro_str = '';" + Constants.VEHICLE_NEWLINE +
            "var hide_intro_str = '';" + Constants.VEHICLE_NEWLINE + Constants.VEHICLE_NEWLINE +
            "var FILL_TITLEBAR_DZ=\"{0};\";" + Constants.VEHICLE_NEWLINE + Constants.VEHICLE_NEWLINE +
            "var alt_fire_element_id=\"\";" + Constants.VEHICLE_NEWLINE + Constants.VEHICLE_NEWLINE;

        /// <summary>
        /// {0} becomes the literal true or false, {1} the right-hand-drive deactivate group id and
        /// {2} the default one. With is_rhd true, the RHD id is tried first, and the default id is
        /// used when that element is missing or is_rhd is false. The caller must pass the eighteen
        /// caption strings as show/hide pairs in parameter order. Each mode lookup relies on
        /// setAttribute throwing when getElementById returned null: the catch disables the button,
        /// and the later != null test then skips re-enabling it. When grp-AW-FIRE is missing,
        /// getHVBATTERY supplies an alternate fire element. Intro is the one mode left open at
        /// start, with its id already pushed onto introwindows.
        /// </summary>
        private const string IDS_SVG_JS_INITSVGVARS =
            "function initSVGvars(show_roof, hide_roof, show_side, hide_side, show_seats, hide_seats, show_deac, hide_deac, show_fire, hide_fire, show_water, hide_water, show_legend, hide_legend, show_recovery, hide_recovery, show_intro, hide_intro)" + Constants.VEHICLE_NEWLINE +
            "{{" + Constants.VEHICLE_NEWLINE +
            "  var is_rhd = {0};" + Constants.VEHICLE_NEWLINE +
            "  if(is_rhd) deactivate_layer_object = document.getElementById('{1}');" + Constants.VEHICLE_NEWLINE +
            "  if(!deactivate_layer_object) deactivate_layer_object = document.getElementById('{2}');" + Constants.VEHICLE_NEWLINE + Constants.VEHICLE_NEWLINE +

            // Hide temp layer (if present)
            "  try" + Constants.VEHICLE_NEWLINE +
            "  {{" + Constants.VEHICLE_NEWLINE +
            "    document.getElementById(\"grp-0\").setAttribute(\"style\", \"display:none;\");" + Constants.VEHICLE_NEWLINE +
            "  }}" + Constants.VEHICLE_NEWLINE +
            "  catch(theExeption)" + Constants.VEHICLE_NEWLINE +
            "  {{}}" + Constants.VEHICLE_NEWLINE +

            "  show_roof_str = show_roof;" + Constants.VEHICLE_NEWLINE +
            "  hide_roof_str = hide_roof;" + Constants.VEHICLE_NEWLINE +
            "  show_side_str = show_side;" + Constants.VEHICLE_NEWLINE +
            "  hide_side_str = hide_side;" + Constants.VEHICLE_NEWLINE +
            "  show_seats_str = show_seats;" + Constants.VEHICLE_NEWLINE +
            "  hide_seats_str = hide_seats;" + Constants.VEHICLE_NEWLINE +
            "  show_deac_str = show_deac;" + Constants.VEHICLE_NEWLINE +
            "  hide_deac_str = hide_deac;" + Constants.VEHICLE_NEWLINE +
            "  show_fire_str = show_fire;" + Constants.VEHICLE_NEWLINE +
            "  hide_fire_str = hide_fire;" + Constants.VEHICLE_NEWLINE +
            "  show_water_str = show_water;" + Constants.VEHICLE_NEWLINE +
            "  hide_water_str = hide_water;" + Constants.VEHICLE_NEWLINE +
            "  show_legend_str = show_legend;" + Constants.VEHICLE_NEWLINE +
            "  hide_legend_str = hide_legend;" + Constants.VEHICLE_NEWLINE +
            "  show_recovery_str = show_recovery;" + Constants.VEHICLE_NEWLINE +
            "  hide_recovery_str = hide_recovery;" + Constants.VEHICLE_NEWLINE +
            "  show_intro_str = show_intro;" + Constants.VEHICLE_NEWLINE +
            "  hide_intro_str = hide_intro;" + Constants.VEHICLE_NEWLINE + Constants.VEHICLE_NEWLINE +

            "  deactivate_button=document.getElementById(\"deactivate_button\");" + Constants.VEHICLE_NEWLINE +
            "  if(deactivate_button) {{" + Constants.VEHICLE_NEWLINE +
            "    try" + Constants.VEHICLE_NEWLINE +
            "    {{" + Constants.VEHICLE_NEWLINE +
            "      deactivate_layer_object.setAttribute(\"style\", \"display:none;\");" + Constants.VEHICLE_NEWLINE +
            "    }}" + Constants.VEHICLE_NEWLINE +
            "    catch(theExeption)" + Constants.VEHICLE_NEWLINE +
            "    {{" + Constants.VEHICLE_NEWLINE +
            "      deactivate_button.disabled=true;" + Constants.VEHICLE_NEWLINE +
            "    }}" + Constants.VEHICLE_NEWLINE +
            "    if(deactivate_layer_object!=null)" + Constants.VEHICLE_NEWLINE +
            "    {{" + Constants.VEHICLE_NEWLINE +
            "      document.getElementById(\"grp-DEACTIVATEBORDER\").setAttribute(\"style\", \"display:none;\");" + Constants.VEHICLE_NEWLINE +
            "      deactivate_layer_object.setAttribute(\"style\", \"display:none;\");" + Constants.VEHICLE_NEWLINE +
            "      deactivate_layer=false;" + Constants.VEHICLE_NEWLINE +
            "      deactivate_flag=false;" + Constants.VEHICLE_NEWLINE +
            "      deactivate_button.disabled=false;" + Constants.VEHICLE_NEWLINE +
            "      deactivate_button.setAttribute(\"style\", \"display:inline;\");" + Constants.VEHICLE_NEWLINE +
            "      document.getElementById(\"frame-btn-deactivate\").setAttribute(\"class\", \"fillstyleButtonOff\");" + Constants.VEHICLE_NEWLINE +
            "      document.getElementById(\"txt-btn-deactivate\").setAttribute(\"class\", \"textstyleButtonOff\");" + Constants.VEHICLE_NEWLINE +
            "    }}" + Constants.VEHICLE_NEWLINE +
            "  }}" + Constants.VEHICLE_NEWLINE +

            "  intro_button=document.getElementById(\"intro_button\");" + Constants.VEHICLE_NEWLINE +
            "  if(intro_button) {{" + Constants.VEHICLE_NEWLINE +
            "    try" + Constants.VEHICLE_NEWLINE +
            "    {{" + Constants.VEHICLE_NEWLINE +
            "      intro_layer_object=document.getElementById(\"grp-AW-INTROVIEW\");" + Constants.VEHICLE_NEWLINE +
            "      intro_layer_object.setAttribute(\"style\", \"display:none;\");" + Constants.VEHICLE_NEWLINE +
            "    }}" + Constants.VEHICLE_NEWLINE +
            "    catch(theExeption)" + Constants.VEHICLE_NEWLINE +
            "    {{" + Constants.VEHICLE_NEWLINE +
            "      intro_button.disabled=true;" + Constants.VEHICLE_NEWLINE +
            "    }}" + Constants.VEHICLE_NEWLINE +
            "    if(intro_layer_object!=null)" + Constants.VEHICLE_NEWLINE +
            "    {{" + Constants.VEHICLE_NEWLINE +
            "      document.getElementById(\"grp-INTROVIEWBORDER\").setAttribute(\"style\", \"display:inline;\");" + Constants.VEHICLE_NEWLINE +
            "      document.getElementById(\"grp-AW-INTROVIEW\").setAttribute(\"style\", \"display:inline;\");" + Constants.VEHICLE_NEWLINE +
            "      intro_layer=true;" + Constants.VEHICLE_NEWLINE +
            "      intro_flag=true;" + Constants.VEHICLE_NEWLINE +
            "      intro_button.disabled=false;" + Constants.VEHICLE_NEWLINE +
            "      intro_button.setAttribute(\"style\", \"display:inline;\");" + Constants.VEHICLE_NEWLINE +
            "      document.getElementById(\"frame-btn-intro\").setAttribute(\"class\", \"fillstyleButtonOnDZ\");" + Constants.VEHICLE_NEWLINE +
            "      document.getElementById(\"txt-btn-intro\").setAttribute(\"class\", \"textstyleButtonOn\");" + Constants.VEHICLE_NEWLINE +
            "      introwindows.push(\"grp-AW-INTROVIEW\");" + Constants.VEHICLE_NEWLINE +
            "    }}" + Constants.VEHICLE_NEWLINE +
            "  }}" + Constants.VEHICLE_NEWLINE +

            "  fire_button = document.getElementById(\"fire_button\");" + Constants.VEHICLE_NEWLINE +
            "  try" + Constants.VEHICLE_NEWLINE +
            "  {{" + Constants.VEHICLE_NEWLINE +
            "    fire_layer_object = document.getElementById(\"grp-AW-FIRE\");" + Constants.VEHICLE_NEWLINE +
            "    fire_layer_object.setAttribute(\"style\", \"display:none;\");" + Constants.VEHICLE_NEWLINE +
            "  }}" + Constants.VEHICLE_NEWLINE +
            "  catch (theExeption)" + Constants.VEHICLE_NEWLINE +
            "  {{" + Constants.VEHICLE_NEWLINE +
            "    alt_fire_element_id = getHVBATTERY();" + Constants.VEHICLE_NEWLINE +
            "    if(alt_fire_element_id == \"\")" + Constants.VEHICLE_NEWLINE +
            "    {{" + Constants.VEHICLE_NEWLINE +
            "      fire_button.disabled = true;" + Constants.VEHICLE_NEWLINE +
            "    }}" + Constants.VEHICLE_NEWLINE +
            "    else" + Constants.VEHICLE_NEWLINE +
            "    {{" + Constants.VEHICLE_NEWLINE +
            "      fire_layer_object = document.getElementById(alt_fire_element_id);" + Constants.VEHICLE_NEWLINE +
            "      fire_layer_object.setAttribute(\"style\", \"display:none;\");" + Constants.VEHICLE_NEWLINE +
            "    }}" + Constants.VEHICLE_NEWLINE +
            "  }}" + Constants.VEHICLE_NEWLINE +
            "  if (fire_layer_object != null)" + Constants.VEHICLE_NEWLINE +
            "  {{" + Constants.VEHICLE_NEWLINE +
            "    if(alt_fire_element_id == \"\")" + Constants.VEHICLE_NEWLINE +
            "    {{" + Constants.VEHICLE_NEWLINE +
            "      document.getElementById(\"grp-FIREBORDER\").setAttribute(\"style\", \"display:none;\");" + Constants.VEHICLE_NEWLINE +
            "      document.getElementById(\"grp-AW-FIRE\").setAttribute(\"style\", \"display:none;\");" + Constants.VEHICLE_NEWLINE +
            "    }}" + Constants.VEHICLE_NEWLINE +
            "    fire_layer = false;" + Constants.VEHICLE_NEWLINE +
            "    fire_flag = false;" + Constants.VEHICLE_NEWLINE +
            "    fire_button.disabled = false;" + Constants.VEHICLE_NEWLINE +
            "    fire_button.setAttribute(\"style\", \"display:inline;\");" + Constants.VEHICLE_NEWLINE +
            "    document.getElementById(\"frame-btn-fire\").setAttribute(\"class\", \"fillstyleButtonOff\");" + Constants.VEHICLE_NEWLINE +
            "    document.getElementById(\"txt-btn-fire\").setAttribute(\"class\", \"textstyleButtonOff\");" + Constants.VEHICLE_NEWLINE +
            "  }}" + Constants.VEHICLE_NEWLINE +

            "  water_button = document.getElementById(\"water_button\");" + Constants.VEHICLE_NEWLINE +
            "  try" + Constants.VEHICLE_NEWLINE +
            "  {{" + Constants.VEHICLE_NEWLINE +
            "    water_layer_object = document.getElementById(\"grp-AW-WATER\");" + Constants.VEHICLE_NEWLINE +
            "    water_layer_object.setAttribute(\"style\", \"display:none;\");" + Constants.VEHICLE_NEWLINE +
            "  }}" + Constants.VEHICLE_NEWLINE +
            "  catch (theExeption)" + Constants.VEHICLE_NEWLINE +
            "  {{" + Constants.VEHICLE_NEWLINE +
            "    water_button.disabled = true;" + Constants.VEHICLE_NEWLINE +
            "  }}" + Constants.VEHICLE_NEWLINE +
            "  if (water_layer_object != null)" + Constants.VEHICLE_NEWLINE +
            "  {{" + Constants.VEHICLE_NEWLINE +
            "    document.getElementById(\"grp-WATERBORDER\").setAttribute(\"style\", \"display:none;\");" + Constants.VEHICLE_NEWLINE +
            "    document.getElementById(\"grp-AW-WATER\").setAttribute(\"style\", \"display:none;\");" + Constants.VEHICLE_NEWLINE +
            "    water_layer = false;" + Constants.VEHICLE_NEWLINE +
            "    water_flag = false;" + Constants.VEHICLE_NEWLINE +
            "    water_button.disabled = false;" + Constants.VEHICLE_NEWLINE +
            "    water_button.setAttribute(\"style\", \"display:inline;\");" + Constants.VEHICLE_NEWLINE +
            "    document.getElementById(\"frame-btn-water\").setAttribute(\"class\", \"fillstyleButtonOff\");" + Constants.VEHICLE_NEWLINE +
            "    document.getElementById(\"txt-btn-water\").setAttribute(\"class\", \"textstyleButtonOff\");" + Constants.VEHICLE_NEWLINE +
            "  }}" + Constants.VEHICLE_NEWLINE +

            "  recovery_button = document.getElementById(\"recovery_button\");" + Constants.VEHICLE_NEWLINE +
            "  if(recovery_button)" + Constants.VEHICLE_NEWLINE +
            "  {{" + Constants.VEHICLE_NEWLINE +
            "    try" + Constants.VEHICLE_NEWLINE +
            "    {{" + Constants.VEHICLE_NEWLINE +
            "      recovery_layer_object = document.getElementById(\"grp-AW-RECOVERY\");" + Constants.VEHICLE_NEWLINE +
            "      recovery_layer_object.setAttribute(\"style\", \"display:none;\");" + Constants.VEHICLE_NEWLINE +
            "    }}" + Constants.VEHICLE_NEWLINE +
            "    catch (theExeption)" + Constants.VEHICLE_NEWLINE +
            "    {{" + Constants.VEHICLE_NEWLINE +
            "      recovery_button.disabled = true;" + Constants.VEHICLE_NEWLINE +
            "    }}" + Constants.VEHICLE_NEWLINE +
            "  }}" + Constants.VEHICLE_NEWLINE +
            "  if (recovery_layer_object != null)" + Constants.VEHICLE_NEWLINE +
            "  {{" + Constants.VEHICLE_NEWLINE +
            "    document.getElementById(\"grp-RECOVERYBORDER\").setAttribute(\"style\", \"display:none;\");" + Constants.VEHICLE_NEWLINE +
            "    document.getElementById(\"grp-AW-RECOVERY\").setAttribute(\"style\", \"display:none;\");" + Constants.VEHICLE_NEWLINE +
            "    recovery_layer = false;" + Constants.VEHICLE_NEWLINE +
            "    recovery_flag = false;" + Constants.VEHICLE_NEWLINE +
            "    recovery_button.disabled = false;" + Constants.VEHICLE_NEWLINE +
            "    recovery_button.setAttribute(\"style\", \"display:inline;\");" + Constants.VEHICLE_NEWLINE +
            "    document.getElementById(\"frame-btn-recovery\").setAttribute(\"class\", \"fillstyleButtonOff\");" + Constants.VEHICLE_NEWLINE +
            "    document.getElementById(\"txt-btn-recovery\").setAttribute(\"class\", \"textstyleButtonOff\");" + Constants.VEHICLE_NEWLINE +
            "  }}" + Constants.VEHICLE_NEWLINE +

            "  legend_button=document.getElementById(\"legend_button\");" + Constants.VEHICLE_NEWLINE +
            "  try" + Constants.VEHICLE_NEWLINE +
            "  {{" + Constants.VEHICLE_NEWLINE +
            "    var legend_button_caption = document.getElementById(\"txt-btn-legend\").firstChild.nodeValue;" + Constants.VEHICLE_NEWLINE +
            "    if(legend_button_caption==null || legend_button_caption==\"\")" + Constants.VEHICLE_NEWLINE +
            "    {{" + Constants.VEHICLE_NEWLINE +
            "      legend_button.disabled=true;" + Constants.VEHICLE_NEWLINE +
            "      legend_button.setAttribute(\"style\", \"display:none;\");" + Constants.VEHICLE_NEWLINE +
            "    }}" + Constants.VEHICLE_NEWLINE +
            "    else" + Constants.VEHICLE_NEWLINE +
            "    {{" + Constants.VEHICLE_NEWLINE +
            "      legend_button.disabled=false;" + Constants.VEHICLE_NEWLINE +
            "      legend_button.setAttribute(\"style\", \"display:inline;\");" + Constants.VEHICLE_NEWLINE +
            "    }}" + Constants.VEHICLE_NEWLINE +
            "  }}" + Constants.VEHICLE_NEWLINE +
            "  catch(theExeption)" + Constants.VEHICLE_NEWLINE +
            "  {{" + Constants.VEHICLE_NEWLINE +
            "    legend_button.disabled=true;" + Constants.VEHICLE_NEWLINE +
            "    legend_button.setAttribute(\"style\", \"display:none;\");" + Constants.VEHICLE_NEWLINE +
            "  }}" + Constants.VEHICLE_NEWLINE +

            "  var headerElement = document.getElementById('txt-crsheader-1');" + Constants.VEHICLE_NEWLINE +
            "  if (headerElement) {{ var box = headerElement.getBBox(); if(box.x * 2 + box.width > {3}) {{ headerElement.setAttribute('lengthAdjust', 'spacingAndGlyphs'); headerElement.setAttribute('textLength', ({3} - box.x * 2)); }} }}" + Constants.VEHICLE_NEWLINE +

            "}}" + Constants.VEHICLE_NEWLINE;

        /// <summary>
        /// Appended with plain Append, so its braces stay single. searchElement builds ids as
        /// idStart + i + idEnd for i from 1 to 9, because the loop stops before 10. It returns the
        /// id of the first element that exists, or an empty string when none of the nine do. For
        /// example, the body search tries grp-AW-HVELECTROBODY-ref-1-sym-BATTERYPACKBODY, then the
        /// same id with -ref-2-, and so on. getHVBATTERY searches the body ids first and the roof
        /// ids only when the body search comes back empty. initSVGvars stores the result in
        /// alt_fire_element_id, where an empty string means the standard grp-AW-FIRE group is in
        /// use or fire is unavailable.
        /// </summary>
        private const string IDS_SVG_JS_GET_HVBATTERY =
            "function getHVBATTERY()" + Constants.VEHICLE_NEWLINE +
            "{" + Constants.VEHICLE_NEWLINE +
            "  var id = searchElement(\"grp-AW-HVELECTROBODY-ref-\", \"-sym-BATTERYPACKBODY\");" + Constants.VEHICLE_NEWLINE +
            "  if(id == \"\")" + Constants.VEHICLE_NEWLINE +
            "  {" + Constants.VEHICLE_NEWLINE +
            "    id = searchElement(\"grp-AW-HVELECTROROOF-ref-\", \"-sym-BATTERYPACKROOF\");" + Constants.VEHICLE_NEWLINE +
            "  }" + Constants.VEHICLE_NEWLINE +
            "  return id;" + Constants.VEHICLE_NEWLINE +
            "}" + Constants.VEHICLE_NEWLINE + 
            "function searchElement(idStart, idEnd)" + Constants.VEHICLE_NEWLINE +
            "{" + Constants.VEHICLE_NEWLINE +
            "  var found = false;" + Constants.VEHICLE_NEWLINE +
            "  for (var i = 1, length = 10; i < length; i++)" + Constants.VEHICLE_NEWLINE +
            "  {" + Constants.VEHICLE_NEWLINE +
            "    var elementId = idStart.concat(i, idEnd);" + Constants.VEHICLE_NEWLINE +
            "    child = document.getElementById(elementId);" + Constants.VEHICLE_NEWLINE +
            "    if(child != null)" + Constants.VEHICLE_NEWLINE +
            "    {" + Constants.VEHICLE_NEWLINE +
            "        found = true;" + Constants.VEHICLE_NEWLINE +
            "        break;" + Constants.VEHICLE_NEWLINE +
            "    }" + Constants.VEHICLE_NEWLINE +
            "  }" + Constants.VEHICLE_NEWLINE +
            "  if(found)" + Constants.VEHICLE_NEWLINE +
            "  {" + Constants.VEHICLE_NEWLINE +
            "    return child.id;" + Constants.VEHICLE_NEWLINE +
            "  }" + Constants.VEHICLE_NEWLINE +
            "  else" + Constants.VEHICLE_NEWLINE +
            "  {" + Constants.VEHICLE_NEWLINE +
            "    return \"\";" + Constants.VEHICLE_NEWLINE +
            "  }" + Constants.VEHICLE_NEWLINE +
            "}" + Constants.VEHICLE_NEWLINE;

        /// <summary>
        /// Takes one of roof, side, seat, legend, deactivate, intro, fire, water or recovery; any
        /// other value only triggers ResetViewPort. Roof, side and seat flip their group's display,
        /// the button classes and the caption: turning a layer on shows its hide_ caption, turning
        /// it off its show_ caption. The five mode cases do nothing while their cached object is
        /// null. Otherwise they first close every attribute window and picture. If the mode is
        /// open, they call its hide function and grey the title bar. If not, they hide the legend
        /// and every other open mode, show this one, push its id, colour the title bar and notify
        /// the host.
        /// </summary>
        private const string IDS_SVG_JS_SETSVG =
            "function setSVG(layer)" + Constants.VEHICLE_NEWLINE +
            "{" + Constants.VEHICLE_NEWLINE +
            "  var caption=\"\";" + Constants.VEHICLE_NEWLINE +
            "  var index=0;" + Constants.VEHICLE_NEWLINE +

            "  ResetViewPort();" + Constants.VEHICLE_NEWLINE +

            "  switch(layer)" + Constants.VEHICLE_NEWLINE +
            "  {" + Constants.VEHICLE_NEWLINE +
            "  case \"roof\":" + Constants.VEHICLE_NEWLINE +
            "    caption=document.getElementById(\"txt-btn-roof\").firstChild.nodeValue;" + Constants.VEHICLE_NEWLINE +
            "    if(!roof_layer)" + Constants.VEHICLE_NEWLINE +
            "    {" + Constants.VEHICLE_NEWLINE +
            "      document.getElementById(\"grp-ROOF\").setAttribute(\"style\", \"display:inline;\");" + Constants.VEHICLE_NEWLINE +
            "      roof_layer=true;" + Constants.VEHICLE_NEWLINE +
            "      document.getElementById(\"frame-btn-roof\").setAttribute(\"class\", \"fillstyleButtonOn\");" + Constants.VEHICLE_NEWLINE +
            "      document.getElementById(\"txt-btn-roof\").setAttribute(\"class\", \"textstyleButtonOn\");" + Constants.VEHICLE_NEWLINE +
            "      caption=hide_roof_str;" + Constants.VEHICLE_NEWLINE +
            "    }" + Constants.VEHICLE_NEWLINE +
            "    else" + Constants.VEHICLE_NEWLINE +
            "    {" + Constants.VEHICLE_NEWLINE +
            "      document.getElementById(\"grp-ROOF\").setAttribute(\"style\", \"display:none;\");" + Constants.VEHICLE_NEWLINE +
            "      roof_layer=false;" + Constants.VEHICLE_NEWLINE +
            "      document.getElementById(\"frame-btn-roof\").setAttribute(\"class\", \"fillstyleButtonOff\");" + Constants.VEHICLE_NEWLINE +
            "      document.getElementById(\"txt-btn-roof\").setAttribute(\"class\", \"textstyleButtonOff\");" + Constants.VEHICLE_NEWLINE +
            "      caption=show_roof_str;" + Constants.VEHICLE_NEWLINE +
            "    }" + Constants.VEHICLE_NEWLINE +
            "    document.getElementById(\"txt-btn-roof\").firstChild.nodeValue=caption;" + Constants.VEHICLE_NEWLINE +
            "    break;" + Constants.VEHICLE_NEWLINE +

            "  case \"side\":" + Constants.VEHICLE_NEWLINE +
            "    caption=document.getElementById(\"txt-btn-side\").firstChild.nodeValue;" + Constants.VEHICLE_NEWLINE +
            "    if(!side_layer)" + Constants.VEHICLE_NEWLINE +
            "    {" + Constants.VEHICLE_NEWLINE +
            "      document.getElementById(\"grp-SIDE\").setAttribute(\"style\", \"display:inline;\");" + Constants.VEHICLE_NEWLINE +
            "      side_layer=true;" + Constants.VEHICLE_NEWLINE +
            "      document.getElementById(\"frame-btn-side\").setAttribute(\"class\", \"fillstyleButtonOn\");" + Constants.VEHICLE_NEWLINE +
            "      document.getElementById(\"txt-btn-side\").setAttribute(\"class\", \"textstyleButtonOn\");" + Constants.VEHICLE_NEWLINE +
            "      caption=hide_side_str;" + Constants.VEHICLE_NEWLINE +
            "    }" + Constants.VEHICLE_NEWLINE +
            "    else" + Constants.VEHICLE_NEWLINE +
            "    {" + Constants.VEHICLE_NEWLINE +
            "      document.getElementById(\"grp-SIDE\").setAttribute(\"style\", \"display:none;\");" + Constants.VEHICLE_NEWLINE +
            "      side_layer=false;" + Constants.VEHICLE_NEWLINE +
            "      document.getElementById(\"frame-btn-side\").setAttribute(\"class\", \"fillstyleButtonOff\");" + Constants.VEHICLE_NEWLINE +
            "      document.getElementById(\"txt-btn-side\").setAttribute(\"class\", \"textstyleButtonOff\");" + Constants.VEHICLE_NEWLINE +
            "      caption=show_side_str;" + Constants.VEHICLE_NEWLINE +
            "    }" + Constants.VEHICLE_NEWLINE +
            "    document.getElementById(\"txt-btn-side\").firstChild.nodeValue=caption;" + Constants.VEHICLE_NEWLINE +
            "    break;" + Constants.VEHICLE_NEWLINE +

            "  case \"seat\":" + Constants.VEHICLE_NEWLINE +
            "    caption=document.getElementById(\"txt-btn-seat\").firstChild.nodeValue;" + Constants.VEHICLE_NEWLINE +
            "    if(!seat_layer)" + Constants.VEHICLE_NEWLINE +
            "    {" + Constants.VEHICLE_NEWLINE +
            "      document.getElementById(\"grp-SEAT\").setAttribute(\"style\", \"display:inline;\");" + Constants.VEHICLE_NEWLINE +
            "      seat_layer=true;" + Constants.VEHICLE_NEWLINE +
            "      document.getElementById(\"frame-btn-seat\").setAttribute(\"class\", \"fillstyleButtonOn\");" + Constants.VEHICLE_NEWLINE +
            "      document.getElementById(\"txt-btn-seat\").setAttribute(\"class\", \"textstyleButtonOn\");" + Constants.VEHICLE_NEWLINE +
            "      caption=hide_seats_str;" + Constants.VEHICLE_NEWLINE +
            "    }" + Constants.VEHICLE_NEWLINE +
            "    else" + Constants.VEHICLE_NEWLINE +
            "    {" + Constants.VEHICLE_NEWLINE +
            "      document.getElementById(\"grp-SEAT\").setAttribute(\"style\", \"display:none;\");" + Constants.VEHICLE_NEWLINE +
            "      seat_layer=false;" + Constants.VEHICLE_NEWLINE +
            "      document.getElementById(\"frame-btn-seat\").setAttribute(\"class\", \"fillstyleButtonOff\");" + Constants.VEHICLE_NEWLINE +
            "      document.getElementById(\"txt-btn-seat\").setAttribute(\"class\", \"textstyleButtonOff\");" + Constants.VEHICLE_NEWLINE +
            "      caption=show_seats_str;" + Constants.VEHICLE_NEWLINE +
            "    }" + Constants.VEHICLE_NEWLINE +
            "    document.getElementById(\"txt-btn-seat\").firstChild.nodeValue=caption;" + Constants.VEHICLE_NEWLINE +
            "    break;" + Constants.VEHICLE_NEWLINE +

            "  case \"legend\":" + Constants.VEHICLE_NEWLINE +
            "    if(!legend_layer)" + Constants.VEHICLE_NEWLINE +
            "    {" + Constants.VEHICLE_NEWLINE +
            "      showLegend();" + Constants.VEHICLE_NEWLINE +
            "    }" + Constants.VEHICLE_NEWLINE +
            "    else" + Constants.VEHICLE_NEWLINE +
            "    {" + Constants.VEHICLE_NEWLINE +
            "      hideLegend();" + Constants.VEHICLE_NEWLINE +
            "    }" + Constants.VEHICLE_NEWLINE +
            "    break;" + Constants.VEHICLE_NEWLINE +

            "  case \"deactivate\":" + Constants.VEHICLE_NEWLINE +
            "    if(deactivate_layer_object!=null)" + Constants.VEHICLE_NEWLINE +
            "    {" + Constants.VEHICLE_NEWLINE +
            "      document.getElementById(\"grp-ATTRIBUTEBORDER\").setAttribute(\"style\", \"display:none;\");" + Constants.VEHICLE_NEWLINE +
            "      while(attribwindows.length>0)" + Constants.VEHICLE_NEWLINE +
            "      {" + Constants.VEHICLE_NEWLINE +
            "        document.getElementById(attribwindows.pop()).setAttribute(\"style\", \"display:none;\");" + Constants.VEHICLE_NEWLINE +
            "        attribwindows_risc.pop();" + Constants.VEHICLE_NEWLINE +
            "      }" + Constants.VEHICLE_NEWLINE +

            "      while(pictures.length>0)" + Constants.VEHICLE_NEWLINE +
            "      {" + Constants.VEHICLE_NEWLINE +
            "        document.getElementById(pictures.pop()).setAttribute(\"style\", \"display:none;\");" + Constants.VEHICLE_NEWLINE +
            "      }" + Constants.VEHICLE_NEWLINE +

            "      if(!deactivate_layer)" + Constants.VEHICLE_NEWLINE +
            "      {" + Constants.VEHICLE_NEWLINE +
            "        if(legend_layer)" + Constants.VEHICLE_NEWLINE +
            "        {" + Constants.VEHICLE_NEWLINE +
            "          hideLegend();" + Constants.VEHICLE_NEWLINE +
            "        }" + Constants.VEHICLE_NEWLINE +

            "        if(intro_layer && intro_layer_object!=null)" + Constants.VEHICLE_NEWLINE +
            "        {" + Constants.VEHICLE_NEWLINE +
            "          hideIntro();" + Constants.VEHICLE_NEWLINE +
            "        }" + Constants.VEHICLE_NEWLINE +

            "        if (fire_layer && fire_layer_object != null)" + Constants.VEHICLE_NEWLINE +
            "        {" + Constants.VEHICLE_NEWLINE +
            "          hideFire();" + Constants.VEHICLE_NEWLINE +
            "        }" + Constants.VEHICLE_NEWLINE +
            "        if (water_layer && water_layer_object != null)" + Constants.VEHICLE_NEWLINE +
            "        {" + Constants.VEHICLE_NEWLINE +
            "          hideWater();" + Constants.VEHICLE_NEWLINE +
            "        }" + Constants.VEHICLE_NEWLINE +
            "        if (recovery_layer && recovery_layer_object != null)" + Constants.VEHICLE_NEWLINE +
            "        {" + Constants.VEHICLE_NEWLINE +
            "          hideRecovery();" + Constants.VEHICLE_NEWLINE +
            "        }" + Constants.VEHICLE_NEWLINE +
            "        document.getElementById(\"grp-DEACTIVATEBORDER\").setAttribute(\"style\", \"display:inline;\");" + Constants.VEHICLE_NEWLINE +
            "        deactivate_layer_object.setAttribute(\"style\", \"display:inline;\");" + Constants.VEHICLE_NEWLINE +
            "        ExternalNotify('onclick: ' + deactivate_layer_object.id);" + Constants.VEHICLE_NEWLINE +
            "        document.getElementById(\"sym-TITLEBAR\").setAttribute(\"style\", \"fill: \"+FILL_TITLEBAR_DZ);" + Constants.VEHICLE_NEWLINE +
            "        deactivate_layer=true;" + Constants.VEHICLE_NEWLINE +
            "        deactivate_flag=true;" + Constants.VEHICLE_NEWLINE +
            "        document.getElementById(\"frame-btn-deactivate\").setAttribute(\"class\", \"fillstyleButtonOnDZ\");" + Constants.VEHICLE_NEWLINE +
            "        document.getElementById(\"txt-btn-deactivate\").setAttribute(\"class\", \"textstyleButtonOn\");" + Constants.VEHICLE_NEWLINE +
            "        caption=document.getElementById(\"txt-btn-deactivate\").firstChild.nodeValue;" + Constants.VEHICLE_NEWLINE +
            "        caption=hide_deac_str;" + Constants.VEHICLE_NEWLINE +
            "        document.getElementById(\"txt-btn-deactivate\").firstChild.nodeValue=caption;" + Constants.VEHICLE_NEWLINE +
            "        deactwindows.push(deactivate_layer_object.id);" + Constants.VEHICLE_NEWLINE +
            "      }" + Constants.VEHICLE_NEWLINE +
            "      else" + Constants.VEHICLE_NEWLINE +
            "      {" + Constants.VEHICLE_NEWLINE +
            "        hideDeactivate();" + Constants.VEHICLE_NEWLINE +
            "        document.getElementById(\"sym-TITLEBAR\").setAttribute(\"style\", \"fill: gray;\");" + Constants.VEHICLE_NEWLINE +
            "      }" + Constants.VEHICLE_NEWLINE +
            "    }" + Constants.VEHICLE_NEWLINE +
            "    break;" + Constants.VEHICLE_NEWLINE +

            "  case \"intro\":" + Constants.VEHICLE_NEWLINE +
            "    if(intro_layer_object!=null)" + Constants.VEHICLE_NEWLINE +
            "    {" + Constants.VEHICLE_NEWLINE +
            "      document.getElementById(\"grp-ATTRIBUTEBORDER\").setAttribute(\"style\", \"display:none;\");" + Constants.VEHICLE_NEWLINE +
            "      while(attribwindows.length>0)" + Constants.VEHICLE_NEWLINE +
            "      {" + Constants.VEHICLE_NEWLINE +
            "        document.getElementById(attribwindows.pop()).setAttribute(\"style\", \"display:none;\");" + Constants.VEHICLE_NEWLINE +
            "        attribwindows_risc.pop();" + Constants.VEHICLE_NEWLINE +
            "      }" + Constants.VEHICLE_NEWLINE +
            "      while(pictures.length>0)" + Constants.VEHICLE_NEWLINE +
            "      {" + Constants.VEHICLE_NEWLINE +
            "        document.getElementById(pictures.pop()).setAttribute(\"style\", \"display:none;\");" + Constants.VEHICLE_NEWLINE +
            "      }" + Constants.VEHICLE_NEWLINE +
            "      if(!intro_layer)" + Constants.VEHICLE_NEWLINE +
            "      {" + Constants.VEHICLE_NEWLINE +
            "        if(legend_layer)" + Constants.VEHICLE_NEWLINE +
            "        {" + Constants.VEHICLE_NEWLINE +
            "          hideLegend();" + Constants.VEHICLE_NEWLINE +
            "        }" + Constants.VEHICLE_NEWLINE +

            "        if(deactivate_layer && deactivate_layer_object!=null)" + Constants.VEHICLE_NEWLINE +
            "        {" + Constants.VEHICLE_NEWLINE +
            "          hideDeactivate();" + Constants.VEHICLE_NEWLINE +
            "        }" + Constants.VEHICLE_NEWLINE +
            "        if (fire_layer && fire_layer_object != null)" + Constants.VEHICLE_NEWLINE +
            "        {" + Constants.VEHICLE_NEWLINE +
            "          hideFire();" + Constants.VEHICLE_NEWLINE +
            "        }" + Constants.VEHICLE_NEWLINE +
            "        if (water_layer && water_layer_object != null)" + Constants.VEHICLE_NEWLINE +
            "        {" + Constants.VEHICLE_NEWLINE +
            "          hideWater();" + Constants.VEHICLE_NEWLINE +
            "        }" + Constants.VEHICLE_NEWLINE +
            "        if (recovery_layer && recovery_layer_object != null)" + Constants.VEHICLE_NEWLINE +
            "        {" + Constants.VEHICLE_NEWLINE +
            "          hideRecovery();" + Constants.VEHICLE_NEWLINE +
            "        }" + Constants.VEHICLE_NEWLINE +
            "        document.getElementById(\"grp-INTROVIEWBORDER\").setAttribute(\"style\", \"display:inline;\");" + Constants.VEHICLE_NEWLINE +
            "        intro_layer_object.setAttribute(\"style\", \"display:inline;\");" + Constants.VEHICLE_NEWLINE +
            "        ExternalNotify('onclick: ' + intro_layer_object.id);" + Constants.VEHICLE_NEWLINE +
            "        document.getElementById(\"sym-TITLEBAR\").setAttribute(\"style\", \"fill: \"+FILL_TITLEBAR_DZ);" + Constants.VEHICLE_NEWLINE +
            "        intro_layer=true;" + Constants.VEHICLE_NEWLINE +
            "        intro_flag=true;" + Constants.VEHICLE_NEWLINE +
            "        document.getElementById(\"frame-btn-intro\").setAttribute(\"class\", \"fillstyleButtonOnDZ\");" + Constants.VEHICLE_NEWLINE +
            "        document.getElementById(\"txt-btn-intro\").setAttribute(\"class\", \"textstyleButtonOn\");" + Constants.VEHICLE_NEWLINE +
            "        caption=document.getElementById(\"txt-btn-intro\").firstChild.nodeValue;" + Constants.VEHICLE_NEWLINE +
            "        caption=hide_intro_str;" + Constants.VEHICLE_NEWLINE +
            "        document.getElementById(\"txt-btn-intro\").firstChild.nodeValue=caption;" + Constants.VEHICLE_NEWLINE +
            "        introwindows.push(\"grp-AW-INTROVIEW\");" + Constants.VEHICLE_NEWLINE +
            "      }" + Constants.VEHICLE_NEWLINE +
            "      else" + Constants.VEHICLE_NEWLINE +
            "      {" + Constants.VEHICLE_NEWLINE +
            "        hideIntro();" + Constants.VEHICLE_NEWLINE +
            "        document.getElementById(\"sym-TITLEBAR\").setAttribute(\"style\", \"fill: gray;\");" + Constants.VEHICLE_NEWLINE +
            "      }" + Constants.VEHICLE_NEWLINE +
            "    }" + Constants.VEHICLE_NEWLINE +
            "    break;" + Constants.VEHICLE_NEWLINE +

            "  case \"fire\":" + Constants.VEHICLE_NEWLINE +
            "    if(fire_layer_object!=null)" + Constants.VEHICLE_NEWLINE +
            "    {" + Constants.VEHICLE_NEWLINE +
            "      document.getElementById(\"grp-ATTRIBUTEBORDER\").setAttribute(\"style\", \"display:none;\");" + Constants.VEHICLE_NEWLINE +
            "      while(attribwindows.length>0)" + Constants.VEHICLE_NEWLINE +
            "      {" + Constants.VEHICLE_NEWLINE +
            "        document.getElementById(attribwindows.pop()).setAttribute(\"style\", \"display:none;\");" + Constants.VEHICLE_NEWLINE +
            "        attribwindows_risc.pop();" + Constants.VEHICLE_NEWLINE +
            "      }" + Constants.VEHICLE_NEWLINE +
            "      while(pictures.length>0)" + Constants.VEHICLE_NEWLINE +
            "      {" + Constants.VEHICLE_NEWLINE +
            "        document.getElementById(pictures.pop()).setAttribute(\"style\", \"display:none;\");" + Constants.VEHICLE_NEWLINE +
            "      }" + Constants.VEHICLE_NEWLINE +
            "      if(!fire_layer)" + Constants.VEHICLE_NEWLINE +
            "      {" + Constants.VEHICLE_NEWLINE +
            "        if(legend_layer)" + Constants.VEHICLE_NEWLINE +
            "        {" + Constants.VEHICLE_NEWLINE +
            "          hideLegend();" + Constants.VEHICLE_NEWLINE +
            "        }" + Constants.VEHICLE_NEWLINE +
            "        if(deactivate_layer && deactivate_layer_object!=null)" + Constants.VEHICLE_NEWLINE +
            "        {" + Constants.VEHICLE_NEWLINE +
            "          hideDeactivate();" + Constants.VEHICLE_NEWLINE +
            "        }" + Constants.VEHICLE_NEWLINE +
            "        if(intro_layer && intro_layer_object!=null)" + Constants.VEHICLE_NEWLINE +
            "        {" + Constants.VEHICLE_NEWLINE +
            "          hideIntro();" + Constants.VEHICLE_NEWLINE +
            "        }" + Constants.VEHICLE_NEWLINE +
            "        if (water_layer && water_layer_object != null)" + Constants.VEHICLE_NEWLINE +
            "        {" + Constants.VEHICLE_NEWLINE +
            "          hideWater();" + Constants.VEHICLE_NEWLINE +
            "        }" + Constants.VEHICLE_NEWLINE +
            "        if (recovery_layer && recovery_layer_object != null)" + Constants.VEHICLE_NEWLINE +
            "        {" + Constants.VEHICLE_NEWLINE +
            "          hideRecovery();" + Constants.VEHICLE_NEWLINE +
            "        }" + Constants.VEHICLE_NEWLINE +
            "        if(alt_fire_element_id == \"\")" + Constants.VEHICLE_NEWLINE +
            "        {" + Constants.VEHICLE_NEWLINE +
            "          document.getElementById(\"grp-FIREBORDER\").setAttribute(\"style\", \"display:inline;\");" + Constants.VEHICLE_NEWLINE +
            "          document.getElementById(\"grp-AW-FIRE\").setAttribute(\"style\", \"display:inline;\");" + Constants.VEHICLE_NEWLINE +
            "          ExternalNotify('onclick: grp-AW-FIRE');" + Constants.VEHICLE_NEWLINE +
            "          document.getElementById(\"sym-TITLEBAR\").setAttribute(\"style\", \"fill: \" + FILL_TITLEBAR_DZ);" + Constants.VEHICLE_NEWLINE +
            "          firewindows.push(\"grp-AW-FIRE\");" + Constants.VEHICLE_NEWLINE +
            "        }" + Constants.VEHICLE_NEWLINE +
            "        else" + Constants.VEHICLE_NEWLINE +
            "        {" + Constants.VEHICLE_NEWLINE +
            "          ShowAttributes(alt_fire_element_id, 1, 2);" + Constants.VEHICLE_NEWLINE +
            "        }" + Constants.VEHICLE_NEWLINE +
            "        fire_layer = true;" + Constants.VEHICLE_NEWLINE +
            "        fire_flag = true;" + Constants.VEHICLE_NEWLINE +
            "        document.getElementById(\"frame-btn-fire\").setAttribute(\"class\", \"fillstyleButtonOnDZ\");" + Constants.VEHICLE_NEWLINE +
            "        document.getElementById(\"txt-btn-fire\").setAttribute(\"class\", \"textstyleButtonOn\");" + Constants.VEHICLE_NEWLINE +
            "        caption = document.getElementById(\"txt-btn-fire\").firstChild.nodeValue;" + Constants.VEHICLE_NEWLINE +
            "        caption = hide_fire_str;" + Constants.VEHICLE_NEWLINE +
            "        document.getElementById(\"txt-btn-fire\").firstChild.nodeValue = caption;" + Constants.VEHICLE_NEWLINE +
            "      }" + Constants.VEHICLE_NEWLINE +
            "      else" + Constants.VEHICLE_NEWLINE +
            "      {" + Constants.VEHICLE_NEWLINE +
            "        hideFire();" + Constants.VEHICLE_NEWLINE +
            "        document.getElementById(\"sym-TITLEBAR\").setAttribute(\"style\", \"fill: gray;\");" + Constants.VEHICLE_NEWLINE +
            "      }" + Constants.VEHICLE_NEWLINE +
            "    }" + Constants.VEHICLE_NEWLINE +
            "    break;" + Constants.VEHICLE_NEWLINE +

            "  case \"water\":" + Constants.VEHICLE_NEWLINE +
            "    if(water_layer_object!=null)" + Constants.VEHICLE_NEWLINE +
            "    {" + Constants.VEHICLE_NEWLINE +
            "      document.getElementById(\"grp-ATTRIBUTEBORDER\").setAttribute(\"style\", \"display:none;\");" + Constants.VEHICLE_NEWLINE +
            "      while(attribwindows.length>0)" + Constants.VEHICLE_NEWLINE +
            "      {" + Constants.VEHICLE_NEWLINE +
            "        document.getElementById(attribwindows.pop()).setAttribute(\"style\", \"display:none;\");" + Constants.VEHICLE_NEWLINE +
            "        attribwindows_risc.pop();" + Constants.VEHICLE_NEWLINE +
            "      }" + Constants.VEHICLE_NEWLINE +
            "      while(pictures.length>0)" + Constants.VEHICLE_NEWLINE +
            "      {" + Constants.VEHICLE_NEWLINE +
            "        document.getElementById(pictures.pop()).setAttribute(\"style\", \"display:none;\");" + Constants.VEHICLE_NEWLINE +
            "      }" + Constants.VEHICLE_NEWLINE +
            "      if(!water_layer)" + Constants.VEHICLE_NEWLINE +
            "      {" + Constants.VEHICLE_NEWLINE +
            "        if(legend_layer)" + Constants.VEHICLE_NEWLINE +
            "        {" + Constants.VEHICLE_NEWLINE +
            "          hideLegend();" + Constants.VEHICLE_NEWLINE +
            "        }" + Constants.VEHICLE_NEWLINE +
            "        if(deactivate_layer && deactivate_layer_object!=null)" + Constants.VEHICLE_NEWLINE +
            "        {" + Constants.VEHICLE_NEWLINE +
            "          hideDeactivate();" + Constants.VEHICLE_NEWLINE +
            "        }" + Constants.VEHICLE_NEWLINE +
            "        if(intro_layer && intro_layer_object!=null)" + Constants.VEHICLE_NEWLINE +
            "        {" + Constants.VEHICLE_NEWLINE +
            "          hideIntro()" + Constants.VEHICLE_NEWLINE +
            "        }" + Constants.VEHICLE_NEWLINE +
            "        if (fire_layer && fire_layer_object != null)" + Constants.VEHICLE_NEWLINE +
            "        {" + Constants.VEHICLE_NEWLINE +
            "          hideFire();" + Constants.VEHICLE_NEWLINE +
            "        }" + Constants.VEHICLE_NEWLINE +
            "        if (recovery_layer && recovery_layer_object != null)" + Constants.VEHICLE_NEWLINE +
            "        {" + Constants.VEHICLE_NEWLINE +
            "          hideRecovery();" + Constants.VEHICLE_NEWLINE +
            "        }" + Constants.VEHICLE_NEWLINE +
            "        document.getElementById(\"grp-WATERBORDER\").setAttribute(\"style\", \"display:inline;\");" + Constants.VEHICLE_NEWLINE +
            "        document.getElementById(\"grp-AW-WATER\").setAttribute(\"style\", \"display:inline;\");" + Constants.VEHICLE_NEWLINE +
            "        ExternalNotify('onclick: grp-AW-WATER');" + Constants.VEHICLE_NEWLINE +
            "        document.getElementById(\"sym-TITLEBAR\").setAttribute(\"style\", \"fill: \"+FILL_TITLEBAR_DZ);" + Constants.VEHICLE_NEWLINE +
            "        water_layer = true;" + Constants.VEHICLE_NEWLINE +
            "        water_flag = true;" + Constants.VEHICLE_NEWLINE +
            "        document.getElementById(\"frame-btn-water\").setAttribute(\"class\", \"fillstyleButtonOnDZ\");" + Constants.VEHICLE_NEWLINE +
            "        document.getElementById(\"txt-btn-water\").setAttribute(\"class\", \"textstyleButtonOn\");" + Constants.VEHICLE_NEWLINE +
            "        caption = document.getElementById(\"txt-btn-water\").firstChild.nodeValue;" + Constants.VEHICLE_NEWLINE +
            "        caption = hide_water_str;" + Constants.VEHICLE_NEWLINE +
            "        document.getElementById(\"txt-btn-water\").firstChild.nodeValue = caption;" + Constants.VEHICLE_NEWLINE +
            "        waterwindows.push(\"grp-AW-WATER\");" + Constants.VEHICLE_NEWLINE +
            "      }" + Constants.VEHICLE_NEWLINE +
            "      else" + Constants.VEHICLE_NEWLINE +
            "      {" + Constants.VEHICLE_NEWLINE +
            "        hideWater();" + Constants.VEHICLE_NEWLINE +
            "        document.getElementById(\"sym-TITLEBAR\").setAttribute(\"style\", \"fill: gray;\");" + Constants.VEHICLE_NEWLINE +
            "      }" + Constants.VEHICLE_NEWLINE +
            "    }" + Constants.VEHICLE_NEWLINE +
            "    break;" + Constants.VEHICLE_NEWLINE +

            "  case \"recovery\":" + Constants.VEHICLE_NEWLINE +
            "    if(recovery_layer_object!=null)" + Constants.VEHICLE_NEWLINE +
            "    {" + Constants.VEHICLE_NEWLINE +
            "      document.getElementById(\"grp-ATTRIBUTEBORDER\").setAttribute(\"style\", \"display:none;\");" + Constants.VEHICLE_NEWLINE +
            "      while(attribwindows.length>0)" + Constants.VEHICLE_NEWLINE +
            "      {" + Constants.VEHICLE_NEWLINE +
            "        document.getElementById(attribwindows.pop()).setAttribute(\"style\", \"display:none;\");" + Constants.VEHICLE_NEWLINE +
            "        attribwindows_risc.pop();" + Constants.VEHICLE_NEWLINE +
            "      }" + Constants.VEHICLE_NEWLINE +
            "      while(pictures.length>0)" + Constants.VEHICLE_NEWLINE +
            "      {" + Constants.VEHICLE_NEWLINE +
            "        document.getElementById(pictures.pop()).setAttribute(\"style\", \"display:none;\");" + Constants.VEHICLE_NEWLINE +
            "      }" + Constants.VEHICLE_NEWLINE +
            "      if(!recovery_layer)" + Constants.VEHICLE_NEWLINE +
            "      {" + Constants.VEHICLE_NEWLINE +
            "        if(legend_layer)" + Constants.VEHICLE_NEWLINE +
            "        {" + Constants.VEHICLE_NEWLINE +
            "          hideLegend();" + Constants.VEHICLE_NEWLINE +
            "        }" + Constants.VEHICLE_NEWLINE +
            "        if(deactivate_layer && deactivate_layer_object!=null)" + Constants.VEHICLE_NEWLINE +
            "        {" + Constants.VEHICLE_NEWLINE +
            "          hideDeactivate();" + Constants.VEHICLE_NEWLINE +
            "        }" + Constants.VEHICLE_NEWLINE +
            "        if(intro_layer && intro_layer_object!=null)" + Constants.VEHICLE_NEWLINE +
            "        {" + Constants.VEHICLE_NEWLINE +
            "          hideIntro()" + Constants.VEHICLE_NEWLINE +
            "        }" + Constants.VEHICLE_NEWLINE +
            "        if (fire_layer && fire_layer_object != null)" + Constants.VEHICLE_NEWLINE +
            "        {" + Constants.VEHICLE_NEWLINE +
            "          hideFire();" + Constants.VEHICLE_NEWLINE +
            "        }" + Constants.VEHICLE_NEWLINE +
            "        if (water_layer && water_layer_object != null)" + Constants.VEHICLE_NEWLINE +
            "        {" + Constants.VEHICLE_NEWLINE +
            "          hideWater();" + Constants.VEHICLE_NEWLINE +
            "        }" + Constants.VEHICLE_NEWLINE +
            "        document.getElementById(\"grp-RECOVERYBORDER\").setAttribute(\"style\", \"display:inline;\");" + Constants.VEHICLE_NEWLINE +
            "        document.getElementById(\"grp-AW-RECOVERY\").setAttribute(\"style\", \"display:inline;\");" + Constants.VEHICLE_NEWLINE +
            "        ExternalNotify('onclick: grp-AW-RECOVERY');" + Constants.VEHICLE_NEWLINE +
            "        document.getElementById(\"sym-TITLEBAR\").setAttribute(\"style\", \"fill: \"+FILL_TITLEBAR_DZ);" + Constants.VEHICLE_NEWLINE +
            "        recovery_layer = true;" + Constants.VEHICLE_NEWLINE +
            "        recovery_flag = true;" + Constants.VEHICLE_NEWLINE +
            "        document.getElementById(\"frame-btn-recovery\").setAttribute(\"class\", \"fillstyleButtonOnDZ\");" + Constants.VEHICLE_NEWLINE +
            "        document.getElementById(\"txt-btn-recovery\").setAttribute(\"class\", \"textstyleButtonOn\");" + Constants.VEHICLE_NEWLINE +
            "        caption = document.getElementById(\"txt-btn-water\").firstChild.nodeValue;" + Constants.VEHICLE_NEWLINE +
            "        caption = hide_recovery_str;" + Constants.VEHICLE_NEWLINE +
            "        document.getElementById(\"txt-btn-recovery\").firstChild.nodeValue = caption;" + Constants.VEHICLE_NEWLINE +
            "        recoverywindows.push(\"grp-AW-RECOVERY\");" + Constants.VEHICLE_NEWLINE +
            "      }" + Constants.VEHICLE_NEWLINE +
            "      else" + Constants.VEHICLE_NEWLINE +
            "      {" + Constants.VEHICLE_NEWLINE +
            "        hideRecovery();" + Constants.VEHICLE_NEWLINE +
            "        document.getElementById(\"sym-TITLEBAR\").setAttribute(\"style\", \"fill: gray;\");" + Constants.VEHICLE_NEWLINE +
            "      }" + Constants.VEHICLE_NEWLINE +
            "    }" + Constants.VEHICLE_NEWLINE +
            "    break;" + Constants.VEHICLE_NEWLINE +
            "  }" + Constants.VEHICLE_NEWLINE +
            "}" + Constants.VEHICLE_NEWLINE;

        /// <summary>
        /// Lays the legend over whatever is shown without closing any mode. It greys the title bar,
        /// switches the legend button to its on classes and sets the hide_legend_str caption.
        /// setSVG('legend') reaches it only while legend_layer is false. hideLegend is its
        /// counterpart and has to restore the title bar colour that this function overwrote.
        /// </summary>
        private const string IDS_SVG_JS_SHOW_LEGEND =
            "function showLegend()" + Constants.VEHICLE_NEWLINE +
            "{" + Constants.VEHICLE_NEWLINE +
            "  caption=document.getElementById(\"txt-btn-legend\").firstChild.nodeValue;" + Constants.VEHICLE_NEWLINE +
            "  document.getElementById(\"sym-TITLEBAR\").setAttribute(\"style\", \"fill: gray;\");" + Constants.VEHICLE_NEWLINE +
            "  document.getElementById(\"grp-LEGEND\").setAttribute(\"style\", \"display:inline;\");" + Constants.VEHICLE_NEWLINE +
            "  legend_layer=true;" + Constants.VEHICLE_NEWLINE +
            "  document.getElementById(\"frame-btn-legend\").setAttribute(\"class\", \"fillstyleButtonOn\");" + Constants.VEHICLE_NEWLINE +
            "  document.getElementById(\"txt-btn-legend\").setAttribute(\"class\", \"textstyleButtonOn\");" + Constants.VEHICLE_NEWLINE +
            "  caption=hide_legend_str;" + Constants.VEHICLE_NEWLINE +
            "  document.getElementById(\"txt-btn-legend\").firstChild.nodeValue=caption;" + Constants.VEHICLE_NEWLINE +
            "}" + Constants.VEHICLE_NEWLINE;

        /// <summary>
        /// Reverses showLegend and then recomputes the title bar fill, since showLegend set it
        /// grey. The first open mode found in the order deactivate, intro, fire, water gets
        /// FILL_TITLEBAR_DZ. Failing that, when attribute windows are open, the risc of the topmost
        /// one decides: 1 gives darkorange, 2 gives FILL_TITLEBAR_DZ, and 0 or any other value
        /// gives grey. For example, with attribwindows_risc holding [0, 1], the top entry 1 makes
        /// the bar darkorange. With no such mode and no attribute window, the fill is left as it
        /// was.
        /// </summary>
        private const string IDS_SVG_JS_HIDE_LEGEND =
            "function hideLegend()" + Constants.VEHICLE_NEWLINE +
            "{" + Constants.VEHICLE_NEWLINE +
            "  caption=document.getElementById(\"txt-btn-legend\").firstChild.nodeValue;" + Constants.VEHICLE_NEWLINE +
            "  document.getElementById(\"grp-LEGEND\").setAttribute(\"style\", \"display:none;\");" + Constants.VEHICLE_NEWLINE +
            "  legend_layer=false;" + Constants.VEHICLE_NEWLINE +
            "  document.getElementById(\"frame-btn-legend\").setAttribute(\"class\", \"fillstyleButtonOff\");" + Constants.VEHICLE_NEWLINE +
            "  document.getElementById(\"txt-btn-legend\").setAttribute(\"class\", \"textstyleButtonOff\");" + Constants.VEHICLE_NEWLINE +
            "  caption=show_legend_str;" + Constants.VEHICLE_NEWLINE +
            "  document.getElementById(\"txt-btn-legend\").firstChild.nodeValue=caption;" + Constants.VEHICLE_NEWLINE +
            "  if(deactivate_layer && deactivate_layer_object!=null)" + Constants.VEHICLE_NEWLINE +
            "  {" + Constants.VEHICLE_NEWLINE +
            "    document.getElementById(\"sym-TITLEBAR\").setAttribute(\"style\", \"fill:\"+FILL_TITLEBAR_DZ);" + Constants.VEHICLE_NEWLINE +
            "  }" + Constants.VEHICLE_NEWLINE +
            "  else if(intro_layer && intro_layer_object!=null)" + Constants.VEHICLE_NEWLINE +
            "  {" + Constants.VEHICLE_NEWLINE +
            "    document.getElementById(\"sym-TITLEBAR\").setAttribute(\"style\", \"fill:\"+FILL_TITLEBAR_DZ);" + Constants.VEHICLE_NEWLINE +
            "  }" + Constants.VEHICLE_NEWLINE +
            "  else if (fire_layer && fire_layer_object != null)" + Constants.VEHICLE_NEWLINE +
            "  {" + Constants.VEHICLE_NEWLINE +
            "    document.getElementById(\"sym-TITLEBAR\").setAttribute(\"style\", \"fill:\"+FILL_TITLEBAR_DZ);" + Constants.VEHICLE_NEWLINE +
            "  }" + Constants.VEHICLE_NEWLINE +
            "  else if (water_layer && water_layer_object != null)" + Constants.VEHICLE_NEWLINE +
            "  {" + Constants.VEHICLE_NEWLINE +
            "    document.getElementById(\"sym-TITLEBAR\").setAttribute(\"style\", \"fill:\"+FILL_TITLEBAR_DZ);" + Constants.VEHICLE_NEWLINE +
            "  }" + Constants.VEHICLE_NEWLINE +
            "  else if(attribwindows_risc.length>0)" + Constants.VEHICLE_NEWLINE +
            "  {" + Constants.VEHICLE_NEWLINE +
            "    risc=attribwindows_risc[attribwindows_risc.length-1];" + Constants.VEHICLE_NEWLINE +
            "    switch(risc)" + Constants.VEHICLE_NEWLINE +
            "    {" + Constants.VEHICLE_NEWLINE +
            "    case 0:" + Constants.VEHICLE_NEWLINE +
            "      document.getElementById(\"sym-TITLEBAR\").setAttribute(\"style\", \"fill: gray;\");" + Constants.VEHICLE_NEWLINE +
            "      break;" + Constants.VEHICLE_NEWLINE +
            "    case 1:" + Constants.VEHICLE_NEWLINE +
            "      document.getElementById(\"sym-TITLEBAR\").setAttribute(\"style\", \"fill: darkorange;\");" + Constants.VEHICLE_NEWLINE +
            "      break;" + Constants.VEHICLE_NEWLINE +
            "    case 2:" + Constants.VEHICLE_NEWLINE +
            "      document.getElementById(\"sym-TITLEBAR\").setAttribute(\"style\", \"fill: \"+FILL_TITLEBAR_DZ);" + Constants.VEHICLE_NEWLINE +
            "      break;" + Constants.VEHICLE_NEWLINE +
            "    default:" + Constants.VEHICLE_NEWLINE +
            "      document.getElementById(\"sym-TITLEBAR\").setAttribute(\"style\", \"fill: gray;\");" + Constants.VEHICLE_NEWLINE +
            "      break;" + Constants.VEHICLE_NEWLINE +
            "    }" + Constants.VEHICLE_NEWLINE +
            "  }" + Constants.VEHICLE_NEWLINE +
            "}" + Constants.VEHICLE_NEWLINE;

        /// <summary>
        /// Closes intro mode completely. It hides the intro border, pops every id on introwindows
        /// and hides each one, so windows reached by navigating inside the mode are hidden as well.
        /// It then clears intro_layer and intro_flag and sets the button to its off classes with
        /// show_intro_str. The title bar is left to the caller: setSVG greys it after this call,
        /// and the other callers go on to set a colour of their own.
        /// </summary>
        private const string IDS_SVG_JS_HIDE_INTRO =
            "function hideIntro()" + Constants.VEHICLE_NEWLINE +
            "{" + Constants.VEHICLE_NEWLINE +
            "  document.getElementById(\"grp-INTROVIEWBORDER\").setAttribute(\"style\", \"display:none;\");" + Constants.VEHICLE_NEWLINE +
            "  while(introwindows.length>0)" + Constants.VEHICLE_NEWLINE +
            "  {" + Constants.VEHICLE_NEWLINE +
            "    document.getElementById(introwindows.pop()).setAttribute(\"style\", \"display:none;\");" + Constants.VEHICLE_NEWLINE +
            "  }" + Constants.VEHICLE_NEWLINE +
            "  intro_layer=false;" + Constants.VEHICLE_NEWLINE +
            "  intro_flag=false;" + Constants.VEHICLE_NEWLINE +
            "  document.getElementById(\"frame-btn-intro\").setAttribute(\"class\", \"fillstyleButtonOff\");" + Constants.VEHICLE_NEWLINE +
            "  document.getElementById(\"txt-btn-intro\").setAttribute(\"class\", \"textstyleButtonOff\");" + Constants.VEHICLE_NEWLINE +
            "  caption=document.getElementById(\"txt-btn-intro\").firstChild.nodeValue;" + Constants.VEHICLE_NEWLINE +
            "  caption=show_intro_str;" + Constants.VEHICLE_NEWLINE +
            "  document.getElementById(\"txt-btn-intro\").firstChild.nodeValue=caption;" + Constants.VEHICLE_NEWLINE +
            "}" + Constants.VEHICLE_NEWLINE;

        /// <summary>
        /// Works like hideIntro for the deactivate mode. deactwindows can hold the RHD or default
        /// deactivate group pushed by setSVG, plus any ids pushed by ShowAttributes option 2 while
        /// navigating inside the mode. Every id on the stack is popped and hidden, so the stack is
        /// empty afterwards and the next opening starts from the layer object again.
        /// </summary>
        private const string IDS_SVG_JS_HIDE_DEACTIVATE =
            "function hideDeactivate()" + Constants.VEHICLE_NEWLINE +
            "{" + Constants.VEHICLE_NEWLINE +
            "  document.getElementById(\"grp-DEACTIVATEBORDER\").setAttribute(\"style\", \"display:none;\");" + Constants.VEHICLE_NEWLINE +
            "  while(deactwindows.length>0)" + Constants.VEHICLE_NEWLINE +
            "  {" + Constants.VEHICLE_NEWLINE +
            "    document.getElementById(deactwindows.pop()).setAttribute(\"style\", \"display:none;\");" + Constants.VEHICLE_NEWLINE +
            "  }" + Constants.VEHICLE_NEWLINE +
            "  deactivate_layer=false;" + Constants.VEHICLE_NEWLINE +
            "  deactivate_flag=false;" + Constants.VEHICLE_NEWLINE +
            "  document.getElementById(\"frame-btn-deactivate\").setAttribute(\"class\", \"fillstyleButtonOff\");" + Constants.VEHICLE_NEWLINE +
            "  document.getElementById(\"txt-btn-deactivate\").setAttribute(\"class\", \"textstyleButtonOff\");" + Constants.VEHICLE_NEWLINE +
            "  caption=document.getElementById(\"txt-btn-deactivate\").firstChild.nodeValue;" + Constants.VEHICLE_NEWLINE +
            "  caption=show_deac_str;" + Constants.VEHICLE_NEWLINE +
            "  document.getElementById(\"txt-btn-deactivate\").firstChild.nodeValue=caption;" + Constants.VEHICLE_NEWLINE +
            "}" + Constants.VEHICLE_NEWLINE;

        /// <summary>
        /// Only the standard fire group uses grp-FIREBORDER and firewindows, so that cleanup runs
        /// only while alt_fire_element_id is empty. With an alternate element, setSVG opened the
        /// fire content through ShowAttributes(alt_fire_element_id, 1, 2), which puts it on the
        /// attribwindows stack with risc 2 and a white title text. setSVG empties that stack before
        /// calling this function. Both paths reset fire_layer and fire_flag and set the button to
        /// its off classes with show_fire_str.
        /// </summary>
        private const string IDS_SVG_JS_HIDE_FIRE =
            "function hideFire()" + Constants.VEHICLE_NEWLINE +
            "{" + Constants.VEHICLE_NEWLINE +
            "  if(alt_fire_element_id == \"\")" + Constants.VEHICLE_NEWLINE +
            "  {" + Constants.VEHICLE_NEWLINE +
            "    document.getElementById(\"grp-FIREBORDER\").setAttribute(\"style\", \"display:none;\");" + Constants.VEHICLE_NEWLINE +
            "    while (firewindows.length > 0)" + Constants.VEHICLE_NEWLINE +
            "    {" + Constants.VEHICLE_NEWLINE +
            "      document.getElementById(firewindows.pop()).setAttribute(\"style\", \"display:none;\");" + Constants.VEHICLE_NEWLINE +
            "    }" + Constants.VEHICLE_NEWLINE +
            "  }" + Constants.VEHICLE_NEWLINE +
            "  fire_layer = false;" + Constants.VEHICLE_NEWLINE +
            "  fire_flag = false;" + Constants.VEHICLE_NEWLINE +
            "  document.getElementById(\"frame-btn-fire\").setAttribute(\"class\", \"fillstyleButtonOff\");" + Constants.VEHICLE_NEWLINE +
            "  document.getElementById(\"txt-btn-fire\").setAttribute(\"class\", \"textstyleButtonOff\");" + Constants.VEHICLE_NEWLINE +
            "  caption = document.getElementById(\"txt-btn-fire\").firstChild.nodeValue;" + Constants.VEHICLE_NEWLINE +
            "  caption = show_fire_str;" + Constants.VEHICLE_NEWLINE +
            "  document.getElementById(\"txt-btn-fire\").firstChild.nodeValue = caption;" + Constants.VEHICLE_NEWLINE +
            "}" + Constants.VEHICLE_NEWLINE;

        /// <summary>
        /// Same steps as hideIntro, applied to grp-WATERBORDER, the waterwindows stack, the water
        /// flags and the water button with show_water_str. The title bar colour is left to the
        /// caller.
        /// </summary>
        private const string IDS_SVG_JS_HIDE_WATER =
            "function hideWater()" + Constants.VEHICLE_NEWLINE +
            "{" + Constants.VEHICLE_NEWLINE +
            "  document.getElementById(\"grp-WATERBORDER\").setAttribute(\"style\", \"display:none;\");" + Constants.VEHICLE_NEWLINE +
            "  while (waterwindows.length > 0)" + Constants.VEHICLE_NEWLINE +
            "  {" + Constants.VEHICLE_NEWLINE +
            "    document.getElementById(waterwindows.pop()).setAttribute(\"style\", \"display:none;\");" + Constants.VEHICLE_NEWLINE +
            "  }" + Constants.VEHICLE_NEWLINE +
            "  water_layer = false;" + Constants.VEHICLE_NEWLINE +
            "  water_flag = false;" + Constants.VEHICLE_NEWLINE +
            "  document.getElementById(\"frame-btn-water\").setAttribute(\"class\", \"fillstyleButtonOff\");" + Constants.VEHICLE_NEWLINE +
            "  document.getElementById(\"txt-btn-water\").setAttribute(\"class\", \"textstyleButtonOff\");" + Constants.VEHICLE_NEWLINE +
            "  caption = document.getElementById(\"txt-btn-water\").firstChild.nodeValue;" + Constants.VEHICLE_NEWLINE +
            "  caption = show_water_str;" + Constants.VEHICLE_NEWLINE +
            "  document.getElementById(\"txt-btn-water\").firstChild.nodeValue = caption;" + Constants.VEHICLE_NEWLINE +
            " }" + Constants.VEHICLE_NEWLINE;

        /// <summary>
        /// Same steps as hideWater for recovery: hides grp-RECOVERYBORDER, pops and hides every id
        /// on recoverywindows, clears both recovery flags and restores the off classes and
        /// show_recovery_str.
        /// </summary>
        private const string IDS_SVG_JS_HIDE_RECOVERY =
            "function hideRecovery()" + Constants.VEHICLE_NEWLINE +
            "{" + Constants.VEHICLE_NEWLINE +
            "  document.getElementById(\"grp-RECOVERYBORDER\").setAttribute(\"style\", \"display:none;\");" + Constants.VEHICLE_NEWLINE +
            "  while (recoverywindows.length > 0)" + Constants.VEHICLE_NEWLINE +
            "  {" + Constants.VEHICLE_NEWLINE +
            "    document.getElementById(recoverywindows.pop()).setAttribute(\"style\", \"display:none;\");" + Constants.VEHICLE_NEWLINE +
            "  }" + Constants.VEHICLE_NEWLINE +
            "  recovery_layer = false;" + Constants.VEHICLE_NEWLINE +
            "  recovery_flag = false;" + Constants.VEHICLE_NEWLINE +
            "  document.getElementById(\"frame-btn-recovery\").setAttribute(\"class\", \"fillstyleButtonOff\");" + Constants.VEHICLE_NEWLINE +
            "  document.getElementById(\"txt-btn-recovery\").setAttribute(\"class\", \"textstyleButtonOff\");" + Constants.VEHICLE_NEWLINE +
            "  caption = document.getElementById(\"txt-btn-recovery\").firstChild.nodeValue;" + Constants.VEHICLE_NEWLINE +
            "  caption = show_recovery_str;" + Constants.VEHICLE_NEWLINE +
            "  document.getElementById(\"txt-btn-recovery\").firstChild.nodeValue = caption;" + Constants.VEHICLE_NEWLINE +
            " }" + Constants.VEHICLE_NEWLINE;

        /// <summary>
        /// setAttributeWindowStyle colours the title bar from the element's symbol. For an id such
        /// as grp-AW-X-ref-1-sym-Y it reads the inline fill of sym-Y. Failing that, it uses the
        /// computed fill of grp-X, found by turning -AW- into - and dropping the -ref-digits- tail.
        /// rgb(255, 200, 0) gives (0.299*255 + 0.587*200)/255, about 0.76, which is above 0.5, so
        /// the window's first text turns black; darker fills give white, and no fill gives grey. In
        /// ShowAttributes, option 0 closes, 1 opens and pushes elementID with risc, 2 steps back on
        /// 'previous' or navigates, and 3 calls ShowExternal.
        /// </summary>
        private const string IDS_SVG_JS_SHOW_ATTRIBUTES =
            "function setAttributeWindowStyle(elementID)" + Constants.VEHICLE_NEWLINE +
            "{" + Constants.VEHICLE_NEWLINE +
            "  var fill = undefined;" + Constants.VEHICLE_NEWLINE +
            "  var stroke = undefined;" + Constants.VEHICLE_NEWLINE +

            "  var symbolIndex = elementID.indexOf('-sym-');" + Constants.VEHICLE_NEWLINE +
            "  if(symbolIndex > 0) {" + Constants.VEHICLE_NEWLINE +
            "    var symbol = document.getElementById(elementID.substring(symbolIndex + 1));" + Constants.VEHICLE_NEWLINE +
            "    if (symbol && symbol.style.fill) fill = symbol.style.fill;" + Constants.VEHICLE_NEWLINE +
            "  }" + Constants.VEHICLE_NEWLINE +
            "  if(!fill) {" + Constants.VEHICLE_NEWLINE +
            "    var group_element = document.getElementById(elementID.replace('-AW-', '-').replace(/-ref-\\d+-.*/, ''));" + Constants.VEHICLE_NEWLINE +
            "    if(group_element) {" + Constants.VEHICLE_NEWLINE +
            "      fill = window.getComputedStyle(group_element).fill;" + Constants.VEHICLE_NEWLINE +
            "    }" + Constants.VEHICLE_NEWLINE +
            "  }" + Constants.VEHICLE_NEWLINE +
            "  if(fill) {" + Constants.VEHICLE_NEWLINE +
            "    var r=0, g=0, b=0;" + Constants.VEHICLE_NEWLINE +
            "    var match = fill.match(/rgba?\\((\\d{1,3}), ?(\\d{1,3}), ?(\\d{1,3})\\)?(?:, ?(\\d(?:\\.\\d?))\\))?/);" + Constants.VEHICLE_NEWLINE +
            "    if(match) { r = match[1]; g = match[2]; b = match[3]; }" + Constants.VEHICLE_NEWLINE +
            "    else {" + Constants.VEHICLE_NEWLINE +
            "      match = fill.match(/#([a-f0-9]{1,2})([a-f0-9]{1,2})([a-f0-9]{1,2})/i);" + Constants.VEHICLE_NEWLINE +
            "      if(match) { r = parseInt(match[1], 16); g = parseInt(match[2], 16); b = parseInt(match[3], 16); }" + Constants.VEHICLE_NEWLINE +
            "      else if(fill.toLowerCase() == 'black' || fill.toLowerCase() == 'darkred') stroke = 'white';" + Constants.VEHICLE_NEWLINE +
            "      else stroke = 'black';" + Constants.VEHICLE_NEWLINE +
            "    }" + Constants.VEHICLE_NEWLINE +
            "    if(!stroke) {" + Constants.VEHICLE_NEWLINE +
            "      var luminance = (0.299 * r + 0.587 * g + 0.114 * b)/255;" + Constants.VEHICLE_NEWLINE +
            "      stroke = luminance > 0.5 ? 'black' : 'white';" + Constants.VEHICLE_NEWLINE +
            "    }" + Constants.VEHICLE_NEWLINE +
            "  }" + Constants.VEHICLE_NEWLINE +
            "  else fill = 'gray';" + Constants.VEHICLE_NEWLINE +

            "  document.getElementById(\"sym-TITLEBAR\").setAttribute(\"style\", \"fill: \" + fill + \"; \");" + Constants.VEHICLE_NEWLINE +
            "  document.getElementById(elementID).getElementsByTagName(\"text\")[0].setAttribute(\"style\", \"fill: \" + stroke + \"; stroke: \" + stroke + \"; \");" + Constants.VEHICLE_NEWLINE +
            "}" + Constants.VEHICLE_NEWLINE + Constants.VEHICLE_NEWLINE +

            "function ShowAttributes(elementID, option, risc, force_close)" + Constants.VEHICLE_NEWLINE +
            "{" + Constants.VEHICLE_NEWLINE +
            "  ResetViewPort();" + Constants.VEHICLE_NEWLINE +
            "  switch(option)" + Constants.VEHICLE_NEWLINE +
            "  {" + Constants.VEHICLE_NEWLINE +
            "  case 0: " + "//close" + Constants.VEHICLE_NEWLINE +
            "    if(elementID=='grp-DEACTIVATE' && deactivate_layer==true && deactivate_flag==true)" + Constants.VEHICLE_NEWLINE +
            "    {" + Constants.VEHICLE_NEWLINE +
            "      setSVG('deactivate');" + Constants.VEHICLE_NEWLINE +
            "    }" + Constants.VEHICLE_NEWLINE +
            "    else if(elementID=='grp-INTROVIEW' && intro_layer==true && intro_flag==true)" + Constants.VEHICLE_NEWLINE +
            "    {" + Constants.VEHICLE_NEWLINE +
            "      setSVG('intro');" + Constants.VEHICLE_NEWLINE +
            "    }" + Constants.VEHICLE_NEWLINE +
            "    else if (elementID == 'grp-FIRE' && fire_layer == true && fire_flag == true)" + Constants.VEHICLE_NEWLINE +
            "    {" + Constants.VEHICLE_NEWLINE +
            "      setSVG('fire');" + Constants.VEHICLE_NEWLINE +
            "    }" + Constants.VEHICLE_NEWLINE +
            "    else if (elementID == 'grp-ATTRIBUTE' && fire_layer == true && fire_flag == true && alt_fire_element_id != \"\")" + Constants.VEHICLE_NEWLINE +
            "    {" + Constants.VEHICLE_NEWLINE +
            "      setSVG('fire');" + Constants.VEHICLE_NEWLINE +
            "    }" + Constants.VEHICLE_NEWLINE +
            "    else if (elementID == 'grp-WATER' && water_layer == true && water_flag == true)" + Constants.VEHICLE_NEWLINE +
            "    {" + Constants.VEHICLE_NEWLINE +
            "      setSVG('water');" + Constants.VEHICLE_NEWLINE +
            "    }" + Constants.VEHICLE_NEWLINE +
            "    else if (elementID == 'grp-RECOVERY' && recovery_layer == true && recovery_flag == true)" + Constants.VEHICLE_NEWLINE +
            "    {" + Constants.VEHICLE_NEWLINE +
            "      setSVG('recovery');" + Constants.VEHICLE_NEWLINE +
            "    }" + Constants.VEHICLE_NEWLINE +
            "    else if(elementID=='grp-LEGEND')" + Constants.VEHICLE_NEWLINE +
            "    {" + Constants.VEHICLE_NEWLINE +
            "      setSVG('legend');" + Constants.VEHICLE_NEWLINE +
            "    }" + Constants.VEHICLE_NEWLINE +
            "    else" + Constants.VEHICLE_NEWLINE +
            "    {" + Constants.VEHICLE_NEWLINE +
            "      if(attribwindows.length>0 && attribwindows_risc.length>0)" + Constants.VEHICLE_NEWLINE +
            "      {" + Constants.VEHICLE_NEWLINE +
            "        document.getElementById(attribwindows.pop()).setAttribute(\"style\", \"display:none;\");" + Constants.VEHICLE_NEWLINE +
            "        attribwindows_risc.pop();" + Constants.VEHICLE_NEWLINE +
            "      }" + Constants.VEHICLE_NEWLINE +
            "    }" + Constants.VEHICLE_NEWLINE +
            "    if(attribwindows.length<=0)" + Constants.VEHICLE_NEWLINE +
            "    {" + Constants.VEHICLE_NEWLINE +
            "      document.getElementById(\"sym-TITLEBAR\").setAttribute(\"style\", \"fill: gray;\");" + Constants.VEHICLE_NEWLINE +
            "      try" + Constants.VEHICLE_NEWLINE +
            "      {" + Constants.VEHICLE_NEWLINE +
            "        document.getElementById(\"grp-ATTRIBUTEBORDER\").setAttribute(\"style\", \"display:none;\");" + Constants.VEHICLE_NEWLINE +
            "      }" + Constants.VEHICLE_NEWLINE +
            "      catch(theExeption)" + Constants.VEHICLE_NEWLINE +
            "      {" + Constants.VEHICLE_NEWLINE +
            "        ;" + Constants.VEHICLE_NEWLINE +
            "      }" + Constants.VEHICLE_NEWLINE +
            "      if(deactivate_layer==true && deactivate_flag==false)" + Constants.VEHICLE_NEWLINE +
            "      {" + Constants.VEHICLE_NEWLINE +
            "        document.getElementById(\"grp-DEACTIVATEBORDER\").setAttribute(\"style\", \"display:inline;\");" + Constants.VEHICLE_NEWLINE +
            "        document.getElementById(deactwindows[deactwindows.length-1]).setAttribute(\"style\", \"display:inline;\");" + Constants.VEHICLE_NEWLINE +
            "        document.getElementById(\"sym-TITLEBAR\").setAttribute(\"style\", \"fill: \"+FILL_TITLEBAR_DZ);" + Constants.VEHICLE_NEWLINE +
            "        deactivate_flag=true;" + Constants.VEHICLE_NEWLINE +
            "      }" + Constants.VEHICLE_NEWLINE +
            "      if(intro_layer==true && intro_flag==false)" + Constants.VEHICLE_NEWLINE +
            "      {" + Constants.VEHICLE_NEWLINE +
            "        document.getElementById(\"grp-INTROVIEWBORDER\").setAttribute(\"style\", \"display:inline;\");" + Constants.VEHICLE_NEWLINE +
            "        document.getElementById(introwindows[introwindows.length-1]).setAttribute(\"style\", \"display:inline;\");" + Constants.VEHICLE_NEWLINE +
            "        document.getElementById(\"sym-TITLEBAR\").setAttribute(\"style\", \"fill: \"+FILL_TITLEBAR_DZ);" + Constants.VEHICLE_NEWLINE +
            "        intro_flag=true;" + Constants.VEHICLE_NEWLINE +
            "      }" + Constants.VEHICLE_NEWLINE +
            "      if (fire_layer == true && fire_flag == false)" + Constants.VEHICLE_NEWLINE +
            "      {" + Constants.VEHICLE_NEWLINE +
            "        if(alt_fire_element_id == \"\")" + Constants.VEHICLE_NEWLINE +
            "        {" + Constants.VEHICLE_NEWLINE +
            "          document.getElementById(\"grp-FIREBORDER\").setAttribute(\"style\", \"display:inline;\");" + Constants.VEHICLE_NEWLINE +
            "          document.getElementById(firewindows[firewindows.length - 1]).setAttribute(\"style\", \"display:inline;\");" + Constants.VEHICLE_NEWLINE +
            "          document.getElementById(\"sym-TITLEBAR\").setAttribute(\"style\", \"fill: \" + FILL_TITLEBAR_DZ);" + Constants.VEHICLE_NEWLINE +
            "        }" + Constants.VEHICLE_NEWLINE +
            "        else" + Constants.VEHICLE_NEWLINE +
            "        {" + Constants.VEHICLE_NEWLINE +
            "          ShowAttributes(alt_fire_element_id, 1, 2);" + Constants.VEHICLE_NEWLINE +
            "        }" + Constants.VEHICLE_NEWLINE +
            "        fire_flag = true;" + Constants.VEHICLE_NEWLINE +
            "      }" + Constants.VEHICLE_NEWLINE +
            "      if (water_layer == true && water_flag == false)" + Constants.VEHICLE_NEWLINE +
            "      {" + Constants.VEHICLE_NEWLINE +
            "        document.getElementById(\"grp-WATERBORDER\").setAttribute(\"style\", \"display:inline;\");" + Constants.VEHICLE_NEWLINE +
            "        document.getElementById(waterwindows[waterwindows.length - 1]).setAttribute(\"style\", \"display:inline;\");" + Constants.VEHICLE_NEWLINE +
            "        document.getElementById(\"sym-TITLEBAR\").setAttribute(\"style\", \"fill: \"+FILL_TITLEBAR_DZ);" + Constants.VEHICLE_NEWLINE +
            "        water_flag = true;" + Constants.VEHICLE_NEWLINE +
            "      }" + Constants.VEHICLE_NEWLINE +
            "      if (recovery_layer == true && recovery_flag == false)" + Constants.VEHICLE_NEWLINE +
            "      {" + Constants.VEHICLE_NEWLINE +
            "        document.getElementById(\"grp-RECOVERYBORDER\").setAttribute(\"style\", \"display:inline;\");" + Constants.VEHICLE_NEWLINE +
            "        document.getElementById(recoverywindows[recoverywindows.length - 1]).setAttribute(\"style\", \"display:inline;\");" + Constants.VEHICLE_NEWLINE +
            "        document.getElementById(\"sym-TITLEBAR\").setAttribute(\"style\", \"fill: \"+FILL_TITLEBAR_DZ);" + Constants.VEHICLE_NEWLINE +
            "        recovery_flag = true;" + Constants.VEHICLE_NEWLINE +
            "      }" + Constants.VEHICLE_NEWLINE +
            "    }" + Constants.VEHICLE_NEWLINE +
            "    else" + Constants.VEHICLE_NEWLINE +
            "    {" + Constants.VEHICLE_NEWLINE +
            "      if(attribwindows.length==1 && attribwindows_risc.length==1 && attribwindows[0].indexOf(\"DANGERZ\")>0)" + Constants.VEHICLE_NEWLINE +
            "      {" + Constants.VEHICLE_NEWLINE +
            "        document.getElementById(attribwindows.pop()).setAttribute(\"style\", \"display:none;\");" + Constants.VEHICLE_NEWLINE +
            "        attribwindows_risc.pop();" + Constants.VEHICLE_NEWLINE +
            "        document.getElementById(\"sym-TITLEBAR\").setAttribute(\"style\", \"fill: gray;\");" + Constants.VEHICLE_NEWLINE +
            "        try" + Constants.VEHICLE_NEWLINE +
            "        {" + Constants.VEHICLE_NEWLINE +
            "          document.getElementById(\"grp-ATTRIBUTEBORDER\").setAttribute(\"style\", \"display:none;\");" + Constants.VEHICLE_NEWLINE +
            "        }" + Constants.VEHICLE_NEWLINE +
            "        catch(theExeption)" + Constants.VEHICLE_NEWLINE +
            "        {" + Constants.VEHICLE_NEWLINE +
            "          ;" + Constants.VEHICLE_NEWLINE +
            "        }" + Constants.VEHICLE_NEWLINE +
            "      }" + Constants.VEHICLE_NEWLINE +
            "      else" + Constants.VEHICLE_NEWLINE +
            "      {" + Constants.VEHICLE_NEWLINE +
            "        document.getElementById(attribwindows[attribwindows.length-1]).setAttribute(\"style\", \"display:inline;\");" + Constants.VEHICLE_NEWLINE +
            "        if(attribwindows_risc.length>0)" + Constants.VEHICLE_NEWLINE +
            "        {" + Constants.VEHICLE_NEWLINE +
            "          switch(attribwindows_risc[attribwindows_risc.length-1])" + Constants.VEHICLE_NEWLINE +
            "          {" + Constants.VEHICLE_NEWLINE +
            "          case 0:" + Constants.VEHICLE_NEWLINE +
            "            setAttributeWindowStyle(attribwindows[attribwindows.length-1]);" + Constants.VEHICLE_NEWLINE +
            "            break;" + Constants.VEHICLE_NEWLINE +
            "          case 1:" + Constants.VEHICLE_NEWLINE +
            "            document.getElementById(\"sym-TITLEBAR\").setAttribute(\"style\", \"fill: darkorange;\");" + Constants.VEHICLE_NEWLINE +
            "            break;" + Constants.VEHICLE_NEWLINE +
            "          case 2:" + Constants.VEHICLE_NEWLINE +
            "            document.getElementById(\"sym-TITLEBAR\").setAttribute(\"style\", \"fill: \"+FILL_TITLEBAR_DZ);" + Constants.VEHICLE_NEWLINE +
            "            break;" + Constants.VEHICLE_NEWLINE +
            "          default:" + Constants.VEHICLE_NEWLINE +
            "            setAttributeWindowStyle(attribwindows[attribwindows.length-1]);" + Constants.VEHICLE_NEWLINE +
            "            break;" + Constants.VEHICLE_NEWLINE +
            "          }" + Constants.VEHICLE_NEWLINE +
            "        }" + Constants.VEHICLE_NEWLINE +
            "      }" + Constants.VEHICLE_NEWLINE +
            "    }" + Constants.VEHICLE_NEWLINE +
            "    break;" + Constants.VEHICLE_NEWLINE +

            "  case 1:" + Constants.VEHICLE_NEWLINE +
            "    if(force_close) {" + Constants.VEHICLE_NEWLINE +
            "      if(attribwindows.length > 0) {" + Constants.VEHICLE_NEWLINE +
            "        while(pictures.length>0) {" + Constants.VEHICLE_NEWLINE +
            "          document.getElementById(pictures.pop()).setAttribute(\"style\", \"display:none;\");" + Constants.VEHICLE_NEWLINE +
            "        }" + Constants.VEHICLE_NEWLINE +
            "        if(attribwindows[attribwindows.length - 1] != elementID) {" + Constants.VEHICLE_NEWLINE +
            "          document.getElementById(\"grp-ATTRIBUTEBORDER\").setAttribute(\"style\", \"display:none;\");" + Constants.VEHICLE_NEWLINE +
            "          while(attribwindows.length>0) {" + Constants.VEHICLE_NEWLINE +
            "            document.getElementById(attribwindows.pop()).setAttribute(\"style\", \"display:none;\");" + Constants.VEHICLE_NEWLINE +
            "            attribwindows_risc.pop();" + Constants.VEHICLE_NEWLINE +
            "          }" + Constants.VEHICLE_NEWLINE +
            "        }" + Constants.VEHICLE_NEWLINE +
            "        else {" + Constants.VEHICLE_NEWLINE +
            "          ShowAttributes(elementID, 0, risc);" + Constants.VEHICLE_NEWLINE +
            "          return;" + Constants.VEHICLE_NEWLINE +
            "        }" + Constants.VEHICLE_NEWLINE +
            "      }" + Constants.VEHICLE_NEWLINE +
            "      if(legend_layer)" + Constants.VEHICLE_NEWLINE +
            "        hideLegend();" + Constants.VEHICLE_NEWLINE +
            "      if(deactivate_layer && deactivate_layer_object!=null)" + Constants.VEHICLE_NEWLINE +
            "        hideDeactivate();" + Constants.VEHICLE_NEWLINE +
            "      if(intro_layer && intro_layer_object!=null)" + Constants.VEHICLE_NEWLINE +
            "        hideIntro();" + Constants.VEHICLE_NEWLINE +
            "      if (water_layer && water_layer_object != null)" + Constants.VEHICLE_NEWLINE +
            "        hideWater();" + Constants.VEHICLE_NEWLINE +
            "      if (recovery_layer && recovery_layer_object != null)" + Constants.VEHICLE_NEWLINE +
            "        hideRecovery();" + Constants.VEHICLE_NEWLINE +
            "      if (fire_layer && fire_layer_object != null)" + Constants.VEHICLE_NEWLINE +
            "        hideFire();" + Constants.VEHICLE_NEWLINE +
            "    }" + Constants.VEHICLE_NEWLINE +
            "    if(deactivate_layer==true && deactivate_flag==true)" + Constants.VEHICLE_NEWLINE +
            "    {" + Constants.VEHICLE_NEWLINE +
            "      document.getElementById(\"sym-TITLEBAR\").setAttribute(\"style\", \"fill: gray;\");" + Constants.VEHICLE_NEWLINE +
            "      document.getElementById(\"grp-DEACTIVATEBORDER\").setAttribute(\"style\", \"display:none;\");" + Constants.VEHICLE_NEWLINE +
            "      document.getElementById(deactwindows[deactwindows.length-1]).setAttribute(\"style\", \"display:none;\");" + Constants.VEHICLE_NEWLINE +
            "      deactivate_flag=false;" + Constants.VEHICLE_NEWLINE +
            "    }" + Constants.VEHICLE_NEWLINE +
            "    else if(intro_layer==true && intro_flag==true)" + Constants.VEHICLE_NEWLINE +
            "    {" + Constants.VEHICLE_NEWLINE +
            "      document.getElementById(\"sym-TITLEBAR\").setAttribute(\"style\", \"fill: gray;\");" + Constants.VEHICLE_NEWLINE +
            "      document.getElementById(\"grp-INTROVIEWBORDER\").setAttribute(\"style\", \"display:none;\");" + Constants.VEHICLE_NEWLINE +
            "      document.getElementById(introwindows[introwindows.length-1]).setAttribute(\"style\", \"display:none;\");" + Constants.VEHICLE_NEWLINE +
            "      intro_flag=false;" + Constants.VEHICLE_NEWLINE +
            "    }" + Constants.VEHICLE_NEWLINE +
            "    else if(fire_layer==true && fire_flag==true)" + Constants.VEHICLE_NEWLINE +
            "    {" + Constants.VEHICLE_NEWLINE +
            "      if(alt_fire_element_id == \"\")" + Constants.VEHICLE_NEWLINE +
            "      {" + Constants.VEHICLE_NEWLINE +
            "        document.getElementById(\"sym-TITLEBAR\").setAttribute(\"style\", \"fill: gray;\");" + Constants.VEHICLE_NEWLINE +
            "        document.getElementById(\"grp-FIREBORDER\").setAttribute(\"style\", \"display:none;\");" + Constants.VEHICLE_NEWLINE +
            "        document.getElementById(firewindows[firewindows.length-1]).setAttribute(\"style\", \"display:none;\");" + Constants.VEHICLE_NEWLINE +
            "      }" + Constants.VEHICLE_NEWLINE +
            "      else" + Constants.VEHICLE_NEWLINE +
            "      {" + Constants.VEHICLE_NEWLINE +
            "        ShowAttributes(alt_fire_element_id, 0, 0);" + Constants.VEHICLE_NEWLINE +
            "      }" + Constants.VEHICLE_NEWLINE +
            "      fire_flag=false;" + Constants.VEHICLE_NEWLINE +
            "    }" + Constants.VEHICLE_NEWLINE +

            "    else if(water_layer==true && water_flag==true)" + Constants.VEHICLE_NEWLINE +
            "    {" + Constants.VEHICLE_NEWLINE +
            "      document.getElementById(\"sym-TITLEBAR\").setAttribute(\"style\", \"fill: gray;\");" + Constants.VEHICLE_NEWLINE +
            "      document.getElementById(\"grp-WATERBORDER\").setAttribute(\"style\", \"display:none;\");" + Constants.VEHICLE_NEWLINE +
            "      document.getElementById(waterwindows[waterwindows.length-1]).setAttribute(\"style\", \"display:none;\");" + Constants.VEHICLE_NEWLINE +
            "      water_flag=false;" + Constants.VEHICLE_NEWLINE +
            "    }" + Constants.VEHICLE_NEWLINE +
            "    else if(recovery_layer==true && recovery_flag==true)" + Constants.VEHICLE_NEWLINE +
            "    {" + Constants.VEHICLE_NEWLINE +
            "      document.getElementById(\"sym-TITLEBAR\").setAttribute(\"style\", \"fill: gray;\");" + Constants.VEHICLE_NEWLINE +
            "      document.getElementById(\"grp-RECOVERYBORDER\").setAttribute(\"style\", \"display:none;\");" + Constants.VEHICLE_NEWLINE +
            "      document.getElementById(recoverywindows[recoverywindows.length-1]).setAttribute(\"style\", \"display:none;\");" + Constants.VEHICLE_NEWLINE +
            "      recovery_flag=false;" + Constants.VEHICLE_NEWLINE +
            "    }" + Constants.VEHICLE_NEWLINE +
            "    if(attribwindows.length>0 && attribwindows_risc.length>0)" + Constants.VEHICLE_NEWLINE +
            "    {" + Constants.VEHICLE_NEWLINE +
            "      document.getElementById(attribwindows[attribwindows.length-1]).setAttribute(\"style\", \"display:none;\");" + Constants.VEHICLE_NEWLINE +
            "    }" + Constants.VEHICLE_NEWLINE +
            "    document.getElementById(\"grp-ATTRIBUTEBORDER\").setAttribute(\"style\", \"display:inline;\");" + Constants.VEHICLE_NEWLINE +
            "    switch(risc)" + Constants.VEHICLE_NEWLINE +
            "    {" + Constants.VEHICLE_NEWLINE +
            "    case 0:" + Constants.VEHICLE_NEWLINE +
            "      setAttributeWindowStyle(elementID);" + Constants.VEHICLE_NEWLINE +
            "      break;" + Constants.VEHICLE_NEWLINE +
            "    case 1:" + Constants.VEHICLE_NEWLINE +
            "      document.getElementById(\"sym-TITLEBAR\").setAttribute(\"style\", \"fill: darkorange;\");" + Constants.VEHICLE_NEWLINE +
            "      break;" + Constants.VEHICLE_NEWLINE +
            "    case 2:" + Constants.VEHICLE_NEWLINE +
            "      document.getElementById(\"sym-TITLEBAR\").setAttribute(\"style\", \"fill: \"+FILL_TITLEBAR_DZ);" + Constants.VEHICLE_NEWLINE +
            "      document.getElementById(elementID).getElementsByTagName(\"text\")[0].setAttribute(\"style\", \"fill: white; stroke: white\");" + Constants.VEHICLE_NEWLINE +
            "      break;" + Constants.VEHICLE_NEWLINE +
            "    default:" + Constants.VEHICLE_NEWLINE +
            "      setAttributeWindowStyle(elementID);" + Constants.VEHICLE_NEWLINE +
            "      break;" + Constants.VEHICLE_NEWLINE +
            "    }" + Constants.VEHICLE_NEWLINE +
            "    document.getElementById(elementID).setAttribute(\"style\", \"display:inline;\");" + Constants.VEHICLE_NEWLINE +
            "    attribwindows.push(elementID);" + Constants.VEHICLE_NEWLINE +
            "    attribwindows_risc.push(risc);" + Constants.VEHICLE_NEWLINE +
            "    break;" + Constants.VEHICLE_NEWLINE +

            "  case 2:" + Constants.VEHICLE_NEWLINE +
            "    if(elementID == 'previous')   //get the previous window" + Constants.VEHICLE_NEWLINE +
            "    {" + Constants.VEHICLE_NEWLINE +
            "      if(deactivate_layer==true && deactivate_flag==true)" + Constants.VEHICLE_NEWLINE +
            "      {" + Constants.VEHICLE_NEWLINE +
            "        document.getElementById(deactwindows.pop()).setAttribute(\"style\", \"display:none;\");" + Constants.VEHICLE_NEWLINE +
            "        if(deactwindows.length>0)" + Constants.VEHICLE_NEWLINE +
            "        {" + Constants.VEHICLE_NEWLINE +
            "          document.getElementById(\"grp-DEACTIVATEBORDER\").setAttribute(\"style\", \"display:inline;\");" + Constants.VEHICLE_NEWLINE +
            "          document.getElementById(deactwindows[deactwindows.length-1]).setAttribute(\"style\", \"display:inline;\");" + Constants.VEHICLE_NEWLINE +
            "          document.getElementById(\"sym-TITLEBAR\").setAttribute(\"style\", \"fill: \"+FILL_TITLEBAR_DZ);" + Constants.VEHICLE_NEWLINE +
            "        }" + Constants.VEHICLE_NEWLINE +
            "      }" + Constants.VEHICLE_NEWLINE +
            "      else if(intro_layer==true && intro_flag==true)" + Constants.VEHICLE_NEWLINE +
            "      {" + Constants.VEHICLE_NEWLINE +
            "        document.getElementById(introwindows.pop()).setAttribute(\"style\", \"display:none;\");" + Constants.VEHICLE_NEWLINE +
            "        if(introwindows.length>0)" + Constants.VEHICLE_NEWLINE +
            "        {" + Constants.VEHICLE_NEWLINE +
            "          document.getElementById(\"grp-INTROVIEWBORDER\").setAttribute(\"style\", \"display:inline;\");" + Constants.VEHICLE_NEWLINE +
            "          document.getElementById(introwindows[introwindows.length-1]).setAttribute(\"style\", \"display:inline;\");" + Constants.VEHICLE_NEWLINE +
            "          document.getElementById(\"sym-TITLEBAR\").setAttribute(\"style\", \"fill: \"+FILL_TITLEBAR_DZ);" + Constants.VEHICLE_NEWLINE +
            "        }" + Constants.VEHICLE_NEWLINE +
            "      }" + Constants.VEHICLE_NEWLINE +
            "      else if(fire_layer==true && fire_flag==true)" + Constants.VEHICLE_NEWLINE +
            "      {" + Constants.VEHICLE_NEWLINE +
            "        if(alt_fire_element_id == \"\")" + Constants.VEHICLE_NEWLINE +
            "        {" + Constants.VEHICLE_NEWLINE +
            "          document.getElementById(firewindows.pop()).setAttribute(\"style\", \"display:none;\");" + Constants.VEHICLE_NEWLINE +
            "          if(firewindows.length>0)" + Constants.VEHICLE_NEWLINE +
            "          {" + Constants.VEHICLE_NEWLINE +
            "            document.getElementById(\"grp-FIREBORDER\").setAttribute(\"style\", \"display:inline;\");" + Constants.VEHICLE_NEWLINE +
            "            document.getElementById(firewindows[firewindows.length-1]).setAttribute(\"style\", \"display:inline;\");" + Constants.VEHICLE_NEWLINE +
            "            document.getElementById(\"sym-TITLEBAR\").setAttribute(\"style\", \"fill: \"+FILL_TITLEBAR_DZ);" + Constants.VEHICLE_NEWLINE +
            "          }" + Constants.VEHICLE_NEWLINE +
            "        }" + Constants.VEHICLE_NEWLINE +
            "      }" + Constants.VEHICLE_NEWLINE +
            "      else if(water_layer==true && water_flag==true)" + Constants.VEHICLE_NEWLINE +
            "      {" + Constants.VEHICLE_NEWLINE +
            "        document.getElementById(waterwindows.pop()).setAttribute(\"style\", \"display:none;\");" + Constants.VEHICLE_NEWLINE +
            "        if(waterwindows.length>0)" + Constants.VEHICLE_NEWLINE +
            "        {" + Constants.VEHICLE_NEWLINE +
            "          document.getElementById(\"grp-WATERBORDER\").setAttribute(\"style\", \"display:inline;\");" + Constants.VEHICLE_NEWLINE +
            "          document.getElementById(waterwindows[waterwindows.length-1]).setAttribute(\"style\", \"display:inline;\");" + Constants.VEHICLE_NEWLINE +
            "          document.getElementById(\"sym-TITLEBAR\").setAttribute(\"style\", \"fill: \"+FILL_TITLEBAR_DZ);" + Constants.VEHICLE_NEWLINE +
            "        }" + Constants.VEHICLE_NEWLINE +
            "      }" + Constants.VEHICLE_NEWLINE +
            "      else if(recovery_layer==true && recovery_flag==true)" + Constants.VEHICLE_NEWLINE +
            "      {" + Constants.VEHICLE_NEWLINE +
            "        document.getElementById(recoverywindows.pop()).setAttribute(\"style\", \"display:none;\");" + Constants.VEHICLE_NEWLINE +
            "        if(recoverywindows.length>0)" + Constants.VEHICLE_NEWLINE +
            "        {" + Constants.VEHICLE_NEWLINE +
            "          document.getElementById(\"grp-RECOVERYBORDER\").setAttribute(\"style\", \"display:inline;\");" + Constants.VEHICLE_NEWLINE +
            "          document.getElementById(recoverywindows[recoverywindows.length-1]).setAttribute(\"style\", \"display:inline;\");" + Constants.VEHICLE_NEWLINE +
            "          document.getElementById(\"sym-TITLEBAR\").setAttribute(\"style\", \"fill: \"+FILL_TITLEBAR_DZ);" + Constants.VEHICLE_NEWLINE +
            "        }" + Constants.VEHICLE_NEWLINE +
            "      }" + Constants.VEHICLE_NEWLINE +
            "      else" + Constants.VEHICLE_NEWLINE +
            "      {" + Constants.VEHICLE_NEWLINE +
            "        document.getElementById(attribwindows.pop()).setAttribute(\"style\", \"display:none;\");" + Constants.VEHICLE_NEWLINE +
            "        attribwindows_risc.pop();" + Constants.VEHICLE_NEWLINE +
            "        if(attribwindows.length>0)" + Constants.VEHICLE_NEWLINE +
            "        {" + Constants.VEHICLE_NEWLINE +
            "          document.getElementById(attribwindows[attribwindows.length-1]).setAttribute(\"style\", \"display:inline;\");" + Constants.VEHICLE_NEWLINE +
            "          risc=attribwindows_risc[attribwindows_risc.length-1];" + Constants.VEHICLE_NEWLINE +
            "          switch(risc)" + Constants.VEHICLE_NEWLINE +
            "          {" + Constants.VEHICLE_NEWLINE +
            "          case 0:" + Constants.VEHICLE_NEWLINE +
            "            setAttributeWindowStyle(attribwindows[attribwindows.length-1]);" + Constants.VEHICLE_NEWLINE +
            "            break;" + Constants.VEHICLE_NEWLINE +
            "          case 1:" + Constants.VEHICLE_NEWLINE +
            "            document.getElementById(\"sym-TITLEBAR\").setAttribute(\"style\", \"fill: darkorange;\");" + Constants.VEHICLE_NEWLINE +
            "            break;" + Constants.VEHICLE_NEWLINE +
            "          case 2:" + Constants.VEHICLE_NEWLINE +
            "            document.getElementById(\"sym-TITLEBAR\").setAttribute(\"style\", \"fill: \"+FILL_TITLEBAR_DZ);" + Constants.VEHICLE_NEWLINE +
            "            break;" + Constants.VEHICLE_NEWLINE +
            "          default:" + Constants.VEHICLE_NEWLINE +
            "            setAttributeWindowStyle(attribwindows[attribwindows.length-1]);" + Constants.VEHICLE_NEWLINE +
            "            break;" + Constants.VEHICLE_NEWLINE +
            "          }" + Constants.VEHICLE_NEWLINE +
            "        }" + Constants.VEHICLE_NEWLINE +
            "      }" + Constants.VEHICLE_NEWLINE +
            "    }" + Constants.VEHICLE_NEWLINE +
            "    else" + Constants.VEHICLE_NEWLINE +
            "    {" + Constants.VEHICLE_NEWLINE +
            "      if(attribwindows.length>0)" + Constants.VEHICLE_NEWLINE +
            "      {" + Constants.VEHICLE_NEWLINE +
            "        document.getElementById(attribwindows[attribwindows.length-1]).setAttribute(\"style\", \"display:none;\");" + Constants.VEHICLE_NEWLINE +
            "        switch(risc)" + Constants.VEHICLE_NEWLINE +
            "        {" + Constants.VEHICLE_NEWLINE +
            "        case 0:" + Constants.VEHICLE_NEWLINE +
            "          setAttributeWindowStyle(elementID);" + Constants.VEHICLE_NEWLINE +
            "          break;" + Constants.VEHICLE_NEWLINE +
            "        case 1:" + Constants.VEHICLE_NEWLINE +
            "          document.getElementById(\"sym-TITLEBAR\").setAttribute(\"style\", \"fill: darkorange;\");" + Constants.VEHICLE_NEWLINE +
            "          break;" + Constants.VEHICLE_NEWLINE +
            "        case 2:" + Constants.VEHICLE_NEWLINE +
            "          document.getElementById(\"sym-TITLEBAR\").setAttribute(\"style\", \"fill: \"+FILL_TITLEBAR_DZ);" + Constants.VEHICLE_NEWLINE +
            "          break;" + Constants.VEHICLE_NEWLINE +
            "        default:" + Constants.VEHICLE_NEWLINE +
            "          setAttributeWindowStyle(elementID);" + Constants.VEHICLE_NEWLINE +
            "          break;" + Constants.VEHICLE_NEWLINE +
            "        }" + Constants.VEHICLE_NEWLINE +
            "        document.getElementById(elementID).setAttribute(\"style\", \"display:inline;\");" + Constants.VEHICLE_NEWLINE +
            "        attribwindows.push(elementID);" + Constants.VEHICLE_NEWLINE +
            "        attribwindows_risc.push(risc);" + Constants.VEHICLE_NEWLINE +
            "      }" + Constants.VEHICLE_NEWLINE +
            "      else" + Constants.VEHICLE_NEWLINE +
            "      {" + Constants.VEHICLE_NEWLINE +
            "        if(deactivate_layer==true && deactivate_flag==true)" + Constants.VEHICLE_NEWLINE +
            "        {" + Constants.VEHICLE_NEWLINE +
            "          document.getElementById(deactwindows[deactwindows.length-1]).setAttribute(\"style\", \"display:none;\");" + Constants.VEHICLE_NEWLINE +
            "          document.getElementById(elementID).setAttribute(\"style\", \"display:inline;\");" + Constants.VEHICLE_NEWLINE +
            "          deactwindows.push(elementID);" + Constants.VEHICLE_NEWLINE +
            "        }" + Constants.VEHICLE_NEWLINE +
            "        if(intro_layer==true && intro_flag==true)" + Constants.VEHICLE_NEWLINE +
            "        {" + Constants.VEHICLE_NEWLINE +
            "          document.getElementById(introwindows[introwindows.length-1]).setAttribute(\"style\", \"display:none;\");" + Constants.VEHICLE_NEWLINE +
            "          document.getElementById(elementID).setAttribute(\"style\", \"display:inline;\");" + Constants.VEHICLE_NEWLINE +
            "          introwindows.push(elementID);" + Constants.VEHICLE_NEWLINE +
            "        }" + Constants.VEHICLE_NEWLINE +
            "        if(fire_layer==true && fire_flag==true)" + Constants.VEHICLE_NEWLINE +
            "        {" + Constants.VEHICLE_NEWLINE +
            "          document.getElementById(firewindows[firewindows.length-1]).setAttribute(\"style\", \"display:none;\");" + Constants.VEHICLE_NEWLINE +
            "          document.getElementById(elementID).setAttribute(\"style\", \"display:inline;\");" + Constants.VEHICLE_NEWLINE +
            "          firewindows.push(elementID);" + Constants.VEHICLE_NEWLINE +
            "        }" + Constants.VEHICLE_NEWLINE +
            "        if(water_layer==true && water_flag==true)" + Constants.VEHICLE_NEWLINE +
            "        {" + Constants.VEHICLE_NEWLINE +
            "          document.getElementById(waterwindows[waterwindows.length-1]).setAttribute(\"style\", \"display:none;\");" + Constants.VEHICLE_NEWLINE +
            "          document.getElementById(elementID).setAttribute(\"style\", \"display:inline;\");" + Constants.VEHICLE_NEWLINE +
            "          waterwindows.push(elementID);" + Constants.VEHICLE_NEWLINE +
            "        }" + Constants.VEHICLE_NEWLINE +
            "        if(recovery_layer==true && recovery_flag==true)" + Constants.VEHICLE_NEWLINE +
            "        {" + Constants.VEHICLE_NEWLINE +
            "          document.getElementById(recoverywindows[recoverywindows.length-1]).setAttribute(\"style\", \"display:none;\");" + Constants.VEHICLE_NEWLINE +
            "          document.getElementById(elementID).setAttribute(\"style\", \"display:inline;\");" + Constants.VEHICLE_NEWLINE +
            "          recoverywindows.push(elementID);" + Constants.VEHICLE_NEWLINE +
            "        }" + Constants.VEHICLE_NEWLINE +
            "      }" + Constants.VEHICLE_NEWLINE +
            "    }" + Constants.VEHICLE_NEWLINE +
            "    break;" + Constants.VEHICLE_NEWLINE +
            "  case 3: // open external" + Constants.VEHICLE_NEWLINE +
            "    ShowExternal(elementID);" + Constants.VEHICLE_NEWLINE +
            "    break;" + Constants.VEHICLE_NEWLINE +
            "  }" + Constants.VEHICLE_NEWLINE +
            "}" + Constants.VEHICLE_NEWLINE;

        /// <summary>
        /// With visible 1, the picture is shown and its id pushed. With 0, the given id is hidden
        /// and the last pushed entry popped, whichever id that is. The stack therefore matches the
        /// screen only when pictures are hidden in the reverse order they were shown. Any other
        /// value does nothing beyond ResetViewPort. setSVG's mode cases, and ShowAttributes option
        /// 1 with force_close while an attribute window is open, clear the remaining pictures by
        /// popping and hiding each id.
        /// </summary>
        private const string IDS_SVG_JS_SHOW_PICTURE =
            "function ShowPicture(PictureID, visible)" + Constants.VEHICLE_NEWLINE +
            "{" + Constants.VEHICLE_NEWLINE +
            "  ResetViewPort();" + Constants.VEHICLE_NEWLINE +
            "  switch(visible)" + Constants.VEHICLE_NEWLINE +
            "  {" + Constants.VEHICLE_NEWLINE +
            "  case 0:" + Constants.VEHICLE_NEWLINE +
            "    document.getElementById(PictureID).setAttribute(\"style\", \"display:none;\");" + Constants.VEHICLE_NEWLINE +
            "    pictures.pop();" + Constants.VEHICLE_NEWLINE +
            "    break;" + Constants.VEHICLE_NEWLINE +
            "  case 1:" + Constants.VEHICLE_NEWLINE +
            "    document.getElementById(PictureID).setAttribute(\"style\", \"display:inline;\");" + Constants.VEHICLE_NEWLINE +
            "    pictures.push(PictureID);" + Constants.VEHICLE_NEWLINE +
            "    break;" + Constants.VEHICLE_NEWLINE +
            "  }" + Constants.VEHICLE_NEWLINE +
            "}" + Constants.VEHICLE_NEWLINE;

        /// <summary>
        /// ExternalNotify passes a message to a host-provided window.external.notify and swallows
        /// any exception, so the page still runs where that hook is absent. The messages come from
        /// setSVG and have the form onclick: followed by the opened group's id, for example
        /// onclick: grp-AW-WATER. ShowExternal instead points document.location at an action
        /// address with the id passed through encodeURIComponent, so an id containing spaces or
        /// &amp; reaches the host intact. ShowAttributes calls it for option 3.
        /// </summary>
        private const string IDS_SVG_JS_EXT_NOTIFY =
            "function ExternalNotify(msg)" + Constants.VEHICLE_NEWLINE +
            "{" + Constants.VEHICLE_NEWLINE +
            "  try" + Constants.VEHICLE_NEWLINE +
            "  {" + Constants.VEHICLE_NEWLINE +
            "     window.external.notify(msg);" + Constants.VEHICLE_NEWLINE +
            "  }" + Constants.VEHICLE_NEWLINE +
            "  catch(theException)" + Constants.VEHICLE_NEWLINE +
            "  {" + Constants.VEHICLE_NEWLINE +
            "  }" + Constants.VEHICLE_NEWLINE +
            "}" + Constants.VEHICLE_NEWLINE + Constants.VEHICLE_NEWLINE +
            "function ShowExternal(id) { document.location = 'action://pdf?id=' + encodeURIComponent(id); }" + Constants.VEHICLE_NEWLINE + Constants.VEHICLE_NEWLINE;

        /// <summary>
        /// Assigns a fixed address to window.location.href and swallows any exception. The host
        /// therefore gets a navigation request at the start of each setSVG, ShowAttributes and
        /// ShowPicture call, before any element changes.
        /// </summary>
        private const string IDS_SVG_JS_RESET_VIEWPORT =
            "function ResetViewPort()" + Constants.VEHICLE_NEWLINE +
            "{" + Constants.VEHICLE_NEWLINE +
            "  try" + Constants.VEHICLE_NEWLINE +
            "  {" + Constants.VEHICLE_NEWLINE +
            "     window.location.href=\"http://www.viewer.example/resetviewport\";" + Constants.VEHICLE_NEWLINE +
            "  }" + Constants.VEHICLE_NEWLINE +
            "  catch(theException)" + Constants.VEHICLE_NEWLINE +
            "  {" + Constants.VEHICLE_NEWLINE +
            "  }" + Constants.VEHICLE_NEWLINE +
            "}" + Constants.VEHICLE_NEWLINE;

        /// <summary>
        /// Supplies every per-document value the script needs: the title bar colour, the
        /// right-hand-drive region test and the sheet mode. The constructor stores it as given, and
        /// Generate_SVG_Source calls it without a null check, so it must be non-null by then.
        /// </summary>
        private readonly CSVGGraphics m_graphics;

        /// <summary>
        /// Each code is Constants.CSVGScript_Error_Base plus a fixed offset from 0 to 16, so the
        /// codes within this class never collide. Of these, Generate_SVG_Source returns only
        /// CSVGSGSS_OBJECT_NULL; on success it returns Constants.NO_ERROR instead.
        /// </summary>
        public static class Errors
        {
            /// <summary>
            /// Offset 0, equal to the base itself; Generate_SVG_Source returns it when the output
            /// buffer is null.
            /// </summary>
            public static int CSVGSGSS_OBJECT_NULL { get { return Constants.CSVGScript_Error_Base; } }
            /// <summary>
            /// The overflow codes take offsets 1 to 16, one per name, computed on each read from
            /// the base constant.
            /// </summary>
            public static int CSVGSGSS_BUFFER_OVERFLOW_1 { get { return Constants.CSVGScript_Error_Base + 1; } }
            public static int CSVGSGSS_BUFFER_OVERFLOW_2 { get { return Constants.CSVGScript_Error_Base + 2; } }
            public static int CSVGSGSS_BUFFER_OVERFLOW_3 { get { return Constants.CSVGScript_Error_Base + 3; } }
            public static int CSVGSGSS_BUFFER_OVERFLOW_4 { get { return Constants.CSVGScript_Error_Base + 4; } }
            public static int CSVGSGSS_BUFFER_OVERFLOW_5 { get { return Constants.CSVGScript_Error_Base + 5; } }
            public static int CSVGSGSS_BUFFER_OVERFLOW_6 { get { return Constants.CSVGScript_Error_Base + 6; } }
            public static int CSVGSGSS_BUFFER_OVERFLOW_7 { get { return Constants.CSVGScript_Error_Base + 7; } }
            public static int CSVGSGSS_BUFFER_OVERFLOW_8 { get { return Constants.CSVGScript_Error_Base + 8; } }
            public static int CSVGSGSS_BUFFER_OVERFLOW_9 { get { return Constants.CSVGScript_Error_Base + 9; } }
            /// <summary>
            /// Declared between 9 and 10 but valued at base + 16, so the declaration order does not
            /// follow the numbers; with a base of 500 it would be 516.
            /// </summary>
            public static int CSVGSGSS_BUFFER_OVERFLOW_16 { get { return Constants.CSVGScript_Error_Base + 16; } }
            public static int CSVGSGSS_BUFFER_OVERFLOW_10 { get { return Constants.CSVGScript_Error_Base + 10; } }
            public static int CSVGSGSS_BUFFER_OVERFLOW_11 { get { return Constants.CSVGScript_Error_Base + 11; } }
            public static int CSVGSGSS_BUFFER_OVERFLOW_12 { get { return Constants.CSVGScript_Error_Base + 12; } }
            public static int CSVGSGSS_BUFFER_OVERFLOW_13 { get { return Constants.CSVGScript_Error_Base + 13; } }
            public static int CSVGSGSS_BUFFER_OVERFLOW_14 { get { return Constants.CSVGScript_Error_Base + 14; } }
            public static int CSVGSGSS_BUFFER_OVERFLOW_15 { get { return Constants.CSVGScript_Error_Base + 15; } }
        }

        /// <summary>
        /// Only stores the graphics object; no script text is built until Generate_SVG_Source is
        /// called.
        /// </summary>
        public CSVGScript(CSVGGraphics graphics)
        {
            // Kept for the whole life of the instance; every later call reads its values at
            // generation time, not here.
            m_graphics = graphics;
        }

        /// <summary>
        /// Has no defaults to set, and in every case returns Constants.NO_ERROR without touching
        /// any state.
        /// </summary>
        public int Init_Default_Values()
        {
            // The success code the callers compare against, the same value Generate_SVG_Source
            // returns on success.
            return Constants.NO_ERROR;
        }

        /// <summary>
        /// Appends and never clears, so text already in buf stays in front of the script, and a
        /// second call writes the whole script again, globals included. It returns
        /// CSVGSGSS_OBJECT_NULL for a null buffer before writing anything, and NO_ERROR otherwise.
        /// Exceptions from the format calls or from m_graphics are not caught here and reach the
        /// caller.
        /// </summary>
        public int Generate_SVG_Source(System.Text.StringBuilder buf)
        {
            // Checked first, so a null buffer produces an error code rather than an exception and
            // m_graphics is never queried.
            if (buf == null)
            {
                // Nothing has been appended at this point, so the caller needs no cleanup on this
                // path.
                return Errors.CSVGSGSS_OBJECT_NULL;
            }

            // Everything appended from here up to IDS_SVG_INLINE_JAVASCRIPT_END goes between the
            // two markers. Within one script, JavaScript hoists function declarations, so the
            // order of the function constants below does not limit which of them can call which.
            buf.Append(Constants.IDS_SVG_INLINE_JAVASCRIPT_START);
            // The invariant culture keeps the colour's text independent of the machine's regional
            // settings. The value lands inside double quotes as the start of FILL_TITLEBAR_DZ,
            // followed by the semicolon the constant adds. The globals must come before any other
            // script text that assigns to them.
            buf.AppendFormat(CultureInfo.InvariantCulture, IDS_SVG_JS_GLOBAL_DECLARATIONS, m_graphics.Get_Titlebar_DZ_Color());
            // {0} is true or false from Is_DB_Region_RHD and {1} and {2} are the two deactivate
            // ids. {3} is VEHICLE_GRAPH_WIDTH, used twice in the header check. If twice the
            // header's x plus its width exceeds that width, the text is squeezed to the width
            // minus both margins. For example, a width of 800 with a header at x 20 and 790 wide
            // gives 40 + 790 = 830 > 800, so textLength becomes 760 with lengthAdjust
            // spacingAndGlyphs.
            buf.AppendFormat(IDS_SVG_JS_INITSVGVARS, m_graphics.Is_DB_Region_RHD() ? "true" : "false", Constants.IDS_SVG_ID_GRP_AW_DEACTIVATE_RHD,
                Constants.IDS_SVG_ID_GRP_AW_DEACTIVATE, Constants.VEHICLE_GRAPH_WIDTH);
            // Appended with Append, not AppendFormat, like every function constant from here on;
            // their single braces would make a format call throw. initSVGvars calls getHVBATTERY
            // when grp-AW-FIRE is missing, so it has to be part of the script.
            buf.Append(IDS_SVG_JS_GET_HVBATTERY);
            // setSVG is the entry point for every layer and mode toggle, and ShowAttributes option
            // 0 also calls it to close a mode whose group id it receives.
            buf.Append(IDS_SVG_JS_SETSVG);
            // Called only from setSVG when the legend is off.
            buf.Append(IDS_SVG_JS_SHOW_LEGEND);
            // Called by setSVG for the legend toggle and before opening any mode, and by
            // ShowAttributes option 1 with force_close.
            buf.Append(IDS_SVG_JS_HIDE_LEGEND);
            // The intro, deactivate, fire, water and recovery hide functions are called from
            // setSVG and ShowAttributes, which check the matching _layer flag and non-null object
            // before each call.
            buf.Append(IDS_SVG_JS_HIDE_INTRO);
            // Empties deactwindows, which both setSVG and ShowAttributes option 2 push onto.
            buf.Append(IDS_SVG_JS_HIDE_DEACTIVATE);
            // Branches on alt_fire_element_id, which initSVGvars sets before any fire action can
            // run.
            buf.Append(IDS_SVG_JS_HIDE_FIRE);
            // Empties the waterwindows stack and resets the water flags.
            buf.Append(IDS_SVG_JS_HIDE_WATER);
            // Empties the recoverywindows stack and resets the recovery flags.
            buf.Append(IDS_SVG_JS_HIDE_RECOVERY);
            // Emits setAttributeWindowStyle and ShowAttributes together, since ShowAttributes
            // calls the first for risc 0 and for unknown risc values.
            buf.Append(IDS_SVG_JS_SHOW_ATTRIBUTES);
            // ShowPicture shares the pictures stack that setSVG and ShowAttributes empty when a
            // mode or attribute window opens.
            buf.Append(IDS_SVG_JS_SHOW_PICTURE);

            // The notify and external-open functions are emitted only for the four advanced sheet
            // modes listed here. Other modes get an empty notify function, because setSVG calls it.
            if (m_graphics.Get_QUALARA_Mode() == QUALARAMode.QUALARA_ADV_FULL || m_graphics.Get_QUALARA_Mode() == QUALARAMode.QUALARA_ADV_LITE ||
                m_graphics.Get_QUALARA_Mode() == QUALARAMode.QUALARA_ADV_BASIC || m_graphics.Get_QUALARA_Mode() == QUALARAMode.QUALARA_ADV_RSA)
            {
                // Emits the notify wrapper and ShowExternal, which ShowAttributes option 3 calls.
                buf.Append(IDS_SVG_JS_EXT_NOTIFY);
            }
            else
            {
                // An empty body makes every ExternalNotify call in setSVG a no-op instead of a
                // reference error.
                buf.Append("function ExternalNotify(msg) { }" + Constants.VEHICLE_NEWLINE + Constants.VEHICLE_NEWLINE);
            }

            // ResetViewPort is emitted in every mode, because setSVG, ShowAttributes and
            // ShowPicture each call it first.
            buf.Append(IDS_SVG_JS_RESET_VIEWPORT);
            // Closes the block opened by IDS_SVG_INLINE_JAVASCRIPT_START; nothing else is written
            // after it.
            buf.Append(Constants.IDS_SVG_INLINE_JAVASCRIPT_END);

            // Reached only with a non-null buffer once every part has been appended.
            return Constants.NO_ERROR;
        }
    }
}
