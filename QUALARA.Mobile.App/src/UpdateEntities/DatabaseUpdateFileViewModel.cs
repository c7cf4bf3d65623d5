/*
 * Per-vehicle database file carrying version, status and package details.
 */
namespace QUALARA.Mobile.App.UpdateEntities;

public class DatabaseUpdateFileViewModel : UpdateFileViewModel
{
    /// <summary>
    /// Built only from VehicleFileNr, so "123" gives "123.mpfz"; Name has no part in it.
    /// </summary>
    public override string FileName { get { return VehicleFileNr + ".mpfz"; } }
    public string Version { get; set; }
    public string Status { get; set; }
    public string UpdatePackage { get; set; }
    public string VehicleFileNr { get; set; }
}
