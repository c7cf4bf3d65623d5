using QUALARA.Fennozo.Subscription.Enums;

namespace QUALARA.Mobile.App.Models
{
    /// <summary>
    /// An application mode offered on the activation page (demo or full), with its title and
    /// description.
    /// </summary>
    public class QUALARAAppMode
    {
        public AppMode ApplicationMode { get; set; }
        public string Title { get; set; }
        public string Description { get; set; }
    }

    /// <summary>
    /// A demo edition offered on the activation page, with its title and description.
    /// </summary>
    public class QUALARADemoEdition
    {
        public QUALARA.Fennozo.Globals.Enums.QUALARAProduct ProductID { get; set; }
        public string Title { get; set; }
        public string Description { get; set; }
    }
}
