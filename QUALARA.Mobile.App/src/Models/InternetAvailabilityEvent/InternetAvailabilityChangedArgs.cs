/*
 * Event data for a change in internet availability. The constructor throws
 * ArgumentOutOfRangeException for any value the IsDefined extension rejects, so handlers receive
 * only accepted values in the readonly field.
 */
using System;
using QUALARA.Mobile.App.Models.Enums;
using QUALARA.Mobile.App.Data.Local.Extensions;

namespace QUALARA.Mobile.App.Models.InternetAvailabilityEvent
{
	public class InternetAvailabilityChangedArgs : EventArgs
	{
		public readonly InternetAvailability InternetAvailability;

		public InternetAvailabilityChangedArgs(InternetAvailability internetAvailability)
			: base()
		{
			if (!internetAvailability.IsDefined())
			{
				throw new ArgumentOutOfRangeException(nameof(internetAvailability));
			}

			InternetAvailability = internetAvailability;
		}
	}
}
