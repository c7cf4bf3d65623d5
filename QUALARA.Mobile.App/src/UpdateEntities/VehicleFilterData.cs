/*
 * Pairs the current database with the latest available one for filtering.
 */
namespace QUALARA.Mobile.App.UpdateEntities;

public class VehicleFilterData
{
    public string CurrentDb { get ; set; }
    public string LatestAvailableDb { get ; set; }
}
