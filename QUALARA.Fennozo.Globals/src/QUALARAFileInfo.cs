/*
 * Mutable holder for a file name and its version string.
 */
using System;

namespace QUALARA.Fennozo.Globals
{
	public class QUALARAFileInfo
	{
		#region "instance屬性"
		public string FileName {
			get; set;
		}

		public string Version {
			get; set;
		}
		#endregion
	}
}
