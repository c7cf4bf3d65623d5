/*
 * Base for update files; subclasses override FileName's getter, so values assigned through the
 * setter are not returned.
 */
namespace QUALARA.Fennozo.Business.UpdateEntities
{
    public abstract class UpdateFileViewModel
    {
        public virtual string FileName { get; set; }

        public virtual string Name { get; set; }

        public virtual string Url { get; set; }

        public virtual string Release { get; set; }
    }
}
