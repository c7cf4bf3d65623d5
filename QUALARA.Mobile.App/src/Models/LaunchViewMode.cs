/*
 * Pairs a QUALARALaunchViewMode value with a display label and exposes a list of three selectable
 * modes, AUTO, MAXIMIZED and FULLSCREEN, labelled with ResourceMobile strings. The parameterless
 * constructor builds the list at once. Instances made with the two-argument constructor build it
 * only when LaunchViewModeList is first read.
 */
using QUALARA.Fennozo.Globals.Enums;
using System.Collections.Generic;
using QUALARA.Fennozo.Resources.Mobile;

namespace QUALARA.Mobile.App.Models
{
    public class LaunchViewMode
    {
        private List<LaunchViewMode> _launchViewModeList;

        public QUALARALaunchViewMode Mode { get; set; }
        public string Name { get; set; }

        public List<LaunchViewMode> LaunchViewModeList
        {
            get
            {
                // Setting the list to null makes the next read rebuild the three default entries,
                // and each rebuild creates new entry objects.
                if (_launchViewModeList == null)
                {
                    createLaunchViewModeList();
                }

                return _launchViewModeList;
            }
            set => _launchViewModeList = value;
        }

        public LaunchViewMode()
        {
            createLaunchViewModeList();
        }

        /// <summary>
        /// List entries come from this constructor, which builds no nested list, so creating the
        /// list does not recurse.
        /// </summary>
        public LaunchViewMode(QUALARALaunchViewMode mode, string name)
        {
            this.Mode = mode;
            this.Name = name;
        }

        private void createLaunchViewModeList()
        {
            _launchViewModeList = new List<LaunchViewMode>();
            _launchViewModeList.Add(new LaunchViewMode(QUALARALaunchViewMode.AUTO, ResourceMobile.SETTINGS_LAUNCHMODE_AUTO_LABEL));
            _launchViewModeList.Add(new LaunchViewMode(QUALARALaunchViewMode.MAXIMIZED, ResourceMobile.SETTINGS_LAUNCHMODE_MAXIMIZED_LABEL));
            _launchViewModeList.Add(new LaunchViewMode(QUALARALaunchViewMode.FULLSCREEN, ResourceMobile.SETTINGS_LAUNCHMODE_FULLSCREEN_LABEL));
        }

        /// <summary>
        /// Returns the label, so anything that displays items through ToString shows the resource
        /// text.
        /// </summary>
        public override string ToString()
        {
            return Name;
        }
    }
}
