/*
 * Builds FileName from Name, so "abc" gives "update_list_abc.xml".
 */
namespace QUALARA.Fennozo.Business.UpdateEntities
{
    public class DatabaseInfoFileViewModel : UpdateFileViewModel
    {
        public override string FileName => "update_list_" + Name + ".xml";
    }
}
