namespace QUALARA.Fennozo.Business.UpdateEntities
{
    public class DatabaseSelectionFileViewModel : UpdateFileViewModel
    {
        /// <summary>
        /// Built from Name, so "abc" gives "norlato_abc.zip". Values assigned to
        /// FileName are not what this returns.
        /// </summary>
        public override string FileName => "norlato_" + Name + ".zip";
    }
}
