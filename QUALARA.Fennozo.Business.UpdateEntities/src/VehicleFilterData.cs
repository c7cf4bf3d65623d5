/*
 * Pairs a current database value with the latest available one.
 */
namespace QUALARA.Fennozo.Business.UpdateEntities
{
    public class VehicleFilterData
    {
        public string CurrentDb { get; set; }

        public string LatestAvailableDb { get; set; }
    }
}
