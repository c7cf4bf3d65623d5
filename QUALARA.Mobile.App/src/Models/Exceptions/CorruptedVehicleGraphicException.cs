/*
 * Exception that carries the VehicleGraphic involved, so handlers can inspect it. Both
 * constructors set it, and the second also keeps the underlying exception as InnerException.
 */
using System;
using QUALARA.Fennozo.Globals;

namespace QUALARA.Mobile.App.Models.Exceptions
{
	public class CorruptedVehicleGraphicException : Exception
	{
		public VehicleGraphic VehicleGraphic { get; private set; }

		public CorruptedVehicleGraphicException(VehicleGraphic vehicleGraphic, string message) : base(message)
		{
			VehicleGraphic = vehicleGraphic;
		}

		public CorruptedVehicleGraphicException(VehicleGraphic vehicleGraphic, string message, Exception innerException) : base(message, innerException)
		{
			VehicleGraphic = vehicleGraphic;
		}
	}
}
