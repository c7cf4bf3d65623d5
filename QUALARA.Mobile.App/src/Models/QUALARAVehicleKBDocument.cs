namespace QUALARA.Mobile.App.Models
{
    /// <summary>
    /// Title and URL of one knowledge base document in a QUALARAVehicleKBResult.
    /// </summary>
    public class QUALARAVehicleKBDocument
    {
        public string Url { get; set; }

        public string Title { get; set; }
    }
}
