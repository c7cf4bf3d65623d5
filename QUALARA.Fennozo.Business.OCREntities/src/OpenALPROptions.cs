/*
 * Plain settable values: a URL, a secret key and three integers, with no defaults beyond null and
 * zero.
 */
namespace QUALARA.Fennozo.Business.OCREntities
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
