namespace com.fennozo.DrasaZo.Models
{
    /// <summary>
    /// Category of an update file; None until one is set.
    /// </summary>
    public enum FileTypeCategory
    {
        None = 0
    }
}
