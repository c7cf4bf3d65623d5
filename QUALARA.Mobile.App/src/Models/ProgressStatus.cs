/*
 * Holds a status text and an error flag; the one-argument constructor leaves IsError false.
 */
namespace QUALARA.Mobile.App.Models
{
    public class ProgressStatus
    {
        public bool IsError { get; set; }
        public string Status { get; set; }
        public ProgressStatus(string status)
        {
            this.Status = status;
        }

        public ProgressStatus(string status, bool isError)
        {
            this.Status = status;
            this.IsError = isError;
        }
    }
}
