/*
 * Describes an extranet subscription request and renders it by filling the EXS_XML template with
 * String.Format.
 */
using System;

using QUALARA.Fennozo.Globals.Enums;


namespace QUALARA.Fennozo.Subscription {
	public class ExtranetRequestSettings {
		public String RequestAction { get; set; }
		public String IDCode { get; set; }
		public String LicenseCode { get; set; }
		public QUALARAProduct Product { get; set; }
		public QUALARABuildType BuildType { get; set; }
		public String Edition { get; set; }
		public String SoftwareVersion { get; set; }
		public String DatabaseVersion { get; set; }
		public String ComputerName { get; set; }
		
		/// <summary>
		/// Arguments are passed by position: index 0 is the action, indexes 1 to 3 hold the
		/// registration data, 4 to 7 the build data, and 8 to 9 the local time and computer name.
		/// </summary>
		public override string ToString() {
			String productElement = generateProdutElement();
			var localTime = DateTime.Now.ToString(QUALARASubscriptionConstants.LOCALTIME_FORMAT_XML);
			return String.Format(QUALARASubscriptionConstants.EXS_XML,
				this.RequestAction, this.IDCode, this.LicenseCode, productElement, //register info
				(int)this.BuildType, this.Edition, this.SoftwareVersion, this.DatabaseVersion, //qualara info
				localTime, this.ComputerName //client info
				);
		}
		/// <summary>
		/// Always returns the nil ProductID element, whatever Product holds.
		/// </summary>
		private string generateProdutElement() {
			String productElement = String.Format(QUALARASubscriptionConstants.XML_ELEMENT_EMPTY, QUALARASubscriptionConstants.XML_PRODUCTID_ELEMENT);
			return productElement;
		}
	}
}
