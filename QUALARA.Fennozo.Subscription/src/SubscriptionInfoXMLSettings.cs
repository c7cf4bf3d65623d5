/*
 * Settings for the XML store. The file name is fixed to qualara.xml, the directory is set by the
 * caller, and the store type reported is always XML.
 */
using System;
using QUALARA.Fennozo.Subscription.Enums;

namespace QUALARA.Fennozo.Subscription {
	public class SubscriptionInfoXMLSettings : ISubscriptionInfoSettings {
		public String File { get; private set; }
		public String Directory { get; set; }

		public SubscriptionInfoXMLSettings() {
			File = QUALARASubscriptionConstants.SUBSCRIPTIONINFO_FILENAME_XML;
		}

		public ActivationInformationStoreType GetInformationStoreType() {
			return ActivationInformationStoreType.XML;
		}
		public void SetInfoSettings(string directory) {
			this.Directory = directory;
		}

	}
}
