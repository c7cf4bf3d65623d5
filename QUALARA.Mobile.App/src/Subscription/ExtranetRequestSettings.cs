/*
 * Produces a subscription request as text by handing its properties to String.Format with the
 * EXS_XML template instead of building an XML tree. The product slot always receives a nil
 * ProductID element. The local time is taken when ToString runs, so each call can return a
 * different string.
 */
using System;
using QUALARA.Fennozo.Globals.Enums;

namespace QUALARA.Mobile.App.Subscription
{
    public class ExtranetRequestSettings
    {
        public string RequestAction { get; set; }
        public string IDCode { get; set; }
        public string LicenseCode { get; set; }
        public QUALARAProduct Product { get; set; }
        public QUALARABuildType BuildType { get; set; }
        public String Edition { get; set; }
        public String SoftwareVersion { get; set; }
        public String DatabaseVersion { get; set; }
        public String ComputerName{ get; set; }

        public override string ToString()
        {
            String productElement = generateProdutElement();

            // Same device-local format as ActivationInformation, to the second, with no offset.
            String localTime = DateTime.Now.ToString("yyyy-MM-dd'T'HH:mm:ss");
            

            String exsXML = _prepareExsRequestXML(productElement, localTime);

            return exsXML;
        }
        private String _prepareExsRequestXML(String productElement, String localTime)
        {

            // Arguments are positional. RequestAction fills the Action attribute at {0}, IDCode
            // {1}, LicenseCode {2}, the product fragment {3} and BuildType as an integer {4}.
            // Edition, SoftwareVersion, DatabaseVersion, local time and ComputerName take {5} to
            // {9}.
            return String.Format(QUALARASubscriptionConstants.EXS_XML,
                                                    RequestAction,
                                                    IDCode,
                                                    LicenseCode,
                                                    productElement,
                                                    (int)BuildType,
                                                    Edition,
                                                    SoftwareVersion,
                                                    DatabaseVersion,
                                                    localTime,
                                                    ComputerName
                                                    );
        }

        private String generateProdutElement()
        {
            String productElement = String.Empty;
                // Product is not read here; the result is always the ProductID element with
                // xsi:nil set to true.
                productElement = String.Format(QUALARASubscriptionConstants.XML_ELEMENT_EMPTY, QUALARASubscriptionConstants.XML_PRODUCTID_ELEMENT);

            return productElement;
        }
    }
}
