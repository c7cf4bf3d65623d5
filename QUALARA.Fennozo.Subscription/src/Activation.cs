/*
 * Activates, renews, resets and checks a locally stored subscription record against a remote
 * subscription service, and derives and checks the codes that tie that record to a device.
 * Activate, Renew, Reset and ActiveExtranetStatus first store the caller's request through
 * setActivationInfo; sendSubscriptionServiceRequest then posts it and caches the parsed reply in
 * _onlineSubscriptionServiceReply, which the later steps read. Activation and renewal copy fields
 * from that reply into SubscriptionInfo and rebuild the complete activation code from them. They
 * save the record only when the rebuilt code agrees with the one the service sent. ShouldActivate
 * runs the stored record through a fixed chain of checks and calls removeInfo when one fails.
 * StoreSettings is needed wherever a new record is built, and the gateway is consulted before
 * every network call.
 */
namespace QUALARA.Fennozo.Subscription
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Net;
    using System.Net.Http;
    using System.Net.Http.Headers;
    using System.Text;
    using System.Text.RegularExpressions;
    using System.Threading.Tasks;
    using System.Xml.Serialization;
    using QUALARA.Fennozo.Globals.Enums;
    using QUALARA.Fennozo.Subscription.Enums;
    using com.fennozo.Gateway;

    /// <summary>
    /// Holds two pieces of per-operation state, the current request and the last service reply, so
    /// the public operations are not independent: each one overwrites what the previous one left
    /// behind.
    /// </summary>
    public class Activation : IActivation
	{
        /// <summary>
        /// Request of the operation in progress; it is set by setActivationInfo, or rebuilt by
        /// ShouldActivate. The code generators read its BuildType, IDCode and LicenseCode, so it
        /// has to be set before any code is computed.
        /// </summary>
        private ActivationInformation _activationInfo;
        /// <summary>
        /// Last reply parsed by sendSubscriptionServiceRequest. It is replaced by each parsed
        /// reply, and IsSubscriptionServiceError still reads it after the operation that fetched it
        /// has finished.
        /// </summary>
        private SubscriptionServiceReply _onlineSubscriptionServiceReply;

        /// <summary>
        /// A null proxy makes every request go out with no proxy at all. The base address is used
        /// only while the gateway reports a blank address.
        /// </summary>
        public Activation(IWebProxy webProxy, string subscriptionServiceBaseAddress)
        {
            this.Proxy = webProxy;
			this.SubscriptionServiceBaseAddress = subscriptionServiceBaseAddress;
        }

        /// <summary>
        /// Passed to SubscriptionInfoFactory.Make each time a fresh record is built, whether for
        /// loading, checking or activation.
        /// </summary>
        public ISubscriptionInfoSettings StoreSettings { get; set; }

        /// <summary>
        /// Current record. It is replaced by a non-demo activation, by a successful
        /// LoadSubscriptionInfo, by a passing validSiteActivationCode and by a passing
        /// ShouldActivate. Renew, Reset, ActiveExtranetStatus and removeInfo all expect it to be
        /// loaded already.
        /// </summary>
        public SubscriptionInfo SubscriptionInfo { get; set; }

		/// <summary>
		/// Routes every service call. A blank gateway address sends requests straight to
		/// SubscriptionServiceBaseAddress; any other address sends them through the gateway with
		/// basic credentials.
		/// </summary>
		public ProxyGateway QUALARAActivationGateway { get; set; }

        public IWebProxy Proxy { get; }

		private string SubscriptionServiceBaseAddress { get; }

		#region Subscription service request

		/// <summary>
		/// Posts the XML of _activationInfo, so setActivationInfo must run first, and stores the
		/// parsed reply for the caller to read. It returns SUCCESS, the service's own error number,
		/// NOT_FULFILLED for a non-success HTTP status, or NOT_REACHABLE for any exception,
		/// including a failed XML parse or a null gateway.
		/// </summary>
		private async Task<int> sendSubscriptionServiceRequest()
        {
            var error = (int)SubscriptionServiceOperationResult.SUCCESS;
            HttpClient client = null;
            HttpResponseMessage response = null;
            XmlSerializer ser = null;
            var responseString = string.Empty;

            // UseProxy is set to false explicitly when there is no proxy, so the handler does not
            // fall back to the system proxy settings.
            var httpClientHandler = new HttpClientHandler();
            if (this.Proxy != null)
            {
                httpClientHandler.UseProxy = true;
                httpClientHandler.Proxy = Proxy;
            }
            else
            {
                httpClientHandler.UseProxy = false;
            }

            // The second constructor argument makes the client dispose the handler, so disposing
            // the client releases both.
            using (client = new HttpClient(httpClientHandler, true))
            {
                try
                {
                    // if the a gateway is not specified, use default extranet service
                    if (string.IsNullOrWhiteSpace(QUALARAActivationGateway.GetGatewayAddress()))
                    {
                        // Direct route: the XML travels as the single form field
                        // subscriptionXMLRequest of a form-encoded body posted to
                        // SubscriptionRequest.
                        client.BaseAddress = new Uri(string.Format(
							"{0}/ExtranetSubscriptionService/SubscriptionService.asmx/", this.SubscriptionServiceBaseAddress));
                        var content = new FormUrlEncodedContent(new[]
                            {
                                new KeyValuePair<string, string>("subscriptionXMLRequest", this._activationInfo.GenerateActivationInfoXML())
                            });

                        response = await client.PostAsync("SubscriptionRequest", content);
                    }
                    else
                    {
                        // Gateway route: the raw XML is the whole body under a form-urlencoded
                        // content type, and the Authorization header is added only when
                        // CreateGatewayAuthentication returns one.
                        client.BaseAddress = new Uri(string.Format("{0}/QUALARAProxyService/SubscriptionService/", QUALARAActivationGateway.GetGatewayAddress()));
                        client.DefaultRequestHeaders.Accept.Clear();
                        client.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/x-www-form-urlencoded"));
                        client.DefaultRequestHeaders.Authorization = CreateGatewayAuthentication();

                        var content = new StringContent(this._activationInfo.GenerateActivationInfoXML(), Encoding.UTF8, "application/x-www-form-urlencoded");

                        response = await client.PostAsync("SubscriptionRequest", content);
                    }

                    // A non-success status skips parsing, so _onlineSubscriptionServiceReply keeps
                    // whatever the previous call stored.
                    if (response.IsSuccessStatusCode)
                    {
                        responseString = await response.Content.ReadAsStringAsync();

                        ser = new XmlSerializer(typeof(SubscriptionServiceReply));
                        // The reply is parsed from its UTF-8 bytes. Because of the as cast, a root
                        // element of another type yields null rather than an exception.
                        _onlineSubscriptionServiceReply = ser.Deserialize(new MemoryStream(Encoding.UTF8.GetBytes(responseString))) as SubscriptionServiceReply;
                        if (_onlineSubscriptionServiceReply != null)
                        {
                            // The service reports failure in its own error element; that number is
                            // returned as it stands, in the same integer space as the local result
                            // codes. A reply with no error element counts as SUCCESS.
                            if (_onlineSubscriptionServiceReply.error != null &&
                                _onlineSubscriptionServiceReply.error.HasValue)
                            {
                                error = _onlineSubscriptionServiceReply.error.Value;
                            }
                        }
                    }
                    else
                    {
                        // The service answered but refused or failed the request at HTTP level.
                        error = (int)SubscriptionServiceOperationResult.ERROR_SUBSCRIPTION_SERVICE_NOT_FULFILLED;
                    }
                }
                catch (Exception)
                {
                    // Any exception, whether network, URI or deserialization, is folded into a
                    // single unreachable code, so callers cannot tell these causes apart.
                    error = (int)SubscriptionServiceOperationResult.ERROR_SUBSCRIPTION_SERVICE_IS_NOT_REACHABLE;
                }
            }

            return error;
        }

        #endregion

        #region Activation methods

        /// <summary>
        /// Runs the activation under the request action "new" and saves the resulting record only
        /// when activation returns SUCCESS. A failed save is returned instead.
        /// </summary>
        public async Task<int> Activate(ActivationInformation activationInfo)
        {
            int error = (int)SubscriptionServiceOperationResult.SUCCESS;
            setActivationInfo(activationInfo, "new");

            error = await this.ActivateAsync();
            if (error == (int)SubscriptionServiceOperationResult.SUCCESS)
            {
                error = await this.saveInfo();
            }

            return error;
        }

        /// <summary>
        /// Produces SubscriptionInfo for a new activation, either locally for the one fixed demo
        /// request or from a service reply checked against a locally rebuilt code.
        /// </summary>
        private async Task<int> ActivateAsync()
        {
            var error = (int)SubscriptionServiceOperationResult.SUCCESS;
            string completeActivationCode = null;

            // This exact license code, together with an EndDate of DateTime.MaxValue, takes a path
            // that sends no request at all: it builds a single-seat demo record from the request
            // alone.
            if (this._activationInfo.LicenseCode.Equals("99999954") && this._activationInfo.EndDate == DateTime.MaxValue)
            {
                this.SubscriptionInfo = SubscriptionInfoFactory.Make(this.StoreSettings);
                this.SubscriptionInfo.LicenseCode = "99999954";
                this.SubscriptionInfo.AppMode = AppMode.APPMODE_QUALARA_DEMO;
                this.SubscriptionInfo.LicenseType = LicenseType.SINGLESEAT;
                this.SubscriptionInfo.Product = this._activationInfo.Product;
                this.SubscriptionInfo.DeviceID = this._activationInfo.IDCode;
                this.SubscriptionInfo.EndDate = this._activationInfo.EndDate;
                this.SubscriptionInfo.ActivationDate = DateTime.Now;
            }
            else
            {
                // Any other request needs the service reply; a failure code stops here and leaves
                // SubscriptionInfo untouched.
                error = await sendSubscriptionServiceRequest();
                if (error == (int)SubscriptionServiceOperationResult.SUCCESS)
                {
                    // A fresh record is started from the request's license code and device ID.
                    // Everything else comes from the reply.
                    this.SubscriptionInfo = SubscriptionInfoFactory.Make(this.StoreSettings);
                    this.SubscriptionInfo.LicenseCode = this._activationInfo.LicenseCode;
                    this.SubscriptionInfo.DeviceID = this._activationInfo.IDCode;

                    // Turns the reply's numeric ProductID into the matching entry of the product
                    // list.
                    var product = new Globals.Product().GetProductList().Find((p) =>
                    {
                        return (int)p.PRODUCTID == this._onlineSubscriptionServiceReply.SubscriptionInfo.ProductID;
                    });
                    this.SubscriptionInfo.Product = product.PRODUCTID;

                    // Only the date part of NewEndDate is kept, and the time is pinned to
                    // 23:59:59, so the licence runs through the whole end day. The end day's day,
                    // month and year also feed calculateActivationCode.
                    this.SubscriptionInfo.EndDate = (new DateTime(this._onlineSubscriptionServiceReply.SubscriptionInfo.NewEndDate.Year,
                        this._onlineSubscriptionServiceReply.SubscriptionInfo.NewEndDate.Month,
                        this._onlineSubscriptionServiceReply.SubscriptionInfo.NewEndDate.Day, 23, 59, 59));


                    this.SubscriptionInfo.RenewalCount = Convert.ToInt32(this._onlineSubscriptionServiceReply.SubscriptionInfo.RenewalCounter);
                    // A license type of zero or below from the service is treated as single seat.
                    if (this._onlineSubscriptionServiceReply.SubscriptionInfo.LicenseType > 0)
                    {
                        this.SubscriptionInfo.LicenseType = (LicenseType)this._onlineSubscriptionServiceReply.SubscriptionInfo.LicenseType;
                    }
                    else
                    {
                        this.SubscriptionInfo.LicenseType = LicenseType.SINGLESEAT;
                    }
                    // A blank company name in the reply leaves the record's CompanyName at the
                    // factory default.
                    if (!string.IsNullOrEmpty(this._onlineSubscriptionServiceReply.SubscriptionInfo.CompanyName))
                    {
                        this.SubscriptionInfo.CompanyName = this._onlineSubscriptionServiceReply.SubscriptionInfo.CompanyName;
                    }

                    // The fields set above must already be on SubscriptionInfo at this point,
                    // because CalculateCompleteActivationCode reads the license code, renewal
                    // count, product and end date from it.
                    switch (this.SubscriptionInfo.LicenseType)
                    {
                        case LicenseType.SINGLESEAT:
                            // For a single-seat licence the device part comes from
                            // _activationInfo.IDCode. Only an exact string match with the
                            // service's code switches the record to full mode and stamps the
                            // activation date.
                            error = this.CalculateCompleteActivationCode(out completeActivationCode);
                            if (error == (int)SubscriptionServiceOperationResult.SUCCESS)
                            {
                                // At this point, the errors has to be verified when in single seat license
                                if (this._onlineSubscriptionServiceReply.SubscriptionInfo.ActivationCode.Equals(completeActivationCode))
                                {
                                    this.SubscriptionInfo.ActivationCode = completeActivationCode;
                                    this.SubscriptionInfo.AppMode = AppMode.APPMODE_QUALARA_FULL;
                                    this.SubscriptionInfo.ActivationDate = DateTime.Now;
                                }
                                else
                                {
                                    error = (int)SubscriptionServiceOperationResult.ACTIVATION_CODE_ERROR;
                                }
                            }
                            break;
                        case LicenseType.SITE:
                            // A passing check replaces SubscriptionInfo with a new record built
                            // from the decoded site code, so the code computed next and the
                            // HasPreConfig value set below land on that new record.
                            if (this.validSiteActivationCode(this._onlineSubscriptionServiceReply.SubscriptionInfo.CompanyName, this._onlineSubscriptionServiceReply.SubscriptionInfo.ActivationCode, (QUALARAProduct)this._onlineSubscriptionServiceReply.SubscriptionInfo.ProductID))
                            {
                                // Completes the code for the site record from its stored device
                                // ID, which validSiteActivationCode has just set.
                                error = this.CalculateCompleteActivationCode(out completeActivationCode);
                                if (error == (int)SubscriptionServiceOperationResult.SUCCESS)
                                {
                                    this.SubscriptionInfo.ActivationCode = completeActivationCode;
                                }
                            }
                            break;
                    }

                    // Getting the PreConfig availability
                    this.SubscriptionInfo.HasPreConfig = this._onlineSubscriptionServiceReply.SubscriptionInfo.HasPreConfig;
                }
            }

            return error;
        }

        #endregion

        #region Renewal method

        /// <summary>
        /// Runs the renewal under the request action "renewal" and saves the updated record only
        /// when renewal returns SUCCESS.
        /// </summary>
        public async Task<int> Renew(ActivationInformation activationInfo)
        {
            int error = (int)SubscriptionServiceOperationResult.SUCCESS;
            setActivationInfo(activationInfo, "renewal");

            error = await this.RenewAsync();
            if (error == (int)SubscriptionServiceOperationResult.SUCCESS)
            {
                error = await this.saveInfo();
            }

            return error;
        }

        /// <summary>
        /// Updates the record that is already loaded, in place, so SubscriptionInfo must not be
        /// null. It branches on the license type stored locally, not on the one in the reply.
        /// </summary>
        private async Task<int> RenewAsync()
        {
            var error = (int)SubscriptionServiceOperationResult.SUCCESS;
            string completeActivationCode = null;

            // Any failure from the service is returned as it stands, before the local record is
            // touched.
            error = await sendSubscriptionServiceRequest();

            if (error == (int)SubscriptionServiceOperationResult.SUCCESS)
            {
                // A license type other than the two handled here leaves the record as it is and
                // keeps SUCCESS, so Renew then saves it unchanged.
                switch (this.SubscriptionInfo.LicenseType)
                {
                    case LicenseType.SINGLESEAT:
                        // Maps the reply's numeric ProductID back to the product list entry, as
                        // activation does.
                        var product = new Globals.Product().GetProductList().Find((p) =>
                        {
                            return (int)p.PRODUCTID == this._onlineSubscriptionServiceReply.SubscriptionInfo.ProductID;
                        });
                        this.SubscriptionInfo.Product = product.PRODUCTID;

                        // Pins the new end date to 23:59:59 of the reply's day, as activation
                        // does.
                        this.SubscriptionInfo.EndDate = (new DateTime(this._onlineSubscriptionServiceReply.SubscriptionInfo.NewEndDate.Year,
                                  this._onlineSubscriptionServiceReply.SubscriptionInfo.NewEndDate.Month,
                                  this._onlineSubscriptionServiceReply.SubscriptionInfo.NewEndDate.Day, 23, 59, 59));

                        this.SubscriptionInfo.RenewalCount = Convert.ToInt32(this._onlineSubscriptionServiceReply.SubscriptionInfo.RenewalCounter);

                        // The end date, product and renewal count above change the in-memory
                        // record before the check. When the codes differ, Renew skips the save,
                        // but the changed object stays in SubscriptionInfo.
                        error = this.CalculateCompleteActivationCode(out completeActivationCode);

                        if (error == (int)SubscriptionServiceOperationResult.SUCCESS)
                        {
                            if (this._onlineSubscriptionServiceReply.SubscriptionInfo.ActivationCode.Equals(completeActivationCode))
                            {
                                this.SubscriptionInfo.ActivationCode = completeActivationCode;
                                this.SubscriptionInfo.ActivationDate = DateTime.Now;
                            }
                            else
                            {
                                error = (int)SubscriptionServiceOperationResult.RENEWAL_CODE_ERROR;
                            }
                        }
                        break;
                    case LicenseType.SITE:
                        // On success this call swaps in a new site record, so the parent fields
                        // below are written to that new record.
                        if (this.validSiteActivationCode(this._onlineSubscriptionServiceReply.SubscriptionInfo.CompanyName, this._onlineSubscriptionServiceReply.SubscriptionInfo.ActivationCode, (QUALARAProduct)this._onlineSubscriptionServiceReply.SubscriptionInfo.ProductID))
                        {
                            // Only requests for PRODUCT_INTEGRATOR copy the parent licence's end
                            // date, renewal counter and license code; the end date again runs to
                            // the end of its day.
                            if (this._activationInfo.Product == QUALARASubscriptionConstants.PRODUCT_INTEGRATOR)
                            {
                                this.SubscriptionInfo.ParentEndDate = (new DateTime(this._onlineSubscriptionServiceReply.SubscriptionInfo.ParentNewEndDate.Year,
                                       this._onlineSubscriptionServiceReply.SubscriptionInfo.ParentNewEndDate.Month,
                                       this._onlineSubscriptionServiceReply.SubscriptionInfo.ParentNewEndDate.Day, 23, 59, 59));
                                this.SubscriptionInfo.ParentRenewalCount = Convert.ToInt32(this._onlineSubscriptionServiceReply.SubscriptionInfo.ParentRenewalCounter);
                                this.SubscriptionInfo.ParentLicenseCode = this._onlineSubscriptionServiceReply.SubscriptionInfo.ParentLicenseCode;
                            }

                            // Completes the code from the new record's device ID. Unlike the
                            // single-seat branch, it is not compared with a code from the service.
                            error = this.CalculateCompleteActivationCode(out completeActivationCode);

                            if (error == (int)SubscriptionServiceOperationResult.SUCCESS)
                            {
                                this.SubscriptionInfo.ActivationCode = completeActivationCode;
                                this.SubscriptionInfo.ActivationDate = DateTime.Now;
                            }

                            // Getting the PreConfig availability
                            this.SubscriptionInfo.HasPreConfig = this._onlineSubscriptionServiceReply.SubscriptionInfo.HasPreConfig;
                        }
                        else
                        {
                            // The site code sent by the service failed decoding or its checksum.
                            error = (int)SubscriptionServiceOperationResult.EXTRANET_ACTIVATION_CODE_ERROR;
                        }
                        break;
                }
            }

            return error;
        }

        #endregion

        #region Reset method

        /// <summary>
        /// Runs the reset under the request action "reset", then deletes the stored record through
        /// removeInfo only when the service agreed. removeInfo throws InvalidOperationException
        /// when SubscriptionInfo is null.
        /// </summary>
        public async Task<int> Reset(ActivationInformation activationInfo)
        {
            int error = 0;
            setActivationInfo(activationInfo, "reset");

            error = await this.ResetAsync();
            if (error == (int)SubscriptionServiceOperationResult.SUCCESS)
            {
                error = await this.removeInfo();
            }

            return error;
        }

        /// <summary>
        /// Accepts the reset unless the service sent a removal code that differs from the locally
        /// computed one. A reply with no SubscriptionInfo, or with a blank removal code, passes
        /// without any comparison.
        /// </summary>
        private async Task<int> ResetAsync()
        {
            var error = (int)SubscriptionServiceOperationResult.SUCCESS;
            string calculatedRemovalCode = string.Empty;
            Info onlineSusbcriptionInfo = null;

            error = await sendSubscriptionServiceRequest();

            if (error == (int)SubscriptionServiceOperationResult.SUCCESS)
            {
                onlineSusbcriptionInfo = this._onlineSubscriptionServiceReply.SubscriptionInfo;
                if (onlineSusbcriptionInfo != null)
                {
                    // Computed from SubscriptionInfo.DeviceID, so the loaded record must carry the
                    // same device ID that the service saw.
                    calculatedRemovalCode = this.CalculateRemovalCode();
                    if (!string.IsNullOrWhiteSpace(onlineSusbcriptionInfo.RemovalCode))
                    {
                        if (!calculatedRemovalCode.Equals(onlineSusbcriptionInfo.RemovalCode))
                        {
                            error = (int)SubscriptionServiceOperationResult.REMOVAL_CODE_NOT_VALID;
                        }
                        else
                        {
                            // The matching code is recorded on the record just before Reset
                            // removes it.
                            this.SubscriptionInfo.RemovalCode = onlineSusbcriptionInfo.RemovalCode;
                        }
                    }
                }
            }

            return error;
        }

        #endregion

        /// <summary>
        /// Uses the same transport as sendSubscriptionServiceRequest, but works on the caller's
        /// request directly: it touches neither _activationInfo nor the cached reply. Failures map
        /// to their own SUCCESS_2 and ERROR_2 codes.
        /// </summary>
        public async Task<int> UpdateClientInfo(ActivationInformation activationInfo)
        {
            var error = (int)SubscriptionServiceOperationResult.SUCCESS;
            HttpClient client = null;
            HttpResponseMessage response = null;
            SubscriptionServiceReply servReply = null;
            string responseString = string.Empty;

            var httpClientHandler = new HttpClientHandler();
            if (this.Proxy != null)
            {
                httpClientHandler.UseProxy = true;
                httpClientHandler.Proxy = this.Proxy;
            }
            else
            {
                httpClientHandler.UseProxy = false;
            }

            using (client = new HttpClient(httpClientHandler, true))
            {
                // The request action is written onto the caller's object, which keeps "update"
                // afterwards.
                activationInfo.SetRequestAction("update");

                try
                {
                    // if the a gateway is not specified, use default extranet service
                    if (string.IsNullOrWhiteSpace(QUALARAActivationGateway.GetGatewayAddress()))
                    {
                        client.BaseAddress = new Uri(string.Format(
							"{0}/ExtranetSubscriptionService/SubscriptionService.asmx/", this.SubscriptionServiceBaseAddress));
                        var content = new FormUrlEncodedContent(new[]
                            {
                                new KeyValuePair<string, string>("subscriptionXMLRequest", activationInfo.GenerateActivationInfoXML())
                            });

                        response = await client.PostAsync("SubscriptionRequest", content);
                    }
                    else
                    {
                        client.BaseAddress = new Uri(string.Format("{0}/QUALARAProxyService/SubscriptionService/", QUALARAActivationGateway.GetGatewayAddress()));
                        client.DefaultRequestHeaders.Accept.Clear();
                        client.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/x-www-form-urlencoded"));
                        client.DefaultRequestHeaders.Authorization = CreateGatewayAuthentication();

                        var content = new StringContent(activationInfo.GenerateActivationInfoXML(), Encoding.UTF8, "application/x-www-form-urlencoded");

                        response = await client.PostAsync("SubscriptionRequest", content);
                    }

                    if (response.IsSuccessStatusCode)
                    {
                        responseString = await response.Content.ReadAsStringAsync();

                        XmlSerializer ser = new XmlSerializer(typeof(SubscriptionServiceReply));
                        // A reply whose root is not SubscriptionServiceReply gives null here.
                        // Reading its error then throws, and the catch below turns that into the
                        // unreachable code.
                        servReply = ser.Deserialize(new MemoryStream(Encoding.UTF8.GetBytes(responseString))) as SubscriptionServiceReply;

                        if (servReply.error != null &&
                            servReply.error.HasValue)
                        {
                            error = servReply.error.Value;
                        }
                    }
                    else
                    {
                        // Despite the SUCCESS_2 prefix, this code is what a non-success HTTP
                        // status returns.
                        error = (int)SubscriptionServiceOperationResult.SUCCESS_2_ERROR_SUBSCRIPTION_SERVICE_NOT_FULFILLED;
                    }
                }
                catch (Exception)
                {
                    error = (int)SubscriptionServiceOperationResult.ERROR_2_SUBSCRIPTION_SERVICE_IS_NOT_REACHABLE;
                }
            }

            return error;
        }

        #region Public methods

        /// <summary>
        /// Queries the service under the request action "info". It changes no licence data and can
        /// update only the HasPreConfig flag.
        /// </summary>
        public async Task<bool> ActiveExtranetStatus(ActivationInformation activationInfo)
        {
            this.setActivationInfo(activationInfo, "info");
            return await this.ActiveExtranetStatusAsync();
        }

        /// <summary>
        /// Returns true only when the request succeeded and the reply shows a renewal counter above
        /// zero, a NewEndDate later than now and a ProductID above zero. Any failure simply yields
        /// false.
        /// </summary>
        private async Task<bool> ActiveExtranetStatusAsync()
        {
            bool activeExtranetSubscription = false;

            if (await sendSubscriptionServiceRequest() == (int)SubscriptionServiceOperationResult.SUCCESS)
            {
                // We check for renew count, new end date and filled product ID before
                // flagging the local client as Extranet Subscription enabled
                if (_onlineSubscriptionServiceReply.SubscriptionInfo.RenewalCounter > 0 &&
                    _onlineSubscriptionServiceReply.SubscriptionInfo.NewEndDate >
                    DateTime.Now &&
                     _onlineSubscriptionServiceReply.SubscriptionInfo.ProductID > 0)
                {
                    activeExtranetSubscription = true;
                }

                // We compare the presconfiguration data availability between the local
                // subscription file and the data coming from the external web service.
                // In case they are different, we update the local file with the date 
                // coming from the subscription web service
                if (_onlineSubscriptionServiceReply.SubscriptionInfo.HasPreConfig != this.SubscriptionInfo.HasPreConfig)
                {
                    this.SubscriptionInfo.HasPreConfig = _onlineSubscriptionServiceReply.SubscriptionInfo.HasPreConfig;
                    await this.saveInfo();
                }
            }

            return activeExtranetSubscription;
        }

        /// <summary>
        /// Loads into a fresh object and swaps it in only on success, so a failed load keeps the
        /// previous SubscriptionInfo.
        /// </summary>
        public async Task<int> LoadSubscriptionInfo()
        {
            SubscriptionInfo si = SubscriptionInfoFactory.Make(this.StoreSettings);
            var error = await si.Load();
            if (error == (int)Subscription.SubscriptionInfoError.SUCCESS)
            {
                this.SubscriptionInfo = si;
            }

            return error;
        }

        /// <summary>
        /// A license code is eight characters: six single digits followed by a two-digit checksum
        /// that must equal their sum and be above zero. For example, 12345621 passes because
        /// 1+2+3+4+5+6 = 21, and 00000000 fails because its sum is zero.
        /// </summary>
        public virtual bool ValidLicenseCode(string licenseCodeToValidate)
        {
            bool returnValue = false;
            UInt16 checksum1 = 0;
            int checksum1Calculated = 0;
            UInt16 digit1 = 0;
            UInt16 digit2 = 0;
            UInt16 digit3 = 0;
            UInt16 digit4 = 0;
            UInt16 digit5 = 0;
            UInt16 digit6 = 0;
            UInt16 tmpInt = 0;

            // A null or blank code, or one of any length other than eight, returns false.
            if (!string.IsNullOrWhiteSpace(licenseCodeToValidate))
            {
                if (licenseCodeToValidate.Length == 8)
                {
                    // TryParse writes 0 to tmpInt when it fails, and the if leaves the digit at 0.
                    // A non-digit therefore counts as zero rather than rejecting the code.
                    if (UInt16.TryParse(licenseCodeToValidate.Substring(6, 2), out tmpInt))
                    {
                        checksum1 = tmpInt;
                    }
                    if (UInt16.TryParse(licenseCodeToValidate.Substring(0, 1), out tmpInt))
                    {
                        digit1 = tmpInt;
                    }
                    if (UInt16.TryParse(licenseCodeToValidate.Substring(1, 1), out tmpInt))
                    {
                        digit2 = tmpInt;
                    }
                    if (UInt16.TryParse(licenseCodeToValidate.Substring(2, 1), out tmpInt))
                    {
                        digit3 = tmpInt;
                    }
                    if (UInt16.TryParse(licenseCodeToValidate.Substring(3, 1), out tmpInt))
                    {
                        digit4 = tmpInt;
                    }
                    if (UInt16.TryParse(licenseCodeToValidate.Substring(4, 1), out tmpInt))
                    {
                        digit5 = tmpInt;
                    }
                    if (UInt16.TryParse(licenseCodeToValidate.Substring(5, 1), out tmpInt))
                    {
                        digit6 = tmpInt;
                    }
                    checksum1Calculated = digit1 + digit2 + digit3 + digit4 + digit5 + digit6;
                    if ((checksum1Calculated == checksum1) && checksum1Calculated > 0)
                    {
                        returnValue = true;
                    }
                }
                else
                {
                    returnValue = false;
                }
            }

            return returnValue;
        }

        /// <summary>
        /// Appends the decimal digit sum of a six-character code: 123456 becomes 12345621. A sum
        /// below 10 appends one character, so 100000 becomes 1000001, which is seven characters
        /// long.
        /// </summary>
        public virtual string GenerateCompleteLicenseCode(string licenseCode)
        {
            var stringBuilder = new StringBuilder();
            string completeLicenseCode = string.Empty;
            int checksum = 0;

            // Input that is blank, or not exactly six characters long, returns an empty string.
            if (!string.IsNullOrWhiteSpace(licenseCode) && licenseCode.Length == 6)
            {
                stringBuilder.Append(licenseCode);
                foreach (var digit in licenseCode.ToCharArray())
                {
                    // Int32.Parse throws FormatException on any character that is not a digit.
                    checksum += Int32.Parse(digit.ToString());
                }

                stringBuilder.Append(checksum);
                completeLicenseCode = stringBuilder.ToString();
            }

            return completeLicenseCode;
        }

        /// <summary>
        /// Runs the SubscriptionServiceCodeGeneration states in order, from ACTIVATIONCODE to
        /// CONSTRUCT_ACTIVATIONCODE, and stops at the first error. Because state is an int that is
        /// incremented, those enum members must have consecutive values. The out value is always
        /// assigned; if the construct step never ran, it is the all-zero template.
        /// </summary>
        internal virtual int CalculateCompleteActivationCode(out string completeActivationCode)
        {
            // The template is 29 characters: five groups of five separated by dashes at indices 5,
            // 11, 17 and 23. Every Replace below targets a '0' inside the groups.
            StringBuilder sb = new StringBuilder("00000-00000-00000-00000-00000");
            string activatonCode = string.Empty;
            string securityKey = string.Empty;
            int state = (int)SubscriptionServiceCodeGeneration.ACTIVATIONCODE;
            int error = (int)SubscriptionServiceOperationResult.SUCCESS;
            int NUM_STATES = (int)SubscriptionServiceCodeGeneration.CONSTRUCT_ACTIVATIONCODE;

            do
            {
                switch (state)
                {
                    case (int)SubscriptionServiceCodeGeneration.ACTIVATIONCODE:
                        error = this.calculateActivationCode(out activatonCode);
                        break;
                    case (int)SubscriptionServiceCodeGeneration.SECURITYKEY:
                        error = this.calculateSecurityKey(out securityKey);
                        break;
                    case (int)SubscriptionServiceCodeGeneration.VALIDATION:
                        // Stops construction when either part came back blank, because the
                        // indexing below would throw on it.
                        if (string.IsNullOrWhiteSpace(activatonCode))
                        {
                            error = (int)SubscriptionServiceOperationResult.ERROR_GENERATING_ACTIVATIONCODE;
                        }
                        else if (string.IsNullOrWhiteSpace(securityKey))
                        {
                            error = (int)SubscriptionServiceOperationResult.ERROR_GENERATING_SECURITYKEY;
                        }
                        break;
                    case (int)SubscriptionServiceCodeGeneration.CONSTRUCT_ACTIVATIONCODE:
                        // Interleaves the first 15 characters of the security key with the first
                        // 10 digits of the activation code across the 25 group positions. For
                        // example, the first group becomes s0 a0 s1 a1 s2 and the last group a8 at
                        // index 25 between s12 and s13. The key needs at least 15 characters and
                        // the code at least 10.
                        sb.Replace('0', securityKey[0], 0, 1);
                        sb.Replace('0', activatonCode[0], 1, 1);
                        sb.Replace('0', securityKey[1], 2, 1);
                        sb.Replace('0', activatonCode[1], 3, 1);
                        sb.Replace('0', securityKey[2], 4, 1);
                        sb.Replace('0', activatonCode[2], 6, 1);
                        sb.Replace('0', securityKey[3], 7, 1);
                        sb.Replace('0', securityKey[4], 8, 1);
                        sb.Replace('0', securityKey[5], 9, 1);
                        sb.Replace('0', activatonCode[3], 10, 1);
                        sb.Replace('0', securityKey[6], 12, 1);
                        sb.Replace('0', securityKey[7], 13, 1);
                        sb.Replace('0', activatonCode[4], 14, 1);
                        sb.Replace('0', securityKey[8], 15, 1);
                        sb.Replace('0', securityKey[9], 16, 1);
                        sb.Replace('0', activatonCode[5], 18, 1);
                        sb.Replace('0', securityKey[10], 19, 1);
                        sb.Replace('0', activatonCode[6], 20, 1);
                        sb.Replace('0', securityKey[11], 21, 1);
                        sb.Replace('0', activatonCode[7], 22, 1);
                        sb.Replace('0', securityKey[12], 24, 1);
                        sb.Replace('0', activatonCode[8], 25, 1);
                        sb.Replace('0', securityKey[13], 26, 1);
                        sb.Replace('0', activatonCode[9], 27, 1);
                        sb.Replace('0', securityKey[14], 28, 1);
                        break;
                }
                state++;
            } while (state <= NUM_STATES && error == (int)SubscriptionServiceOperationResult.SUCCESS);

            completeActivationCode = sb.ToString();

            return error;
        }

        /// <summary>
        /// Builds the removal code from SubscriptionInfo.DeviceID by shifting each digit according
        /// to its position and dropping the tens. Positions outside the five digit ranges become
        /// '-'. It returns an empty string when there is no record or the device ID is blank.
        /// </summary>
        public virtual string CalculateRemovalCode()
        {
            var retVal = new StringBuilder();
            var deviceID = string.Empty;
            int pos = 0;
            int digit = 0;

            if (this.SubscriptionInfo != null && !string.IsNullOrWhiteSpace(this.SubscriptionInfo.DeviceID))
            {
                deviceID = this.SubscriptionInfo.DeviceID;
                for (pos = 0; pos < deviceID.Length; pos++)
                {
                    // in case position
                    // 0 to 4
                    if ((pos >= 0) && (pos < 5))
                    {
                        // Positions 0 to 4 add 3 + pos. For example, digit 8 at position 2 gives
                        // 8+3+2 = 13, which becomes 3.
                        digit = Convert.ToInt32(deviceID.Substring(pos, 1)) + 3 + pos;
                        if (digit > 9)
                        {
                            digit = digit - 10;
                        }
                        retVal.Append(digit);
                    }
                    // Differnt position
                    // 6 to 10
                    else if ((pos > 5) && (pos < 11))
                    {
                        // Convert.ToInt32 throws on a character that is not a digit, so the device
                        // ID must hold digits at every position inside these ranges.
                        digit = Convert.ToInt32(deviceID.Substring(pos, 1)) + 2 + (pos - 5);
                        if (digit > 9)
                        {
                            digit = digit - 10;
                        }
                        retVal.Append(digit);
                    }
                    //Differnt position
                    //12 to 16
                    else if ((pos > 11) && (pos < 17))
                    {
                        // Positions 12 to 16 add 1 + (pos - 11); digit 9 at position 12 gives
                        // 9+1+1 = 11, which becomes 1.
                        digit = Convert.ToInt32(deviceID.Substring(pos, 1)) + 1 + (pos - 11);
                        if (digit > 9)
                        {
                            digit = digit - 10;
                        }
                        retVal.Append(digit);
                    }
                    //Differnt position
                    //18 to 22
                    else if ((pos > 17) && (pos < 23))
                    {
                        digit = Convert.ToInt32(deviceID.Substring(pos, 1)) + 2 + (pos - 17);
                        if (digit > 9)
                        {
                            digit = digit - 10;
                        }
                        retVal.Append(digit);
                    }
                    //Differnt position
                    //24 to 28
                    else if ((pos > 23) && (pos < 29))
                    {
                        // Positions 24 to 28 add 3 + (pos - 23).
                        digit = Convert.ToInt32(deviceID.Substring(pos, 1)) + 3 + (pos - 23);
                        if (digit > 9)
                        {
                            digit = digit - 10;
                        }
                        retVal.Append(digit);
                    }
                    else
                    {
                        retVal.Append("-");
                    }
                }
            }

            return retVal.ToString();
        }

        /// <summary>
        /// Decides whether a new activation is needed by running the stored record through states 1
        /// to 8; the first error ends the run. The result is false only when every check passes or
        /// the record is a demo. Any error forces true and triggers removeInfo. The object returned
        /// is a BoolResult, typed as Result.
        /// </summary>
        public virtual async Task<Result> ShouldActivate(string identificationCode)
        {
            var shouldActivate = true;
            var sourceExist = false;
            SubscriptionInfo si = null;
            string completeActivationCode = string.Empty;
            var firstState = 1;
            var error = (int)SubscriptionServiceOperationResult.SUCCESS;
            var NUM_STATES = 8;
            BoolResult checkComprimised = null;

            do
            {
                switch (firstState)
                {
                    case 1:
                        if (this.StoreSettings != null)
                        {
                            si = SubscriptionInfoFactory.Make(this.StoreSettings);
                            if (si != null)
                            {
                                sourceExist = await si.SourceExist();
                                if (!sourceExist)
                                {
                                    // With no stored record, the state jumps to NUM_STATES and is
                                    // then incremented past it, so state 8 never runs. The method
                                    // returns true with SUCCESS and assigns no record.
                                    firstState = NUM_STATES;
                                }
                            }
                            else
                            {
                                error = (int)SubscriptionServiceOperationResult.ERROR_SUBSCRIPTIONINFO_NOT_CREATED;
                            }
                        }
                        else
                        {
                            error = (int)SubscriptionServiceOperationResult.ERROR_NO_STORESETTINGS;
                        }
                        break;
                    case 2:
                        // The factory result is used here without a null check; state 1 has
                        // already set an error whenever it was null.
                        error = await si.Load();
                        if (error == (int)SubscriptionServiceOperationResult.SUCCESS)
                        {
                            if (si != null)
                            {
                                error = await si.UpdateDaysLeftAsync();
                            }
                            else
                            {
                                error = (int)SubscriptionServiceOperationResult.ERROR_SUBSCRIPTIONINFO_IS_NULL;
                            }
                        }
                        break;
                    case 3:
                        // A record reported as compromised becomes the IS_COMPROMISED error, which
                        // in turn causes the removal below.
                        checkComprimised = await si.InfoIsCompromised();
                        error = checkComprimised.Error;
                        if (error == (int)SubscriptionServiceOperationResult.SUCCESS &&
                            checkComprimised.Result)
                        {
                            error = (int)SubscriptionServiceOperationResult.IS_COMPROMISED;
                        }
                        break;
                    case 4:
                        switch (si.LicenseType)
                        {
                            case LicenseType.UNKNOWN:
                                error = (int)SubscriptionServiceOperationResult.ERROR_SUBSCRIPTIONTYPE_UNKNOWN;
                                break;
                            case LicenseType.SINGLESEAT:
                                if (si.AppMode == AppMode.APPMODE_QUALARA_DEMO)
                                {
                                    shouldActivate = false;
                                    // Demo single-seat records end the checks here with false.
                                    // Because no error is set, the record is still assigned to
                                    // SubscriptionInfo at the end.
                                    firstState = NUM_STATES;
                                }
                                else
                                {
                                    // Rebuilds _activationInfo from the stored build type and the
                                    // caller's identification code, for the code recomputation in
                                    // state 5.
                                    this._activationInfo = new ActivationInformation()
                                    {
                                        BuildType = si.BuildType,
                                        IDCode = identificationCode
                                    };
                                }
                                break;
                            case LicenseType.SITE:
                                this._activationInfo = new ActivationInformation()
                                {
                                    BuildType = si.BuildType,
                                    IDCode = identificationCode
                                };
                                break;
                            default:
                                // Any license type other than the three listed counts as a
                                // failure.
                                error = (int)SubscriptionServiceOperationResult.ERROR_SUBSCRIPTIONINFO_ACITVATION_NOT_MODIFIED;
                                break;
                        }
                        break;
                    case 5:
                        // The four required fields are reported in a fixed priority: license code,
                        // then activation code, then end date, then device ID.
                        if (string.IsNullOrWhiteSpace(si.LicenseCode) ||
                                    string.IsNullOrWhiteSpace(si.ActivationCode) ||
                                    si.EndDate == DateTime.MinValue ||
                                    string.IsNullOrWhiteSpace(si.DeviceID))
                        {
                            if (string.IsNullOrWhiteSpace(si.LicenseCode))
                            {
                                error = (int)SubscriptionServiceOperationResult.ERROR_NO_LICENSECODE;
                            }
                            else if (string.IsNullOrWhiteSpace(si.ActivationCode))
                            {
                                error = (int)SubscriptionServiceOperationResult.ERROR_NO_ACTIVATIONCODE;
                            }
                            else if (si.EndDate == DateTime.MinValue)
                            {
                                error = (int)SubscriptionServiceOperationResult.ERROR_NO_ENDDATE;
                            }
                            else if (string.IsNullOrWhiteSpace(si.DeviceID))
                            {
                                error = (int)SubscriptionServiceOperationResult.ERROR_NO_DEVICEID;
                            }
                        }
                        else
                        {
                            // The caller's identification code must equal the stored device ID
                            // exactly; the comparison is ordinal and case-sensitive.
                            if (!identificationCode.Equals(si.DeviceID))
                            {
                                error = (int)SubscriptionServiceOperationResult.ERROR_DEVICEID_NOT_MATCH;
                            }
                            else
                            {
                                // The recomputation reads this.SubscriptionInfo and the
                                // _activationInfo built in state 4, not si.
                                error = this.CalculateCompleteActivationCode(out completeActivationCode);
                                if (error == (int)SubscriptionServiceOperationResult.SUCCESS)
                                {
                                    if (!si.ActivationCode.Equals(completeActivationCode))
                                    {
                                        error = (int)SubscriptionServiceOperationResult.ERROR_ACTIVATIONCODE_NOT_MATCH;
                                    }
                                }
                            }
                        }
                        break;
                    case 6:
                        // GRACE passes explicitly, and any status other than EXPIRED or UNKNOWN
                        // also passes without error.
                        switch (await si.GetLicenseStatusAsync())
                        {
                            case LicenseValidity.GRACE:
                                break;
                            case LicenseValidity.EXPIRED:
                                error = (int)SubscriptionServiceOperationResult.ERROR_LICENSEDAYS_EXPIRED;
                                break;
                            case LicenseValidity.UNKNOWN:
                                error = (int)SubscriptionServiceOperationResult.ERROR_LICENSEDAYS_IS_UNKNOWN;
                                break;
                        }
                        break;
                    case 7:
                        if (!si.HasValidActivationDate())
                        {
                            error = (int)SubscriptionServiceOperationResult.ERROR_ACTIVATIONDATE_NOT_MODIFIED;
                        }
                        break;
                    case 8:
                        // Reached only when every earlier state passed; this is the only way a
                        // non-demo record returns false.
                        shouldActivate = false;
                        break;
                }
                firstState++;
            } while (firstState <= NUM_STATES && error == (int)SubscriptionServiceOperationResult.SUCCESS);

            // Check if there is an error while checking
            if (error != (int)SubscriptionServiceOperationResult.SUCCESS)
            {
                // Force a new activation due to the possible unsafety of the file
                shouldActivate = true;

                // The info should be removed but this action has to be ensured
                await this.removeInfo();
            }
            else if (sourceExist)
            {
                // Only assign if is was valid
                this.SubscriptionInfo = si;
            }

            return new BoolResult() { Result = shouldActivate, Error = error };
        }

        public virtual bool validActivationCodeFormat(string activationCode)
        {
            Regex r = new Regex("[a-hj-np-zA-HJ-NP-Z0-9]{5}-[a-hj-np-zA-HJ-NP-Z0-9]{5}-[a-hj-np-zA-HJ-NP-Z0-9]{5}-[a-hj-np-zA-HJ-NP-Z0-9]{5}-[a-hj-np-zA-HJ-NP-Z0-9]{5}");
            return r.IsMatch(activationCode);
        }

        /// <summary>
        /// Reads the license code from a freshly loaded record without touching SubscriptionInfo.
        /// Missing store settings, a null factory result or no stored source all return an empty
        /// string with SUCCESS; only a failed load returns an error.
        /// </summary>
        public virtual async Task<StringResult> GetLicenseCode()
        {
            int error = (int)SubscriptionServiceOperationResult.SUCCESS;
            var licenseCode = string.Empty;
            SubscriptionInfo si = null;

            if (this.StoreSettings != null)
            {
                si = SubscriptionInfoFactory.Make(this.StoreSettings);
                if (si != null)
                {
                    if (await si.SourceExist())
                    {
                        error = await si.Load();
                        if (error == (int)SubscriptionServiceOperationResult.SUCCESS)
                        {
                            licenseCode = si.LicenseCode;
                        }
                    }
                }
            }

            return new StringResult() { Error = error, Result = licenseCode };
        }

        /// <summary>
        /// Works like GetLicenseCode but returns the stored device ID, again without changing
        /// SubscriptionInfo.
        /// </summary>
        public virtual async Task<StringResult> GetIdCode()
        {
            int error = (int)SubscriptionServiceOperationResult.SUCCESS;
            var idCode = string.Empty;
            SubscriptionInfo si = null;

            if (this.StoreSettings != null)
            {
                si = SubscriptionInfoFactory.Make(this.StoreSettings);
                if (si != null)
                {
                    if (await si.SourceExist())
                    {
                        error = await si.Load();
                        if (error == (int)SubscriptionServiceOperationResult.SUCCESS)
                        {
                            idCode = si.DeviceID;
                        }
                    }
                }
            }

            return new StringResult() { Error = error, Result = idCode };
        }

        /// <summary>
        /// Sends a GET to the gateway address, or to the base address, and counts only status 200
        /// as reachable. ResponseHeadersRead returns once the headers arrive, and NoCache asks
        /// intermediaries not to answer from cache. Any exception, including a null gateway, gives
        /// false.
        /// </summary>
        public virtual async Task<bool> IsSubscriptionServiceReachable()
        {
            bool isReachable = false;
            string serviceAddress = string.Empty;

            var httpClientHandler = new HttpClientHandler();
            if (this.Proxy != null)
            {
                httpClientHandler.UseProxy = true;
                httpClientHandler.Proxy = this.Proxy;
            }
            else
            {
                httpClientHandler.UseProxy = false;
            }

            var client = new HttpClient(httpClientHandler, true);
            client.DefaultRequestHeaders.CacheControl = new CacheControlHeaderValue();
            client.DefaultRequestHeaders.CacheControl.NoCache = true;

            try
            {
                if (!string.IsNullOrWhiteSpace(QUALARAActivationGateway.GetGatewayAddress()))
                {
                    serviceAddress = QUALARAActivationGateway.GetGatewayAddress();
                    client.DefaultRequestHeaders.Authorization = CreateGatewayAuthentication();
                }
                else
                {
                    serviceAddress = this.SubscriptionServiceBaseAddress;
                }

                HttpResponseMessage response =
                    await client.SendAsync(new HttpRequestMessage()
                    {
                        Method = new HttpMethod("GET"),
                        RequestUri = new Uri(serviceAddress)
                    }, HttpCompletionOption.ResponseHeadersRead);

                if (response.StatusCode == HttpStatusCode.OK)
                {
                    isReachable = true;
                }
                else
                {
                    isReachable = false;
                }
            }
            catch (Exception)
            {
                isReachable = false;
            }
            finally
            {
                // The client is disposed in every case, and with it the handler, because the
                // client was created to own it.
                client.Dispose();
            }

            return isReachable;
        }

        /// <summary>
        /// Returns true when the code given is a defined SubscriptionServiceErrors value. Otherwise
        /// it falls back to the cached reply, so a null argument can still return true because of a
        /// non-success error left by an earlier request.
        /// </summary>
        public virtual bool IsSubscriptionServiceError(int? error)
        {
            bool subscriptionServiceError = false;

            if (error.HasValue && Enum.IsDefined(typeof(SubscriptionServiceErrors), error.Value))
            {
                subscriptionServiceError = true;
            }
            else if (this._onlineSubscriptionServiceReply != null)
            {
                if (this._onlineSubscriptionServiceReply.error != null &&
                this._onlineSubscriptionServiceReply.error.HasValue)
                {
                    if (this._onlineSubscriptionServiceReply.error.Value !=
                    (int)SubscriptionServiceOperationResult.SUCCESS)
                    {
                        subscriptionServiceError = true;
                    }
                }
            }

            return subscriptionServiceError;
        }

        /// <summary>
        /// TimeSpan.Days truncates toward zero: 30 days and 23 hours counts as 30 and returns true,
        /// while 31 days and 1 hour counts as 31 and returns false. An end date already past is
        /// negative, so it also returns true. With no record, the result is false.
        /// </summary>
        public bool WillEndWithin30Days()
        {
            bool retVal = false;

            if (this.SubscriptionInfo != null)
            {
                if ((this.SubscriptionInfo.EndDate - DateTime.Now).Days <=
                    30)
                {
                    retVal = true;
                }
            }

            return retVal;
        }

        /// <summary>
        /// Whole days until EndDate, truncated toward zero, so the last partial day gives 0 and an
        /// expired licence gives a negative number. With no record, the default TimeSpan gives 0.
        /// </summary>
        public int GetExpirationDays()
        {
            TimeSpan TSpan = new TimeSpan();
            if (this.SubscriptionInfo != null)
            {
                TSpan = this.SubscriptionInfo.EndDate - DateTime.Now;
            }
            return TSpan.Days;
        }

        /// <summary>
        /// Treats exactly five availability and transport codes as retryable; every other code,
        /// including SUCCESS, returns false.
        /// </summary>
        public bool IsRetryError(int error)
        {
            bool isRetryError = false;

            if (error == (int)SubscriptionServiceOperationResult.ERROR_SUBSCRIPTION_SERVICE_IS_NOT_REACHABLE ||
                error == (int)SubscriptionServiceOperationResult.ERROR_SUBSCRIPTION_SERVICE_NOT_ENABLED_SUB_EXPIRED ||
                error == (int)SubscriptionServiceOperationResult.ERROR_SUBSCRIPTION_SERVICE_IS_NOT_ENABLED ||
                error == (int)SubscriptionServiceOperationResult.ERROR_SUBSCRIPTION_SERVICE_NOT_FULFILLED ||
                error == (int)SubscriptionServiceOperationResult.ERROR_SUBSCRIPTION_SERVICE_TIMEOUT)
            {
                isRetryError = true;
            }
            else
            {
                isRetryError = false;
            }

            return isRetryError;
        }

        public async Task ForceRemoveSubscriptionInfo()
        {
            // Task.Run unwraps the Task<int> that removeInfo returns, so awaiting this waits for
            // the removal and rethrows its InvalidOperationException when there is no record. The
            // result code is discarded.
            await Task.Run(() =>
            {
                return this.removeInfo();
            });
        }

        /// <summary>
        /// Builds a Basic header from the base64 of the UTF-8 bytes of username:password. For
        /// example, user u with password p gives u:p, which encodes to dTpw. It returns null when
        /// there is no gateway or either value is blank, so callers send no Authorization header.
        /// </summary>
        public AuthenticationHeaderValue CreateGatewayAuthentication()
        {
            AuthenticationHeaderValue retVal = null;
            string serviceCredentials = string.Empty;

            if (null != this.QUALARAActivationGateway)
            {
                if (!string.IsNullOrWhiteSpace(this.QUALARAActivationGateway.GetGatewayUsername()) &&
                    !string.IsNullOrWhiteSpace(this.QUALARAActivationGateway.GetGatewayPassword()))
                {
                    var unPwdEncripter = this.QUALARAActivationGateway.GetGatewayPassword();
                    var unPwdByteArray = Encoding.UTF8.GetBytes(this.QUALARAActivationGateway.GetGatewayUsername() +
                                    ":" + unPwdEncripter);
                    serviceCredentials = System.Convert.ToBase64String(unPwdByteArray);
                    retVal = new AuthenticationHeaderValue("Basic", serviceCredentials);
                }
            }

            return retVal;
        }

        #endregion
        #region Helper methods

        /// <summary>
        /// Derives the numeric half of the activation code from the record's license code, end
        /// date, product and renewal count, plus a seed chosen by the request's build type. It
        /// always returns SUCCESS.
        /// </summary>
        private int calculateActivationCode(out string activationCode)
        {
            int error = (int)SubscriptionServiceOperationResult.SUCCESS;
            UInt64 tmpCode = 0;
            int renewCount = 0;
            int product = 0;
            int day = 0;
            int month = 0;
            int year = 0;
            int INITACT = 0;
            int INITRENEW = 0;

            INITACT = this.getInitActivationValue(this._activationInfo.BuildType);
            INITRENEW = this.getInitRenewalValue(this._activationInfo.BuildType);

            renewCount = this.SubscriptionInfo.RenewalCount;
            product = (int)this.SubscriptionInfo.Product;
            day = this.SubscriptionInfo.EndDate.Day;
            month = this.SubscriptionInfo.EndDate.Month;
            year = this.SubscriptionInfo.EndDate.Year;

            // A renewal count of 0 or 1 uses the activation seed and divides by 7. Higher counts
            // use the renewal seed and divide by 13. With a count of 0 the product term vanishes
            // and the value is just license code minus year.
            if (renewCount <= 1)
            {
                // The double result is truncated toward zero by the cast to UInt64.
                tmpCode = (UInt64)((Convert.ToDouble(this.SubscriptionInfo.LicenseCode)
                           - year +
                           (double)renewCount *
                           (double)(INITACT - (product * month)) *
                           ((double)day + month + year) / 7.0));
                // Each pass subtracts 4294967295 minus renewCount × (day+month+year) until the
                // value is no more than 4294967295.
                while (tmpCode > 4294967295UL)
                {
                    tmpCode = tmpCode - (4294967295UL - (UInt64)(renewCount * (day + month + year)));
                }

                // Each pass adds 1,000,000,000 plus the same date term until the value reaches
                // 1,000,000,000. With a count of 0, an eight-digit license code minus year gets
                // exactly 1,000,000,000 added once, which gives a ten-digit result.
                while (tmpCode < 1000000000)
                {
                    tmpCode = tmpCode + (UInt64)(1000000000 + renewCount * (day + month + year));
                }
            }
            else
            {
                tmpCode = (UInt64)((Convert.ToDouble(this.SubscriptionInfo.LicenseCode)
                          - year +
                          (double)renewCount *
                          (double)(INITRENEW - (product * month)) *
                          ((double)day + month + year) / 13.0));
                while (tmpCode > 4294967295UL)
                {
                    tmpCode = tmpCode - (4294967295UL - (UInt64)(renewCount * (day + month + year)));
                }

                while (tmpCode < 1000000000)
                {
                    tmpCode = tmpCode + (UInt64)(1000000000 + renewCount * (day + month + year));
                }
            }

            activationCode = System.Convert.ToString(tmpCode);

            return error;
        }

        /// <summary>
        /// Picks 17 characters at fixed positions of a 29-character ID code; these are exactly the
        /// positions where createIDCode places the machine code. Site records read the stored
        /// DeviceID, and any other record, or none, reads _activationInfo.IDCode. A blank source
        /// gives an empty string, and a source shorter than 28 characters throws.
        /// </summary>
        private int extractMachineCodeFromIDCode(out string machineCode)
        {
            int error = (int)SubscriptionServiceOperationResult.SUCCESS;

            StringBuilder sb = new StringBuilder();
            string machineIDCodeID = string.Empty;

            if (this.SubscriptionInfo != null && this.SubscriptionInfo.LicenseType == LicenseType.SITE)
            {
                machineIDCodeID = this.SubscriptionInfo.DeviceID;
            }
            else
            {
                machineIDCodeID = this._activationInfo.IDCode;
            }

            if (!string.IsNullOrWhiteSpace(machineIDCodeID))
            {
                sb.Append(machineIDCodeID[0]);
                sb.Append(machineIDCodeID[2]);
                sb.Append(machineIDCodeID[4]);
                sb.Append(machineIDCodeID[7]);
                sb.Append(machineIDCodeID[8]);
                sb.Append(machineIDCodeID[9]);
                sb.Append(machineIDCodeID[12]);
                sb.Append(machineIDCodeID[13]);
                sb.Append(machineIDCodeID[15]);
                sb.Append(machineIDCodeID[16]);
                sb.Append(machineIDCodeID[18]);
                sb.Append(machineIDCodeID[19]);
                sb.Append(machineIDCodeID[21]);
                sb.Append(machineIDCodeID[22]);
                sb.Append(machineIDCodeID[25]);
                sb.Append(machineIDCodeID[26]);
                sb.Append(machineIDCodeID[27]);
            }

            machineCode = sb.ToString();

            return error;
        }

        /// <summary>
        /// Builds the 15-character key from the machine code: the floor of its first nine digits
        /// divided by 7, then the floor of its last eight digits divided by 9, padded with small
        /// filler numbers.
        /// </summary>
        private int calculateSecurityKey(out string securityKey)
        {
            int error = (int)SubscriptionServiceOperationResult.SUCCESS;
            StringBuilder sb = new StringBuilder();
            UInt64 tmpCode = 0;
            int loops = 0;
            int i = 0;
            string machineCode = string.Empty;

            securityKey = string.Empty;
            error = this.extractMachineCodeFromIDCode(out machineCode);

            if (error == (int)SubscriptionServiceOperationResult.SUCCESS)
            {
                // Convert.ToUInt64 throws on any character that is not a digit, and Substring
                // throws when the machine code is empty, so these errors surface as exceptions,
                // not as result codes. For example, a first nine of 700000000 gives 100000000.
                tmpCode = Convert.ToUInt64(machineCode.Substring(0, 9));
                sb.Append(Math.Floor(tmpCode / 7.0));

                tmpCode = Convert.ToUInt64(machineCode.Substring(machineCode.Length - 8, 8));
                sb.Append(Math.Floor(tmpCode / 9.0));

                // Pads with floor((2i+7)/(i+1)) for i = 1, 2 and so on, which gives 4, 3, 3, 3 and
                // then 2 from i = 5. For example, a 13-character start becomes 15 characters after
                // appending 4 and 3.
                while (sb.Length < 15)
                {
                    i = ++loops;
                    tmpCode = (UInt64)Math.Floor((i * 2.0 + 7) / (i + 1.0));
                    sb.Append(tmpCode);
                }
                if (sb.Length > 15)
                {
                    securityKey = sb.ToString(0, 15);
                }
                else
                {
                    securityKey = sb.ToString();
                }
                securityKey = sb.ToString();
            }

            return error;
        }

        /// <summary>
        /// Decodes a site activation code into a license number, end date, product and renewal
        /// count, then checks a company-name fragment and a two-character checksum. On success it
        /// replaces SubscriptionInfo with a new site record built from these values. Only the bool
        /// is returned; the error code merely ends the loop.
        /// </summary>
        private bool validSiteActivationCode(String companyName,
                                         String activationCode,
                                         QUALARAProduct productID)
        {
            bool activationCodeIsValid = false;
            bool isValid = true;
            bool checkSum = true;
            StringBuilder builder0 = new StringBuilder();
            StringBuilder builder5 = new StringBuilder();
            StringBuilder builder35 = new StringBuilder();
            StringBuilder builder19 = new StringBuilder();
            StringBuilder builder14 = new StringBuilder();
            StringBuilder builder30 = new StringBuilder();
            String cName = companyName.ToUpper();
            String activationCodeNumber = string.Empty;
            String bytes0x7 = string.Empty;
            String bytes5x7 = string.Empty;
            String bytes30x7 = string.Empty;
            const string PATTERN = "0123456789ABCDEF";
            string hex1 = string.Empty;
            string hex2 = string.Empty;
            string checksumBytes = string.Empty;
            string pattern = PATTERN;
            QUALARAProduct codedProd = 0;
            DateTime endDate = DateTime.MinValue;
            string activationCodeDateStr = string.Empty;
            int activationCodeYear = int.MinValue;
            int activationCodeMonth = int.MinValue;
            int activationCodeDay = int.MinValue;
            int actCodeRenCount = 0;
            long acc = 0;
            long acode = 0;
            string[] codesArray = null;

            string actCode1 = string.Empty;
            string actCode2 = string.Empty;
            string actCode3 = string.Empty;
            string actCode4 = string.Empty;
            string actCode5 = string.Empty;
            var error = (int)SubscriptionServiceOperationResult.SUCCESS;
            // Built up front but kept only when every check passes; otherwise it is discarded and
            // SubscriptionInfo is left alone.
            var tmpSubscriptionInfo = SubscriptionInfoFactory.Make(this.StoreSettings);

            // Every failure sets guardia to 5; the increment after the switch then takes it past
            // 5, so the loop ends without running the case numbered 5.
            int guardia = 1;
            do
            {
                switch (guardia)
                {
                    case 1:
                        if (!string.IsNullOrWhiteSpace(companyName) &&
                            !string.IsNullOrWhiteSpace(activationCode))
                        {
                            // The indexing below assumes exactly five dash-separated groups of at
                            // least five characters each.
                            codesArray = activationCode.Split(new Char[] { '-' });

                            if (codesArray.Length == 5)
                            {
                                actCode1 = codesArray[0];
                                actCode2 = codesArray[1];
                                actCode3 = codesArray[2];
                                actCode4 = codesArray[3];
                                actCode5 = codesArray[4];

                                // Seven scattered characters form a hexadecimal number. Only
                                // uppercase hex digits pass the PATTERN test.
                                builder0.Append(actCode1[1]);
                                builder0.Append(actCode1[3]);
                                builder0.Append(actCode2[0]);
                                builder0.Append(actCode2[4]);
                                builder0.Append(actCode3[2]);
                                builder0.Append(actCode4[2]);
                                builder0.Append(actCode5[0]);
                                bytes0x7 = builder0.ToString();
                                int j = -1;

                                while ((j = j + 1) < 7 && isValid)
                                {
                                    if (!PATTERN.Contains(bytes0x7[j].ToString()))
                                    {
                                        isValid = false;
                                    }
                                }

                                if (isValid)
                                {
                                    // The hex value written in decimal is the license number. When
                                    // the request carries a license code, the two must match and
                                    // the number must pass ValidLicenseCode; with a blank license
                                    // code, both checks are skipped.
                                    activationCodeNumber = long.Parse(bytes0x7, System.Globalization.NumberStyles.HexNumber).ToString();
                                    if (!string.IsNullOrWhiteSpace(this._activationInfo.LicenseCode))
                                    {
                                        if (activationCodeNumber.Equals(this._activationInfo.LicenseCode))
                                        {
                                            if (!this.ValidLicenseCode(activationCodeNumber))
                                            {
                                                guardia = 5;
                                            }
                                        }
                                        else
                                        {
                                            guardia = 5;
                                        }
                                    }
                                }
                                else
                                {
                                    guardia = 5;
                                }
                            }
                        }
                        else
                        {
                            error = (int)SubscriptionServiceOperationResult.ERROR_COMPANYNAME_OR_ACTIVATION_CODE_EMPTY;
                        }
                        break;
                    case 2:
                        // Seven more characters, read as hex and written in decimal, must give
                        // eight digits, which are read as year, month and day.
                        builder5.Append(actCode2[2]);
                        builder5.Append(actCode4[0]);
                        builder5.Append(actCode1[4]);
                        builder5.Append(actCode3[1]);
                        builder5.Append(actCode5[2]);
                        builder5.Append(actCode4[4]);
                        builder5.Append(actCode1[0]);
                        bytes5x7 = builder5.ToString();
                        int k = -1;
                        while ((k = k + 1) < 7 && isValid)
                        {
                            if (!PATTERN.Contains(bytes5x7[k].ToString()))
                            {
                                isValid = false;
                            }
                        }
                        if (isValid)
                        {
                            activationCodeDateStr = long.Parse(bytes5x7, System.Globalization.NumberStyles.HexNumber).ToString();
                            if (activationCodeDateStr.Length == 8 /*yyyyMMdd*/ )
                            {
                                activationCodeYear = int.Parse(activationCodeDateStr.Substring(0, 4));
                                activationCodeMonth = int.Parse(activationCodeDateStr.Substring(4, 2));
                                activationCodeDay = int.Parse(activationCodeDateStr.Substring(6, 2));
                                // The day is checked only against 1 to 31, whatever the month. The
                                // accepted date becomes the end date at 23:59:59.
                                if (activationCodeYear >= 2013 && activationCodeMonth >= 1 && activationCodeMonth <= 12 && activationCodeDay >= 1 && activationCodeDay <= 31)
                                {
                                    endDate = new DateTime(activationCodeYear, activationCodeMonth, activationCodeDay, 23, 59, 59);
                                }
                                else
                                {
                                    guardia = 5;
                                }
                            }
                        }
                        else
                        {
                            guardia = 5;
                        }
                        break;
                    case 3:
                        //Get the product
                        if (char.IsNumber(actCode5[1]) && char.IsNumber(actCode2[3]))
                        {
                            builder35.Append(actCode5[1]);
                            builder35.Append(actCode2[3]);
                            codedProd = (QUALARAProduct)int.Parse(builder35.ToString());
                            if (productID != 0 && productID != codedProd)
                            {
                                guardia = 5;
                            }
                        }
                        else
                        {
                            guardia = 5;
                        }
                        break;
                    case 4:
                        // A single uppercase hex character is the renewal count, which must be at
                        // least 1.
                        if (pattern.Contains(actCode4[1].ToString()))
                        {
                            actCodeRenCount = int.Parse(actCode4[1].ToString(), System.Globalization.NumberStyles.HexNumber);
                            if (actCodeRenCount < 1)
                            {
                                guardia = 5;
                            }
                        }
                        else
                        {
                            guardia = 5;
                        }
                        break;
                    case 5:
                        QUALARAProduct parentProduct = QUALARAProduct.QUALARA_PRODUCTID_UKNOWN;
                        // The parent product is taken from the cached reply only for
                        // PRODUCT_INTEGRATOR requests; it stays unknown otherwise.
                        if (this._activationInfo.Product == QUALARASubscriptionConstants.PRODUCT_INTEGRATOR &&
                            null != this._onlineSubscriptionServiceReply &&
                           null != this._onlineSubscriptionServiceReply.SubscriptionInfo)
                        {
                            parentProduct = (QUALARAProduct)this._onlineSubscriptionServiceReply.SubscriptionInfo.ParentProductID;
                        }

                        // Six more code characters are appended to the last four digits of the
                        // license number. Only the first six go through decode, and the results
                        // are compared with the uppercased company name at indices 0, 1, 2, 4, 6
                        // and 8, so the name needs at least nine characters.
                        builder19.Append(actCode2[1]);
                        builder19.Append(actCode3[4]);
                        builder19.Append(actCode3[0]);
                        builder19.Append(actCode1[2]);
                        builder19.Append(actCode4[3]);
                        builder19.Append(actCode5[3]);
                        builder19.Append(activationCodeNumber.Substring(activationCodeNumber.Length - 4, 4));
                        bytes0x7 = builder19.ToString();
                        hex2 = bytes0x7.ToUpper();

                        builder14.Append(this.decode(hex2[0]));
                        builder14.Append(this.decode(hex2[1]));
                        builder14.Append(this.decode(hex2[2]));
                        builder14.Append(this.decode(hex2[3]));
                        builder14.Append(this.decode(hex2[4]));
                        builder14.Append(this.decode(hex2[5]));

                        hex1 = builder14.ToString();

                        if (hex1.Length != 6)
                        {
                            checkSum = false;
                        }

                        if (checkSum)
                        {
                            if (hex1[0] == cName[0] &&
                                hex1[1] == cName[1] &&
                                hex1[2] == cName[2] &&
                                hex1[3] == cName[4] &&
                                hex1[4] == cName[6] &&
                                hex1[5] == cName[8])
                            {
                                checkSum = true;
                            }
                            else
                            {
                                checkSum = false;
                            }
                        }

                        if (checkSum)
                        {
                            builder30.Append(actCode5[4]);
                            builder30.Append(actCode3[3]);
                            bytes30x7 = builder30.ToString();
                            int l = -1;
                            while ((l = l + 1) < 2 && isValid)
                            {
                                if (!PATTERN.Contains(bytes30x7[l].ToString()))
                                {
                                    isValid = false;
                                }
                            }
                            if (isValid)
                            {
                                l = -1;
                                acc = 0;
                                while ((l = l + 1) < 8)
                                {
                                    // acc is the sum of the eight date digits, and the expected
                                    // checksum is acc × product × renewal count.
                                    acc += long.Parse(activationCodeDateStr.Substring(l, 1));
                                }
                                acode = (long)(acc * (int)codedProd * actCodeRenCount);
                                // Up to 255, the two characters must parse to that value as hex: a
                                // sum of 20, product 3 and count 2 gives 120, which is 78. Above
                                // 255, the last two uppercase hex digits must match exactly: 30 ×
                                // 5 × 2 = 300 is 012C, so the code must hold 2C.
                                if (acode <= 255)
                                {
                                    if (long.Parse(bytes30x7, System.Globalization.NumberStyles.HexNumber) == acode)
                                    {
                                        activationCodeIsValid = true;
                                    }
                                }
                                else
                                {
                                    hex1 = acode.ToString("X4").ToUpper();
                                    if (hex1.Length == 1)
                                    {
                                        checksumBytes = "0" + hex1;
                                    }
                                    else if (hex1.Length > 2)
                                    {
                                        checksumBytes = hex1.Substring(hex1.Length - 2, 2);
                                    }
                                    else
                                    {
                                        checksumBytes = hex1;
                                    }
                                    if (checksumBytes.Equals(bytes30x7))
                                    {
                                        activationCodeIsValid = true;
                                    }
                                }
                                if (activationCodeIsValid)
                                {
                                    tmpSubscriptionInfo.AppMode = AppMode.APPMODE_QUALARA_FULL;
                                    tmpSubscriptionInfo.LicenseType = LicenseType.SITE;
                                    tmpSubscriptionInfo.BuildType = this._activationInfo.BuildType;
                                    tmpSubscriptionInfo.LicenseCode = activationCodeNumber;
                                    tmpSubscriptionInfo.Product = codedProd;
                                    tmpSubscriptionInfo.EndDate = endDate;
                                    tmpSubscriptionInfo.ActivationDate = DateTime.Now;
                                    tmpSubscriptionInfo.RenewalCount = actCodeRenCount;

                                    // A 29-character ID code from the request becomes the device
                                    // ID directly. Otherwise a 17-character machine code is
                                    // combined with the license number by createIDCode; when
                                    // neither applies, DeviceID keeps its default.
                                    if (!string.IsNullOrWhiteSpace(this._activationInfo.IDCode) && this._activationInfo.IDCode.Length == 29)
                                    {
                                        tmpSubscriptionInfo.DeviceID = this._activationInfo.IDCode;
                                    }
                                    else if (!string.IsNullOrWhiteSpace(this._activationInfo.MachineCode) &&
                                             this._activationInfo.MachineCode.Length == 17)
                                    {
                                        tmpSubscriptionInfo.DeviceID = this.createIDCode(activationCodeNumber, this._activationInfo.MachineCode);
                                    }
                                    tmpSubscriptionInfo.CompanyName = companyName;
                                    if (parentProduct != QUALARAProduct.QUALARA_PRODUCTID_UKNOWN)
                                    {
                                        tmpSubscriptionInfo.ParentProduct = parentProduct;
                                    }
                                    // Only an integrator product copies the internal license type
                                    // from the reply, and only when the reply carries one.
                                    if (codedProd == QUALARASubscriptionConstants.PRODUCT_INTEGRATOR &&
                                        null != this._onlineSubscriptionServiceReply &&
                                        this._onlineSubscriptionServiceReply.HasValueInternalLicenseType())
                                    {
                                        if (this._onlineSubscriptionServiceReply.IsSingleInternalLicenseType())
                                        {
                                            tmpSubscriptionInfo.InternalLicenseType = LicenseType.SINGLESEAT;
                                        }
                                        else if (this._onlineSubscriptionServiceReply.IsSiteInternalLicenseType())
                                        {
                                            tmpSubscriptionInfo.InternalLicenseType = LicenseType.SITE;
                                        }
                                    }

                                    // This assignment is a side effect that ActivateAsync and
                                    // RenewAsync rely on, since they go on to write into
                                    // SubscriptionInfo after this call.
                                    this.SubscriptionInfo = tmpSubscriptionInfo;
                                }
                            }
                        }
                        break;
                }

                guardia++;

            } while (guardia <= 5 && error == (int)SubscriptionServiceOperationResult.SUCCESS);

            return activationCodeIsValid;
        }

        /// <summary>
        /// Lays an eight-character license code and a 17-character machine code into the dashed
        /// 29-character template. The license digits go to indices 1, 3, 6, 10, 14, 20, 24 and 28,
        /// and the machine code fills the other group positions. extractMachineCodeFromIDCode reads
        /// back exactly these machine positions.
        /// </summary>
        private string createIDCode(string licenseCode,
                                    string machineCode)
        {
            StringBuilder sb = new StringBuilder("00000-00000-00000-00000-00000");
            sb.Replace('0', licenseCode[0], 1, 1);
            sb.Replace('0', licenseCode[1], 3, 1);
            sb.Replace('0', licenseCode[2], 6, 1);
            sb.Replace('0', licenseCode[3], 10, 1);
            sb.Replace('0', licenseCode[4], 14, 1);
            sb.Replace('0', licenseCode[5], 20, 1);
            sb.Replace('0', licenseCode[6], 24, 1);
            sb.Replace('0', licenseCode[7], 28, 1);
            sb.Replace('0', machineCode[0], 0, 1);
            sb.Replace('0', machineCode[1], 2, 1);
            sb.Replace('0', machineCode[2], 4, 1);
            sb.Replace('0', machineCode[3], 7, 1);
            sb.Replace('0', machineCode[4], 8, 1);
            sb.Replace('0', machineCode[5], 9, 1);
            sb.Replace('0', machineCode[6], 12, 1);
            sb.Replace('0', machineCode[7], 13, 1);
            sb.Replace('0', machineCode[8], 15, 1);
            sb.Replace('0', machineCode[9], 16, 1);
            sb.Replace('0', machineCode[10], 18, 1);
            sb.Replace('0', machineCode[11], 19, 1);
            sb.Replace('0', machineCode[12], 21, 1);
            sb.Replace('0', machineCode[13], 22, 1);
            sb.Replace('0', machineCode[14], 25, 1);
            sb.Replace('0', machineCode[15], 26, 1);
            sb.Replace('0', machineCode[16], 27, 1);

            return sb.ToString();
        }

        /// <summary>
        /// Maps one character through a fixed substitution table that is used only in the
        /// company-name check. Any character the table does not list yields '\0'.
        /// </summary>
        private char decode(char charToDecode)
        {
            char charDecoded = '\0';
            switch (charToDecode)
            {
                case '0':
                    charDecoded = 'A';
                    break;
                case '1':
                    charDecoded = 'B';
                    break;
                case '2':
                    charDecoded = 'C';
                    break;
                case '3':
                    charDecoded = 'D';
                    break;
                case '4':
                    charDecoded = 'E';
                    break;
                case '5':
                    charDecoded = 'F';
                    break;
                case '6':
                    charDecoded = 'G';
                    break;
                case '7':
                    charDecoded = 'H';
                    break;
                case '8':
                    charDecoded = 'I';
                    break;
                case '9':
                    charDecoded = 'J';
                    break;
                case 'A':
                    charDecoded = 'K';
                    break;
                case 'B':
                    charDecoded = 'L';
                    break;
                case 'C':
                    charDecoded = 'M';
                    break;
                case 'D':
                    charDecoded = 'N';
                    break;
                case 'E':
                    charDecoded = 'O';
                    break;
                case 'F':
                    charDecoded = 'P';
                    break;
                case 'G':
                    charDecoded = 'Q';
                    break;
                case 'H':
                    charDecoded = 'R';
                    break;
                case 'J':
                    charDecoded = 'S';
                    break;
                case 'K':
                    charDecoded = 'T';
                    break;
                case 'L':
                    charDecoded = 'U';
                    break;
                case 'M':
                    charDecoded = 'V';
                    break;
                case 'N':
                    charDecoded = 'W';
                    break;
                case 'P':
                    charDecoded = 'X';
                    break;
                case 'Q':
                    charDecoded = 'Y';
                    break;
                case 'R':
                    charDecoded = 'Z';
                    break;
                case 'S':
                    charDecoded = '.';
                    break;
                case 'T':
                    charDecoded = ' ';
                    break;
                case 'U':
                    charDecoded = '#';
                    break;
                case 'V':
                    charDecoded = '-';
                    break;
                case 'W':
                    charDecoded = '1';
                    break;
                case 'X':
                    charDecoded = '2';
                    break;
                case 'Y':
                    charDecoded = '3';
                    break;
                case 'Z':
                    charDecoded = '4';
                    break;
                default:
                    break;
            }
            return charDecoded;
        }

        /// <summary>
        /// Seed for activation codes with a renewal count of 0 or 1. Changing any value changes
        /// every code recomputed afterwards, so stored codes would stop matching in ShouldActivate;
        /// build types not listed share the OEM value.
        /// </summary>
        private int getInitActivationValue(QUALARABuildType buildType)
        {
            int retVal = 0;

            switch (buildType)
            {
                case QUALARABuildType.QUALARA_BUILDTYPE_OEM:
                case QUALARABuildType.QUALARA_BUILDTYPE_ASS:
                    retVal = 1956;
                    break;
                case QUALARABuildType.QUALARA_BUILDTYPE_AGA:
                    retVal = 2014;
                    break;
                default:
                    retVal = 1956;
                    break;
            }

            return retVal;
        }

        /// <summary>
        /// Seed for renewal counts above 1; the same rule applies as for the activation seed.
        /// </summary>
        private int getInitRenewalValue(QUALARABuildType buildType)
        {
            int retVal = 0;

            switch (buildType)
            {
                case QUALARABuildType.QUALARA_BUILDTYPE_OEM:
                case QUALARABuildType.QUALARA_BUILDTYPE_ASS:
                    retVal = 1962;
                    break;
                case QUALARABuildType.QUALARA_BUILDTYPE_AGA:
                    retVal = 2015;
                    break;
                default:
                    retVal = 1962;
                    break;
            }

            return retVal;
        }

        /// <summary>
        /// Stores the caller's object itself and writes the request action onto it. It must run
        /// before sendSubscriptionServiceRequest, which serializes _activationInfo.
        /// </summary>
        private void setActivationInfo(ActivationInformation activationInfo, string requestAction)
        {
            this._activationInfo = activationInfo;
            this._activationInfo.SetRequestAction(requestAction);
        }

        /// <summary>
        /// With no record, nothing is saved and the result is still SUCCESS.
        /// </summary>
        private async Task<int> saveInfo()
        {
            var error = (int)SubscriptionServiceOperationResult.SUCCESS;

            if (this.SubscriptionInfo != null)
            {
                error = await this.SubscriptionInfo.Save();
            }

            return error;
        }

        /// <summary>
        /// Deletes the storage of the current SubscriptionInfo. Unlike saveInfo, it throws
        /// InvalidOperationException when there is no record, and callers such as Reset and
        /// ShouldActivate do not catch it.
        /// </summary>
        private async Task<int> removeInfo()
        {
            var error = (int)SubscriptionServiceOperationResult.SUCCESS;
            SubscriptionInfo si = null;

            si = this.SubscriptionInfo;

            if (si != null)
            {
                error = await si.Remove();
            }
            else
            {
                throw new InvalidOperationException("SubscriptionInfo is null");
            }

            return error;
        }

        #endregion
    }
}
