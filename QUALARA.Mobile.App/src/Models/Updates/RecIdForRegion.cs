/*
 * Describes a record id in one database region, with whether the license includes it and four info
 * pairs for vehicle type, body style, extra model and rooftop type. The constructor rejects any
 * region not defined in DBRegion. The pairs are readonly, while Region, IncludedInLicense and
 * RecId stay writable. ToString returns the localised region name, so any display that calls it
 * shows that name.
 */
using QUALARA.Fennozo.Globals.Enums;
using QUALARA.Fennozo.Globals;
using System;
using System.Collections.Generic;

namespace QUALARA.Mobile.App.Models.Updates
{
	public class RecIdForRegion
	{
		public DBRegion Region;
		public bool IncludedInLicense;
		/// <summary>
		/// Nullable; a null id is stored as given, with no check.
		/// </summary>
		public uint? RecId;
		public readonly KeyValuePair<string, string> VehicleTypeInfo;
		public readonly KeyValuePair<string, string> BodyStyleInfo;
		public readonly KeyValuePair<string, string> ExtraModelInfo;
		public readonly KeyValuePair<uint?, string> RooftopTypeInfo;

		public RecIdForRegion(uint? recId, DBRegion region, bool includedInLicense, KeyValuePair<string, string> vehicleTypeInfo, KeyValuePair<string, string> bodyStyleInfo, KeyValuePair<string, string> extraModelInfo, KeyValuePair<uint?, string> rooftopTypeInfo)
		{
			this.RecId = recId;

			if (!Enum.IsDefined(typeof(DBRegion), region))
			{
				throw new ArgumentOutOfRangeException(nameof(region));
			}

			this.Region = region;
			this.IncludedInLicense = includedInLicense;
			this.VehicleTypeInfo = vehicleTypeInfo;
			this.BodyStyleInfo = bodyStyleInfo;
			this.ExtraModelInfo = extraModelInfo;
			this.RooftopTypeInfo = rooftopTypeInfo;
		}

		public override string ToString()
		{
			return DatabaseRegion.localisedDBRegion(Region);
		}
	}
}
