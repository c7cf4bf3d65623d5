namespace QUALARA.Mobile.App.Models.VRS
{
    /// <summary>
    /// Kind of registration request a reply belongs to.
    /// </summary>
    public enum VRSRequestType
    {
        LicensePlateRequest,
        VinCodeRequest
    }
}
