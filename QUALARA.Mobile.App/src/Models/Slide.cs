/*
 * Data holder with one settable Description and an empty constructor.
 */
namespace QUALARA.Mobile.App.Models
{
    public class Slide
    {
        public string Description { get; set; }

        public Slide()
        {
        }
    }
}
