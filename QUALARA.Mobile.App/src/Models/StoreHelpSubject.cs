/*
 * Pairs a Url string with a Description string, both settable.
 */
namespace QUALARA.Mobile.App.Models
{
    public class StoreHelpSubject
    {
        public string Url { get; set; }
        public string Description { get; set; }
    }
}
