/*
 * Gathers the details of one activation request and serialises them into a SubscriptionRequest XML
 * document with LINQ to XML. SetRequestAction has to be called before GenerateActivationInfoXML:
 * the stored action becomes the root's Action attribute, and XAttribute rejects a null value. The
 * document always has three sections in the same order. SubscriptionInfo holds IDCode, ProductID
 * and LicenseCode, QUALARAInfo holds build and version data, and ClientInfo holds machine details
 * and the end date. Enum properties are written as their integer values.
 */
using System;
using QUALARA.Fennozo.Globals.Enums;
using QUALARA.Mobile.App.Subscription.Enums;
using System.Xml.Linq;

namespace QUALARA.Mobile.App.Subscription
{
    public class ActivationInformation
    {
        /// <summary>
        /// Set only through SetRequestAction and read on every GenerateActivationInfoXML call. The
        /// EXS_REQUEST_ACTION_* constants hold candidate values such as "new" or "renewal".
        /// </summary>
        private string _requestAction;

        public string LicenseCode { get; set; }

        public QUALARAProduct Product { get; set; }

        public string IDCode { get; set; }

        /// <summary>
        /// RenewalCount, MachineCode, Organisation, CompleteActivationCode, ParentLicenseCode,
        /// ParentProduct and InternalLicenseType are held here, but GenerateActivationInfoXML
        /// writes none of them.
        /// </summary>
        public int RenewalCount { get; set; }

        public string MachineCode { get; set; }

        public QUALARABuildType BuildType { get; set; }

        /// <summary>
        /// Reaches the request only as the text of the Extra element under ClientInfo, and only
        /// when it lies strictly between DateTime.MinValue and DateTime.MaxValue.
        /// </summary>
        public DateTime EndDate { get; set; }

        public string Edition { get; set; }

        public string SoftwareVersion { get; set; }

        public string DatabaseVersion { get; set; }

        public string ComputerName { get; set; }

        public string Organisation { get; set; }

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

        public void SetRequestAction(string action)
        {
            _requestAction = action;
        }

        /// <summary>
        /// Builds the whole tree in one expression and returns it as text. XDocument.ToString
        /// leaves out the XDeclaration, so the string starts at the SubscriptionRequest element. A
        /// null string property gives an empty element, because LINQ to XML ignores null content; a
        /// null ModelName, for example, yields an empty ModelName element.
        /// </summary>
        public string GenerateActivationInfoXML()
        {
            generateProdutElement();

            generateWindowsIDElement();

            // Taken from the device clock when the document is built: four-digit year, month, day,
            // a literal T, then 24-hour time to the second, with no time zone offset.
            String localTime = DateTime.Now.ToString("yyyy-MM-dd'T'HH:mm:ss");
            String endDate = string.Empty;
            // An unset EndDate equals DateTime.MinValue, so it fails this check and Extra is
            // written as an empty element.
            if (EndDate > DateTime.MinValue && EndDate < DateTime.MaxValue)
            {
                endDate = EndDate.ToString("yyyy-MM-dd'T'HH:mm:ss");
            }
            // The same namespace object declares the xsi prefix on the root and qualifies the nil
            // attribute in generateProductIDElement. The attribute is therefore printed as
            // xsi:nil, not with a generated prefix.
            XNamespace ns = QUALARASubscriptionConstants.XNAMESPACE_XSI;
            XDocument xdoc =
                new XDocument(new XDeclaration("1.0", "UTF-8", "yes"),
                    new XElement(QUALARASubscriptionConstants.OPERATION_SUBSCRIPTION_REQUEST,
                                  new XAttribute(QUALARASubscriptionConstants.XA_ACTION, _requestAction),
                                  new XAttribute(XNamespace.Xmlns + QUALARASubscriptionConstants.XSI, ns),
                                  new XElement(QUALARASubscriptionConstants.XE_SUBSCRIPTION_INFO,
                                      new XElement(QUALARASubscriptionConstants.XE_IDCODE, IDCode),
                                      generateProductIDElement(ns),
                                      new XElement(QUALARASubscriptionConstants.XE_LICENSE_CODE, LicenseCode)
                                  ),
                                  new XElement(QUALARASubscriptionConstants.XE_QUALARA_INFO,
                                      new XElement(QUALARASubscriptionConstants.XE_BUILD_TYPE, (int)BuildType),
                                      new XElement(QUALARASubscriptionConstants.XE_EDITION, Edition),
                                      new XElement(QUALARASubscriptionConstants.XE_SOFTWARE_VERSION, SoftwareVersion),
                                      new XElement(QUALARASubscriptionConstants.XE_DB_VERSION, DatabaseVersion)
                                  ),
                                  new XElement(QUALARASubscriptionConstants.XE_CLIENT_INFO,
                                      new XElement(QUALARASubscriptionConstants.XE_LOCAL_TIME, localTime),
                                      new XElement(QUALARASubscriptionConstants.XE_COMPUTER_NAME, ComputerName),
                                      new XElement(QUALARASubscriptionConstants.XE_PLATFORM_OS, (int)Platform),
                                      new XElement(QUALARASubscriptionConstants.XE_IP_ADDRESS, IPAddress),
                                      new XElement(QUALARASubscriptionConstants.XE_MAC_ADDRESS, MacAddress),
                                      new XElement(QUALARASubscriptionConstants.XE_DEVICE_TYPE, (int)DeviceType),
                                      new XElement(QUALARASubscriptionConstants.XE_MODEL_NAME, ModelName),
                                      new XElement(QUALARASubscriptionConstants.XE_EXTRA, endDate)

                                   )

                          )

                    );

            return xdoc.ToString();

        }

        /// <summary>
        /// QUALARAProduct.None becomes &lt;ProductID xsi:nil="true"/&gt;; any other product is written
        /// as its integer value.
        /// </summary>
        private XElement generateProductIDElement(XNamespace nameSpace)
        {
            XElement productIDElement = null;
            if (Product == QUALARAProduct.None)
            {
                productIDElement = new XElement(QUALARASubscriptionConstants.XML_PRODUCTID_ELEMENT, new XAttribute(nameSpace + "nil", "true"));
            }
            else
            {
                // The enum is cast to int, so the element text is the product's numeric value, not
                // its name.
                productIDElement = new XElement(QUALARASubscriptionConstants.XML_PRODUCTID_ELEMENT, (int)Product);
            }

            return productIDElement;
        }


        /// <summary>
        /// String counterpart of generateProductIDElement, built from the format constants. None
        /// gives the nil form; any other product gives its integer between ProductID start and end
        /// tags.
        /// </summary>
        private string generateProdutElement()
        {
            String productElement = String.Empty;
            if (Product == QUALARAProduct.None)
            {
                productElement = String.Format(QUALARASubscriptionConstants.XML_ELEMENT_EMPTY, QUALARASubscriptionConstants.XML_PRODUCTID_ELEMENT);
            }
            else
            {
                productElement = String.Format(QUALARASubscriptionConstants.XML_ELEMENT_WITH_VALUE, QUALARASubscriptionConstants.XML_PRODUCTID_ELEMENT, (int)Product, QUALARASubscriptionConstants.XML_PRODUCTID_ELEMENT);
            }

            return productElement;
        }

        /// <summary>
        /// Same pattern for WindowsID. A null, empty or whitespace-only value gives the nil form;
        /// otherwise the value is placed between the WindowsID tags as it is.
        /// </summary>
        private string generateWindowsIDElement()
        {
            String windowIDElement = String.Empty;
            if (String.IsNullOrWhiteSpace(WindowsID))
            {
                windowIDElement = String.Format(QUALARASubscriptionConstants.XML_ELEMENT_EMPTY, QUALARASubscriptionConstants.XML_WINDOWSID_ELEMENT);
            }
            else
            {
                windowIDElement = String.Format(QUALARASubscriptionConstants.XML_ELEMENT_WITH_VALUE, QUALARASubscriptionConstants.XML_WINDOWSID_ELEMENT, WindowsID, QUALARASubscriptionConstants.XML_WINDOWSID_ELEMENT);
            }

            return windowIDElement;
        }
    }
}
