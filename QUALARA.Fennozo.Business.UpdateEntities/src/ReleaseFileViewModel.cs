/*
 * Builds FileName from Name, so "abc" gives "release_abc.zip".
 */
namespace QUALARA.Fennozo.Business.UpdateEntities
{
    public class ReleaseFileViewModel : UpdateFileViewModel
    {
        public override string FileName => "release_" + Name + ".zip";
    }
}
