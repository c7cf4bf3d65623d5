using System.Collections.ObjectModel;
using QUALARA.Fennozo.Globals.Enums;
using System.Threading.Tasks;

namespace QUALARA.Mobile.App.Models;

/// <summary>
/// QUALARA main menu
/// </summary>
public interface ICRSMainMenu
{
    /// <summary>
    /// Gets the main menu items.
    /// </summary>
    /// <param name="qualara_edition">QUALARA product edition</param>
    /// <param name="region">Database region</param>
    Task<ObservableCollection<QUALARAMainMenuItem>> GetMainMenuItems(QUALARAProduct qualara_edition, DBRegion region);
}
