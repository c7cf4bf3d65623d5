/*
 * Loads subscription info from an XML file whose location comes from SubscriptionInfoXMLSettings,
 * after checking an integrity hash stored on the file's root element. ReadSubscriptionInfo runs
 * validSettings (settings present, file name set, optional directory exists, file exists), then
 * IsCompromised, and only then copies element values into the caller's object. IsCompromised
 * strips the S and H attributes, hashes the remaining document text plus a shared constant, and
 * deletes the file when the result doesn't match. ReadSubscriptionInfo, IsCompromised and
 * validSettings each run a numbered-state loop that stops at the first non-zero error. The hash
 * parameters and the signed text must stay in step with SubscriptionInfoXMLWriter.
 */
using System;
using System.Linq;
using System.IO;
using QUALARA.Fennozo.Subscription.Enums;
using QUALARA.Fennozo.Globals.Enums;
using System.Xml.Linq;
using System.Threading.Tasks;
using System.Text;

namespace QUALARA.Fennozo.Subscription {
    /// <summary>
    /// Provides the behavior for a subscription info xml reader.
    /// </summary>
    public class SubscriptionInfoXMLReader : ISubscriptionInfoReader {
        /// <summary>
        /// Only the File and Directory values of SubscriptionInfoXMLSettings are used, reached
        /// through an as-cast in validSettings and getSubscriptionFilePath.
        /// </summary>
        private ISubscriptionInfoSettings _settings = null;
        /// <summary>
        /// Used only by IsCompromised, to check the stored hash.
        /// </summary>
        private IHashLibrary _hashLib = null;

        /// <summary>
        /// Initializes the parameter less instance of subscription info xml reader using it's dependencies.
        /// </summary>
        /// <param name="settings">An <see cref="T:ISubscriptionInfoSettings"/> object.</param>
        /// <param name="hashLib">An <see cref="T:IHashLibrary"/> object.</param>
        public SubscriptionInfoXMLReader(ISubscriptionInfoSettings settings, IHashLibrary hashLib) {
            this._settings = settings;
            this._hashLib = hashLib;
        }

        /// <summary>
        /// <inheritdoc />
        /// </summary>
        public async Task<int> ReadSubscriptionInfo(SubscriptionInfo info) {
            XElement xdoc = null;
            var tempPath = String.Empty;

            // The while condition advances state, so each case runs once in order. Example: if
            // state 2 sets 20034, ++state gives 3, but error is non-zero, so the file is never
            // parsed.
            int state = 1,
                error = 0,
                numStates = 3;

            do {
                switch (state) {
                    case 1:
                        // validSettings returns only a bool.
                        if (!await this.validSettings()) {
                            // Setting state to 3 makes the next ++state equal 4, which is above
                            // numStates. The loop ends with error still 0, so the method returns 0
                            // and info is left unchanged. Callers can use SourceExist to tell this
                            // case apart.
                            state = numStates;
                        }
                    break;

                    case 2:
                        // IsCompromised checks the settings and the file again on its own, and it
                        // deletes the file when the hash doesn't match.
                        var compromisedChecking = await this.IsCompromised();

                        if (compromisedChecking != null) {
                            error = compromisedChecking.Error;

                            // The Error value takes priority over Result. A failed deletion
                            // returns SIXR_IC_UNABLE_TO_REMOVE_SUBSCRIPTION_FILE, and a successful
                            // deletion with Result true becomes SIXR_RSI_FILE_IS_COMPROMISED
                            // (20034).
                            if (error == 0) {
                                if (compromisedChecking.Result) {
                                    error = (int)QUALARASubscriptionErrors.SIXR_RSI_FILE_IS_COMPROMISED;
                                }
                            }
                        }
                    break;

                    case 3:
                        // This path isn't blank here, because validSettings already rejected a
                        // blank File.
                        tempPath = this.getSubscriptionFilePath();

                        if (!String.IsNullOrWhiteSpace(tempPath)) {
                            try {
                                // Any exception while opening or parsing becomes
                                // SIXR_RSI_READ_SUBSCRIPTION_FILE_ERROR. Properties assigned
                                // before the exception stay changed on info.
                                using (var sateliteFile = File.OpenRead(tempPath)) {
                                    xdoc = XElement.Load(sateliteFile);

                                    AppMode appMode;

                                    // Every element is optional, and Element returns the first one
                                    // with that name. Enum.TryParse is case-sensitive here and
                                    // accepts either a member name (the form the writer stores) or
                                    // a numeric string. Text it can't parse leaves the property as
                                    // it was.
                                    if (xdoc.Elements("AppMode").Any()) {
                                        if (Enum.TryParse(xdoc.Element("AppMode").Value, out appMode)) {
                                            info.AppMode = appMode;
                                        }
                                    }

                                    LicenseType licenseType;

                                    if (xdoc.Elements("LicenseType").Any()) {
                                        if (Enum.TryParse(xdoc.Element("LicenseType").Value, out licenseType)) {
                                            info.LicenseType = licenseType;
                                        }
                                    }

                                    LicenseValidity licenseValidity;

                                    if (xdoc.Elements("LicenseValidity").Any()) {
                                        if (Enum.TryParse(xdoc.Element("LicenseValidity").Value, out licenseValidity)) {
                                            info.LicenseValidity = licenseValidity;
                                        }
                                    }

                                    QUALARABuildType buildType;

                                    if (xdoc.Elements("BuildType").Any()) {
                                        if (Enum.TryParse(xdoc.Element("BuildType").Value, out buildType)) {
                                            info.BuildType = buildType;
                                        }
                                    }

                                    QUALARAProduct product;

                                    if (xdoc.Elements("Product").Any()) {
                                        if (Enum.TryParse(xdoc.Element("Product").Value, out product)) {
                                            info.Product = product;
                                        }
                                    }

                                    if (xdoc.Elements("LicenseCode").Any()) {
                                        info.LicenseCode = xdoc.Element("LicenseCode").Value;
                                    }

                                    if (xdoc.Elements("ActivationCode").Any()) {
                                        info.ActivationCode = xdoc.Element("ActivationCode").Value;
                                    }

                                    DateTime endDate;

                                    // The writer stores EndDate as a DateTime value, which
                                    // XElement writes in ISO 8601 form, and DateTime.TryParse
                                    // reads that form back.
                                    if (xdoc.Elements("EndDate").Any()) {
                                        if (DateTime.TryParse(xdoc.Element("EndDate").Value, out endDate)) {
                                            info.EndDate = endDate;
                                        }
                                    }

                                    DateTime activationDate;

                                    // The writer stores ActivationDate as yyyy-MM-dd, so after a
                                    // reload its time part is midnight.
                                    if (xdoc.Elements("ActivationDate").Any()) {
                                        if (DateTime.TryParse(xdoc.Element("ActivationDate").Value, out activationDate)) {
                                            info.ActivationDate = activationDate;
                                        }
                                    }

                                    int renewalCount;

                                    if (xdoc.Elements("RenewalCount").Any()) {
                                        if (Int32.TryParse(xdoc.Element("RenewalCount").Value, out renewalCount)) {
                                            info.RenewalCount = renewalCount;
                                        }
                                    }

                                    if (xdoc.Elements("DeviceID").Any()) {
                                        info.DeviceID = xdoc.Element("DeviceID").Value;
                                    }

                                    if (xdoc.Elements("CompanyName").Any()) {
                                        info.CompanyName = xdoc.Element("CompanyName").Value;
                                    }

                                    bool hasPreconfig;

                                    if (xdoc.Elements("HasPreConfig").Any()) {
                                        if (Boolean.TryParse(xdoc.Element("HasPreConfig").Value, out hasPreconfig)) {
                                            info.HasPreConfig = hasPreconfig;
                                        }
                                    }

                                    // The writer emits the Parent* elements only when Product is
                                    // CMS_EMAIL, but this method reads them whenever they are
                                    // present.
                                    if (xdoc.Elements("ParentLicenseCode").Any()) {
                                        info.ParentLicenseCode = xdoc.Element("ParentLicenseCode").Value;
                                    }

                                    DateTime parentEndDate;

                                    if (xdoc.Elements("ParentEndDate").Any()) {
                                        if (DateTime.TryParse(xdoc.Element("ParentEndDate").Value, out parentEndDate)) {
                                            info.ParentEndDate = parentEndDate;
                                        }
                                    }

                                    int parentRenewalCount;

                                    if (xdoc.Elements("ParentRenewalCount").Any()) {
                                        if (Int32.TryParse(xdoc.Element("ParentRenewalCount").Value, out parentRenewalCount)) {
                                            info.ParentRenewalCount = parentRenewalCount;
                                        }
                                    }

                                    QUALARAProduct parentProduct;

                                    if (xdoc.Elements("ParentProduct").Any()) {
                                        if (Enum.TryParse(xdoc.Element("ParentProduct").Value, out parentProduct)) {
                                            info.ParentProduct = parentProduct;
                                        }
                                    }

                                    LicenseType internalLicenseType;

                                    // InternalLicenseType stays at its current value when the
                                    // element is missing, because the writer omits the element
                                    // when the value is null.
                                    if (xdoc.Elements("InternalLicenseType").Any()) {
                                        if (Enum.TryParse(xdoc.Element("InternalLicenseType").Value, out internalLicenseType)) {
                                            info.InternalLicenseType = internalLicenseType;
                                        }
                                    }                                    
                                }
                            }
                            catch {
                                error = (int)QUALARASubscriptionErrors.SIXR_RSI_READ_SUBSCRIPTION_FILE_ERROR;
                            }
                        }
                    break;
                }

            } while (++state <= numStates && error == 0);

            return error;
        }

        /// <summary>
        /// <inheritdoc />
        /// </summary>
        public async Task<bool> SourceExist() {
            return await Task.Run(() => {
                var sourceExist = false;
            
                try {
                    sourceExist = File.Exists(this.getSubscriptionFilePath());
                }
                catch(Exception) {
                    sourceExist = false;
                }

                return sourceExist;
            });
        }

        /// <summary>
        /// <inheritdoc />
        /// </summary>
        public async Task<BoolResult> IsCompromised() {
            XElement xdoc = null;
            var fullSubscriptionInfoPath = String.Empty;
            var salt = String.Empty;
            var hashedContent = String.Empty;

            var isCompromised = true;

            var result = new BoolResult();
            var contentToCompare = new StringBuilder();

            int state = 1,
                error = 0,
                numStates = 2;

            do {
                switch (state) {
                    case 1:
                        if (!await this.validSettings()) {
                            // Unlike ReadSubscriptionInfo, this method turns a settings failure
                            // into an explicit error code.
                            error = (int)QUALARASubscriptionErrors.SIXR_IC_READ_SUBSCRIPTION_FILE_SETTINGS_ERROR;
                        }
                    break;

                    case 2:
                        fullSubscriptionInfoPath = this.getSubscriptionFilePath();

                        if (!String.IsNullOrWhiteSpace(fullSubscriptionInfoPath)) {
                            try {
                                using (var fileReader = File.OpenRead(fullSubscriptionInfoPath)) {
                                    xdoc = XElement.Load(fileReader);

                                    // The writer computes the hash before it adds the S (salt) and
                                    // H (hash) attributes. Removing them here gives back the text
                                    // that was hashed. A missing attribute leaves its value as an
                                    // empty string.
                                    if (xdoc.Attributes("S").Any()) {
                                        salt = xdoc.Attribute("S").Value;
                                        xdoc.Attribute("S").Remove();
                                    }

                                    if (xdoc.Attributes("H").Any()) {
                                        hashedContent = xdoc.Attribute("H").Value;
                                        xdoc.Attribute("H").Remove();
                                    }
                                }

                                // xdoc was fully loaded into memory, so it is still usable after
                                // the file stream is disposed.
                                contentToCompare.Append(xdoc.ToString());
                                // The same shared constant the writer appends must be appended
                                // here, or no file would ever validate.
                                contentToCompare.Append(new QUALARASubscriptionConstants().SHARED);

                                // 7500 iterations and a 64-byte hash must equal the writer's
                                // values. If they differ, every existing file fails this check and
                                // is deleted.
                                if (this._hashLib.Valid(contentToCompare.ToString(),
                                                        salt,
                                                        7500,
                                                        64,
                                                        hashedContent)) {

                                    isCompromised = false;
                                }
                                else {
                                    // The file is deleted when the hash doesn't match. A
                                    // successful deletion leaves error at 0, so the caller sees
                                    // Result true. A failed deletion reports its own code.
                                    error = await Task.Run(() => {
                                        var internalError = 0;

                                        //Delete the file content because is compromised.
                                        try {
                                            File.Delete(fullSubscriptionInfoPath);
                                        }
                                        catch(Exception) {
                                            internalError = (int)QUALARASubscriptionErrors.SIXR_IC_UNABLE_TO_REMOVE_SUBSCRIPTION_FILE;
                                        }

                                        return internalError;
                                    });
                                }
                            }
                            catch {
                                error = (int)QUALARASubscriptionErrors.SIXR_IC_READ_SUBSCRIPTION_FILE_ERROR;
                            }
                        }
                    break;
                }

            } while (++state <= numStates && error == 0);

            result.Error = error;
            result.Result = isCompromised;

            return result;
        }

        /// <summary>
        /// <inheritdoc />
        /// </summary>
        public async Task<int> RemoveSubscriptionInfo() {
            var error = 0;
            var result = new BoolResult();

            var tempPath = this.getSubscriptionFilePath();

            if (!String.IsNullOrWhiteSpace(tempPath)) {
                error = await Task.Run(() => {
                    var internalError = 0;

                    try {
                        // Runs on a thread-pool thread, and any exception becomes
                        // SIXR_REMSI_UNABLE_TO_REMOVE_SUBSCRIPTION_FILE.
                        File.Delete(tempPath);
                    }
                    catch(Exception) {
                        internalError = (int)QUALARASubscriptionErrors.SIXR_REMSI_UNABLE_TO_REMOVE_SUBSCRIPTION_FILE;
                    }

                    return internalError;
                });
            }

            return error;
        }

        /// <summary>
        /// Validates that the settings exist and is pointing to a valid directory with an existing file in it.
        /// </summary>
        /// <returns></returns>
        private async Task<bool> validSettings() {
            var infoSettings = this._settings as SubscriptionInfoXMLSettings;
            var valid = false;

            int state = 1,
                error = 0,
                numStates = 4;
                
            do {
                switch (state) {
                    case 1:
                        if (this._settings == null) {
                            error = (int)QUALARASubscriptionErrors.SIXR_VS_SETTINGS_NULL;
                        }                        
                    break;

                    case 2:
                        // A blank file name would make the path empty or just the directory.
                        if (String.IsNullOrWhiteSpace(infoSettings.File)) {
                            error = (int)QUALARASubscriptionErrors.SIXR_VS_EMPTY_FILE_NAME;
                        }
                    break;

                    case 3: //optional setting
                        // With a blank Directory, getSubscriptionFilePath returns File alone,
                        // which resolves relative to the working directory.
                        if (!String.IsNullOrWhiteSpace(infoSettings.Directory)) {
                            error = await Task.Run(() => {
                                var internalError = 0;

                                try {
                                    if (!Directory.Exists(infoSettings.Directory)) {
                                        internalError = (int)QUALARASubscriptionErrors.SIXR_VS_SETTINGS_DIRECTORY_NOT_FOUND;
                                    }
                                }
                                catch(Exception) {
                                    internalError = (int)QUALARASubscriptionErrors.SIXR_VS_SETTINGS_DIRECTORY_NOT_FOUND;
                                }

                                return internalError;
                            });
                        }
                    break;

                    case 4:
                        // SourceExist builds the path again and checks that the file exists. This
                        // is the only place valid becomes true.
                        if (await this.SourceExist()) {
                            valid = true;
                        }
                        else {
                            error = (int)QUALARASubscriptionErrors.SIXR_VS_SUBSCRIPTION_FILE_NOT_FOUND;
                        }
                    break;
                }

            } while (++state <= numStates && error == 0);

            return valid;
        }

        /// <summary>
        /// Gets the full file path of a subscription info object
        /// </summary>
        /// <returns>The path containing the subscription file.</returns>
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
