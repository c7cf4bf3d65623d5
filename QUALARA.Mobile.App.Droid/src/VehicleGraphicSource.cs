/*
 * Builds a vehicle graphic's location by joining the file name to QUALARAFunctions.TempPath and
 * putting BaseUrl's value in front.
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
            var filepath = Path.Combine(QUALARAFunctions.TempPath, fileName);
            return new BaseUrl().Get() + filepath;
        }

    }
}
