/*
 * Base match holding a registration string and an optional confidence value.
 */
namespace QUALARA.Fennozo.Business.OCREntities
{
    public class NumberplateOCRMatchViewModel
    {
        public NumberplateOCRMatchViewModel()
        {
        }

        public string RegistrationMatch { get; set; }

        public float? Confidence { get; set; }
    }
}
