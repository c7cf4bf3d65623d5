/*
 * Base for update files; each derived class shown computes FileName, so setting it there has no
 * visible effect.
 */
namespace QUALARA.Mobile.App.UpdateEntities;

public abstract class UpdateFileViewModel
{
    public virtual string FileName { get; set; }
    public virtual string Name { get; set; }
    public virtual string Url { get; }
    public virtual string Release { get; set; }
}
