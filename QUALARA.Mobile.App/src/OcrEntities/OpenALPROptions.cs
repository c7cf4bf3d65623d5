/*
 * Settings for the plate-recognition service: a URL, a secret key and three integer options, all
 * unset by default.
 */
namespace QUALARA.Mobile.App.OcrEntities
{
    public class OpenALPROptions
    {
        public OpenALPROptions()
        {
        }

        public string Url { get; set; }
        public string SecretKey { get; set; }
        public int RecogniseVehicle { get; set; }
        public int ReturnImage { get; set; }
        public int TopResults { get; set; }
    }
}
