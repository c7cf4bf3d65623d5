/*
 * Equality rule for VehicleGraphic that compares only VehicleGraphicVehicleFileNr and
 * VehicleGraphicUpdVersion with ordinal string equality, ignoring id, components, package and
 * release.
 */
using System.Collections.Generic;

namespace QUALARA.Fennozo.Globals
{
    public class VehicleGraphicComparer : IEqualityComparer<VehicleGraphic>
    {
        public bool Equals(VehicleGraphic x, VehicleGraphic y)
        {
            // Check whether the references are same->same values..
            if (ReferenceEquals(x, y))
            {
                return true;
            }

            // Checked for null..
            if (x is null || y is null)
            {
                return false;
            }

            return x.VehicleGraphicVehicleFileNr == y.VehicleGraphicVehicleFileNr && x.VehicleGraphicUpdVersion == y.VehicleGraphicUpdVersion;
        }

        public int GetHashCode(VehicleGraphic obj)
        {
            if (obj is null)
            {
                return 0;
            }
            
            int hashVehicleGraphicVehicleFileNr = obj.VehicleGraphicVehicleFileNr == null ? 0 : obj.VehicleGraphicVehicleFileNr.GetHashCode();

            int hashVehicleGraphicVersion = obj.VehicleGraphicUpdVersion == null ? 0 : obj.VehicleGraphicUpdVersion.GetHashCode();

            // XOR of the two string hashes, so equal pairs hash alike; a null string adds 0, so a
            // graphic with both fields null hashes to 0, the same as a null graphic.
            return hashVehicleGraphicVehicleFileNr ^ hashVehicleGraphicVersion;
        }
    }
}
