/*
 * Serializable record of one finished download: its name and its size as an unsigned 64-bit value.
 */
using System;
using QUALARA.Mobile.App.Interfaces;
using Xamarin.Forms;

namespace QUALARA.Mobile.App.Models.Updates {
	[Serializable]
	public class CompletedDownload {
		public string Name { get; set; }
		public ulong Size { get; set; }
	}
}
