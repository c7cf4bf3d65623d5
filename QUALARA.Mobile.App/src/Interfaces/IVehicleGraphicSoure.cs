namespace QUALARA.Mobile.App.Interfaces
{
    /// <summary>
    /// Vehicle graphic source interface.
    /// </summary>
    public interface IVehicleGraphicSoure
    {
        /// <summary>
        /// Create vehicle graphic source uri.
        /// </summary>
        /// <param name="fileName">graphic file name</param>
        /// <returns></returns>
        string CreateVehicleGraphicSourceLocation(string fileName);
    }
}
