/*
 * Release archive file; Name "5" gives FileName "release_5.zip".
 */
namespace QUALARA.Mobile.App.UpdateEntities;

public class ReleaseFileViewModel : UpdateFileViewModel
{
    public override string FileName { get { return "release_" + this.Name + ".zip"; } }
}
