namespace QUALARA.Mobile.App.Models
{
    /// <summary>
    /// A vehicle the user marked as favourite, with the registration details shown with it.
    /// </summary>
    public class QUALARAFavourite
    {
        public uint RecID { get; set; }
        public string RegNr { get; set; }
        public string FuelType { get; set; }
        public string WeigtInKg { get; set; }
    }
}
