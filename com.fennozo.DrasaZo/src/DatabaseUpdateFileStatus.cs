/*
 * Status of a database update file; UNKNOWN is 0, so it is the default value.
 */
namespace com.fennozo.DrasaZo
{
    public enum DatabaseUpdateFileStatus
    {
        UNKNOWN = 0,
        UPDATED = 1,
        NEW = 2
    }
}
