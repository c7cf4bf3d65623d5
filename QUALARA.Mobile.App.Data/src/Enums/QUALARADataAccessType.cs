/*
 * Two values select between a local and a remote database source.
 */
namespace QUALARA.Mobile.App.Data.Enums
{
    public enum QUALARADataAccessType
    {
        LOCAL_DATABASE,
        REMOTE_DATABASE
    }
}
