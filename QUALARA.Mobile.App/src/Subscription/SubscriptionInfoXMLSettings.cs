using System;
using QUALARA.Mobile.App.Subscription.Enums;
using QUALARA.Mobile.App.Exceptions;

namespace QUALARA.Mobile.App.Subscription
{
    public class SubscriptionInfoXMLSettings : ISubscriptionInfoSettings
    {
        private String _file;

        /// <summary>
        /// Read-only file name, always qualara.xml; the folder is set separately through Directory.
        /// </summary>
        public string File
        {
            get { return _file; }
        }

        public string Directory { get; set; }

        public ActivationInformationStoreType GetInformationStoreType()
        {
            return ActivationInformationStoreType.XML;
        }

        /// <summary>
        /// A null, empty or whitespace directory throws QualaraException 10003 and leaves Directory
        /// unchanged.
        /// </summary>
        public void SetInfoSettings(String directory)
        {
            if (String.IsNullOrWhiteSpace(directory))
            {
                throw new QualaraException(10003);
            }

            this.Directory = directory;
        }

        public SubscriptionInfoXMLSettings()
        {
            _file = QUALARASubscriptionConstants.SUBSCRIPTIONINFO_FILENAME_XML;
        }

    }
}
