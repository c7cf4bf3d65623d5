/*
 * Describes one database update file, whose FileName comes from VehicleFileNr rather than Name.
 */
namespace QUALARA.Fennozo.Business.UpdateEntities
{
    public class DatabaseUpdateFileViewModel : UpdateFileViewModel
    {
        /// <summary>
        /// "42" gives "42.mpfz"; a null VehicleFileNr gives ".mpfz".
        /// </summary>
        public override string FileName => VehicleFileNr + ".mpfz";

        public string Version { get; set; }

        public string Status { get; set; }

        public string UpdatePackage { get; set; }

        public string VehicleFileNr { get; set; }
    }
}
