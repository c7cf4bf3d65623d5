/*
 * Returns BaseUrl.Get() followed directly by the file name combined under
 * QUALARAFunctions.TempPath, with no separator added between them.
 */
using System.IO;
using QUALARA.Mobile.App.Interfaces;
using QUALARA.Mobile.App.Models;

namespace QUALARA.Mobile.App.Droid
{
    public class VehicleGraphicSource : IVehicleGraphicSoure
    {
        public string CreateVehicleGraphicSourceLocation(string fileName)
        {
            var filePath = Path.Combine(QUALARAFunctions.TempPath, fileName);
            var baseUrl = new BaseUrl();
            return baseUrl.Get() + filePath;
        }
    }
}
