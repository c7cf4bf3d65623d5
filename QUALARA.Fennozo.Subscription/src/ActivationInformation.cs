/*
 * Holds the details of one activation request and turns them into the SubscriptionRequest XML sent
 * to the subscription service. Callers fill the properties, call SetRequestAction, and then call
 * GenerateActivationInfoXML. That method builds an XDocument with three sections: subscription,
 * product build and client machine. It writes enums as their integer values. Only some properties
 * reach the XML: RenewalCount, MachineCode, Organisation, CompleteActivationCode,
 * ParentLicenseCode, ParentProduct and InternalLicenseType are not written by it.
 */
using System;
using System.Xml.Linq;

using QUALARA.Fennozo.Globals.Enums;
using QUALARA.Fennozo.Subscription.Enums;

namespace QUALARA.Fennozo.Subscription {
	public class ActivationInformation {
		/// <summary>
		/// Becomes the Action attribute of the root element. XAttribute rejects a null value, so
		/// SetRequestAction must be called before GenerateActivationInfoXML.
		/// </summary>
		private String _requestAction;
		public String LicenseCode { get; set; }
		public QUALARAProduct Product { get; set; }
		public String IDCode { get; set; }
		public int RenewalCount { get; set; }
		public String MachineCode { get; set; }
		public QUALARABuildType BuildType { get; set; }
		public DateTime EndDate { get; set; }
		public String Edition { get; set; }
		public String SoftwareVersion { get; set; }
		public String DatabaseVersion { get; set; }
		public String ComputerName { get; set; }
		public String Organisation { get; set; }
		public string CompleteActivationCode { get; set; }
		public string ParentLicenseCode { get; set; }
		public PlatformOS Platform { get; set; }
		public string WindowsID { get; set; }
		public string IPAddress { get; set; }
		public string MacAddress { get; set; }
		public DeviceType DeviceType { get; set; }
		public string ModelName { get; set; }
		public QUALARAProduct ParentProduct { get; set; }
		public LicenseType? InternalLicenseType { get; set; }

		public void SetRequestAction(string action) {
			_requestAction = action;
		}

		/// <summary>
		/// Local time is formatted without a time zone. XDocument.ToString returns the indented
		/// element tree, and the XDeclaration is not part of that string.
		/// </summary>
		public string GenerateActivationInfoXML() {
			generateProdutElement();
			generateWindowsIDElement();
			var localTime = DateTime.Now.ToString(QUALARASubscriptionConstants.LOCALTIME_FORMAT_XML);
			var endDateTime = String.Empty;
			// Extra is filled only when EndDate lies strictly between DateTime.MinValue and
			// DateTime.MaxValue. An unset EndDate is default(DateTime), which equals MinValue, so
			// Extra stays empty.
			if (EndDate != null && (EndDate > DateTime.MinValue && EndDate < DateTime.MaxValue)) {
				endDateTime = EndDate.ToString(QUALARASubscriptionConstants.LOCALTIME_FORMAT_XML);
			}
			// The xsi prefix is declared on the root so that generateProductIDElement can put an
			// xsi:nil attribute on ProductID.
			XNamespace xsiNS = QUALARASubscriptionConstants.XNAMESPACE_XSI;
            XDocument subscriptionRequest = new XDocument(new XDeclaration("1.0", "UTF-8", "yes"),
                new XElement(QUALARASubscriptionConstants.OPERATION_SUBSCRIPTION_REQUEST, new XAttribute("Action", _requestAction), new XAttribute(XNamespace.Xmlns + QUALARASubscriptionConstants.XSI, xsiNS),
                new XElement("SubscriptionInfo",
                        new XElement("IDCode", IDCode),
                        generateProductIDElement(xsiNS),
                        new XElement("LicenseCode", LicenseCode)),
                new XElement("QUALARAInfo",
                        new XElement("BuildType", (int)BuildType),
                        new XElement("Edition", Edition),
                        new XElement("SoftwareVersion", SoftwareVersion),
                        new XElement("DatabaseVersion", DatabaseVersion)),
                new XElement("ClientInfo",
                        new XElement("LocalTime", localTime),
                        new XElement("ComputerName", ComputerName),
                        new XElement("PlatformOS", (int)Platform),
                        new XElement("IpAddress", IPAddress),
                        new XElement("MacAddress", MacAddress),
                        new XElement("DeviceType", (int)DeviceType),
                        new XElement("ModelName", ModelName),
                        new XElement("Extra", endDateTime))
                    ));
            return subscriptionRequest.ToString();
		}

		/// <summary>
		/// An unknown product becomes &lt;ProductID xsi:nil="true"/&gt;. Any other product writes
		/// its enum number as the element text.
		/// </summary>
		private XElement generateProductIDElement(XNamespace nameSpace) {
			XElement productIDElement = null;
			if (Product==QUALARAProduct.QUALARA_PRODUCTID_UKNOWN) {
				productIDElement = new XElement("ProductID", new XAttribute(nameSpace + "nil", "true"));
			} else {
				productIDElement = new XElement("ProductID", (int)Product);
			}
			return productIDElement;
		}

        /// <summary>
        /// Builds the same ProductID markup as a string from the format constants. For a product
        /// whose value is 5 the result is "&lt;ProductID&gt;5&lt;/ProductID&gt;".
        /// </summary>
        private string generateProdutElement() {
            String productElement = String.Empty;
            if (Product == QUALARAProduct.QUALARA_PRODUCTID_UKNOWN) {
                productElement = String.Format(QUALARASubscriptionConstants.XML_ELEMENT_EMPTY, QUALARASubscriptionConstants.XML_PRODUCTID_ELEMENT);
            } else {
                productElement = String.Format(QUALARASubscriptionConstants.XML_ELEMENT_WITH_VALUE, QUALARASubscriptionConstants.XML_PRODUCTID_ELEMENT, (int)Product, QUALARASubscriptionConstants.XML_PRODUCTID_ELEMENT);
            }
            return productElement;
        }
        /// <summary>
        /// A WindowsID that is null, empty or only whitespace gives the nil form "&lt;WindowsID
        /// xsi:nil="true"/&gt;". Any other value is inserted as is, with no XML escaping.
        /// </summary>
        private string generateWindowsIDElement() {
            String productElement = String.Empty;
            if (string.IsNullOrWhiteSpace(WindowsID)) {
                productElement = String.Format(QUALARASubscriptionConstants.XML_ELEMENT_EMPTY, QUALARASubscriptionConstants.XML_WINDOWSID_ELEMENT);
            } else {
                productElement = String.Format(QUALARASubscriptionConstants.XML_ELEMENT_WITH_VALUE, QUALARASubscriptionConstants.XML_WINDOWSID_ELEMENT, WindowsID, QUALARASubscriptionConstants.XML_WINDOWSID_ELEMENT);
            }
            return productElement;
        }

    }
}
