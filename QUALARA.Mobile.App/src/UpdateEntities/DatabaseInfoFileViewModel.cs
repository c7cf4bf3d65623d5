/*
 * Update list file whose name is built from Name, so "7" gives "update_list_7.xml".
 */
namespace QUALARA.Mobile.App.UpdateEntities;

public class DatabaseInfoFileViewModel : UpdateFileViewModel
{
    public override string FileName { get { return "update_list_" + this.Name + ".xml"; } }
}
