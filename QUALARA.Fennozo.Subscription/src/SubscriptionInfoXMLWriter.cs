/*
 * Saves a SubscriptionInfo object as an XML file and signs it so that SubscriptionInfoXMLReader
 * can detect changes. WriteSubscriptionInfo checks for null info and then runs validSettings. It
 * builds the XML elements, hashes the serialized element plus a shared constant with a fresh salt,
 * attaches the salt and hash as S and H attributes, and saves the file with one retry. It returns
 * 0 or the first QUALARASubscriptionErrors code raised. Element names, the hash parameters and the
 * signing order must match the reader's checks.
 */
using System;
using System.IO;
using QUALARA.Fennozo.Subscription.Enums;
using System.Threading.Tasks;
using System.Xml.Linq;
using System.Text;

namespace QUALARA.Fennozo.Subscription {
    /// <summary>
    /// Provides an writer for a subscription info in xml.
    /// </summary>
    public class SubscriptionInfoXMLWriter : ISubscriptionInfoWriter {
        /// <summary>
        /// Only the File and Directory values of SubscriptionInfoXMLSettings are used, reached
        /// through an as-cast.
        /// </summary>
        private ISubscriptionInfoSettings _settings = null;
        private IHashLibrary _hashLib = null;

        /// <summary>
        /// Initializes the parameter less instance of subscription info xml writer using it's dependencies.
        /// </summary>
        public SubscriptionInfoXMLWriter(ISubscriptionInfoSettings settings, IHashLibrary hashLib) {
            this._settings = settings;
            this._hashLib = hashLib;
        }

        /// <summary>
        /// <inheritdoc />
        /// </summary>
        public async Task<int> WriteSubscriptionInfo(SubscriptionInfo info) {
            XElement subscriptionInfoElement = null;
            var fullSubscriptionInfoPath = String.Empty;

            var contentToHash = new StringBuilder();
            var tempSalt = String.Empty;
            var hashedContent = String.Empty;

            // retryCount lets state 4 retry the save once.
            int retryCount = 0,
                state = 1,
                error = 0,
                numStates = 4;

            do {
                switch (state) {
                    case 1:
                        if (info == null) {
                            error = (int)QUALARASubscriptionErrors.SIXW_WSI_SUBSCRIPTIONINFO_NULL;
                        }
                        break;

                    case 2:
                        // validSettings returns 0 or the first settings error code.
                        error = await this.validSettings();
                        break;

                    case 3:
                        try {
                            // Enum values are stored by name, which is the form the reader's
                            // Enum.TryParse reads back. The reader finds elements by name, so
                            // their order only matters to the hashed text.
                            subscriptionInfoElement = new XElement("SubscriptionInfo",
                                                                    new XElement("AppMode", info.AppMode),
                                                                    new XElement("LicenseType", info.LicenseType),
                                                                    new XElement("LicenseValidity", info.LicenseValidity),
                                                                    new XElement("BuildType", info.BuildType),
                                                                    new XElement("Product", info.Product),
                                                                    new XElement("LicenseCode", info.LicenseCode),
                                                                    new XElement("ActivationCode", info.ActivationCode),
                                                                    new XElement("EndDate", info.EndDate),
                                                                    new XElement("DaysLeft", info.DaysLeft),
                                                                    new XElement("ActivationDate", info.ActivationDate.ToString("yyyy-MM-dd")),
                                                                    new XElement("RenewalCount", info.RenewalCount),
                                                                    new XElement("DeviceID", info.DeviceID),
                                                                    new XElement("HasPreConfig", info.HasPreConfig));

                            // CompanyName is written only when it isn't blank. Without the
                            // element, the reader leaves the target object's CompanyName
                            // unchanged.
                            if (!String.IsNullOrWhiteSpace(info.CompanyName)) {
                                subscriptionInfoElement.Add(new XElement("CompanyName", info.CompanyName));
                            }

                            // Parent-license data is stored only when Product is CMS_EMAIL.
                            if (info.Product == QUALARASubscriptionConstants.CMS_EMAIL) {
                                if (!String.IsNullOrWhiteSpace(info.ParentLicenseCode)) {
                                    subscriptionInfoElement.Add(new XElement("ParentLicenseCode", info.ParentLicenseCode));
                                }

                                if (info.ParentEndDate != null) {
                                    subscriptionInfoElement.Add(new XElement("ParentEndDate", info.ParentEndDate));
                                }

                                // A ParentRenewalCount of 0 or less is not stored.
                                if (info.ParentRenewalCount > 0) {
                                    subscriptionInfoElement.Add(new XElement("ParentRenewalCount", info.ParentRenewalCount));
                                }

                                if (info.ParentProduct != Globals.Enums.QUALARAProduct.QUALARA_PRODUCTID_UKNOWN) {
                                    subscriptionInfoElement.Add(new XElement("ParentProduct", info.ParentProduct));
                                }

                                if (info.InternalLicenseType.HasValue) {
                                    subscriptionInfoElement.Add(new XElement("InternalLicenseType", info.InternalLicenseType));
                                }
                            }

                            // The hash covers the serialized element before the S and H attributes
                            // are added. The reader removes those attributes to rebuild this exact
                            // text.
                            contentToHash.Append(subscriptionInfoElement.ToString());
                            contentToHash.Append(new QUALARASubscriptionConstants().SHARED);

                            // A new 32-byte salt, 44 Base64 characters, is created on each write,
                            // so rewriting the same data gives a different hash.
                            tempSalt = Convert.ToBase64String(this._hashLib.CreateSalt(32));
                            // 7500 iterations and a 64-byte hash must match the reader's Valid
                            // call.
                            hashedContent = this._hashLib.GetHash(contentToHash.ToString(),
                                                                    tempSalt,
                                                                    7500,
                                                                    64);

                            subscriptionInfoElement.Add(new XAttribute("S", tempSalt));
                            subscriptionInfoElement.Add(new XAttribute("H", hashedContent));
                        }
                        catch {
                            error = (int)QUALARASubscriptionErrors.SIXW_WSI_CREATE_XML_DOC_ERROR;
                        }
                        break;

                    case 4:
                        fullSubscriptionInfoPath = this.getSubscriptionFilePath();

                        if (!String.IsNullOrWhiteSpace(fullSubscriptionInfoPath)) {
                            try {
                                // File.Create creates the file or truncates an existing one, so
                                // the save replaces the previous content.
                                using (var fileWriter = File.Create(fullSubscriptionInfoPath)) {
                                    subscriptionInfoElement.Save(fileWriter, SaveOptions.OmitDuplicateNamespaces);
                                }
                            }
                            catch {
                                // Trace: the first failure sets state to 3, and ++state makes it
                                // 4, so only the save runs again, with the same signed element. A
                                // second failure returns SIXW_WSI_SAVE_SUBSCRIPTION_FILE_ERROR.
                                if (retryCount == 0) {
                                    retryCount++;
                                    state = 3;
                                }
                                else {
                                    error = (int)QUALARASubscriptionErrors.SIXW_WSI_SAVE_SUBSCRIPTION_FILE_ERROR;
                                }
                            }
                        }
                        else {
                            error = (int)QUALARASubscriptionErrors.SIXW_WSI_EMPTY_SUBSCRIPTION_FILE_PATH;
                        }
                        break;
                }

            } while (++state <= numStates && error == 0);

            return error;
        }

        /// <summary>
        /// Validates that the settings exist and is pointing to a valid directory.
        /// </summary>
        private async Task<int> validSettings() {
            var infoSettings = this._settings as SubscriptionInfoXMLSettings;

            int state = 1,
                error = 0,
                numStates = 3;

            do {
                switch (state) {
                    case 1:
                        if (this._settings == null) {
                            error = (int)QUALARASubscriptionErrors.SIXW_VS_EMPTY_INFO_SETTINGS;
                        }
                        break;

                    case 2:
                        if (String.IsNullOrWhiteSpace(infoSettings.File)) {
                            error = (int)QUALARASubscriptionErrors.SIXW_VS_EMPTY_FILE_NAME;
                        }
                        break;

                    case 3: //Optional setting
                        // Directory is optional. When it is blank, the file goes relative to the
                        // working directory.
                        if (!String.IsNullOrWhiteSpace(infoSettings.Directory)) {
                            error = await Task.Run(() => {
                                var internalError = 0;

                                try {
                                    if (!Directory.Exists(infoSettings.Directory)) {
                                        internalError = (int)QUALARASubscriptionErrors.SIXW_VS_DIR_DOESNOT_EXIST;
                                    }
                                }
                                catch(Exception) {
                                    internalError = (int)QUALARASubscriptionErrors.SIXW_VS_DIR_DOESNOT_EXIST;
                                }

                                return internalError;
                            });
                        }
                        break;
                }

            } while (++state <= numStates && error == 0);

            return error;
        }

        /// <summary>
        /// Gets the full file path of a subscription info object
        /// </summary>
        private string getSubscriptionFilePath() {
            var path = String.Empty;
            var infoSettings = this._settings as SubscriptionInfoXMLSettings;

            if (this._settings != null) {
                if (String.IsNullOrWhiteSpace(infoSettings.Directory)) {
                    path = infoSettings.File;
                }
                else {
                    path = Path.Combine(infoSettings.Directory, infoSettings.File);
                }
            }

            return path;
        }
    }
}
