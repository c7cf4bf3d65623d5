namespace QUALARA.Mobile.App.UpdateEntities;

public class DatabaseSelectionFileViewModel : UpdateFileViewModel
{
    /// <summary>
    /// Name "42" gives "norlato_42.zip"; setting FileName does not change this.
    /// </summary>
    public override string FileName { get { return "norlato_" + this.Name + ".zip"; } }
}
