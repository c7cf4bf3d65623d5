namespace com.fennozo.DrasaZo.Models
{
    /// <summary>
    /// State of an update file's checksum; None until one is set.
    /// </summary>
    public enum CheckSumState
    {
        None = 0
    }
}
