/*
 * Collects a config filter and optional connection details, then builds a RemoteConfigReader over
 * a new ConfigServiceClient.
 */
using System;
using System.Net;
using com.fennozo.ConfigBusinessEntities;
using QUALARA.Fennozo.ConfigService.Api;
using QUALARA.Fennozo.ConfigService.Api.Http;

namespace QUALARA.Mobile.App.Models.Configurations
{
    public class RemoteConfigReaderBuilder : ConfigReaderBuilder<RemoteConfigReader, RemoteConfigReaderBuilder>
    {
        private QUALARAConfigFilter _remoteConfigFilter;
        private string _baseAddress;
        private string _apiVersion;
        private IUserAuthentication _userAuthentication;
        private IWebProxy _webProxy;

        /// <summary>
        /// Required: Build throws InvalidOperationException while this is still null.
        /// </summary>
        public RemoteConfigReaderBuilder SetRemoteConfig(QUALARAConfigFilter remoteConfigFilter)
        {
            this._remoteConfigFilter = remoteConfigFilter;
            return this;
        }

        /// <summary>
        /// Optional. A null address or API version falls back to a default in Build, while
        /// authentication and proxy are passed on as given, even when null.
        /// </summary>
        public RemoteConfigReaderBuilder SetRemoteConnection(string baseAddress, string apiVersion, IUserAuthentication userAuthentication, IWebProxy webProxy)
        {
            this._baseAddress = baseAddress;
            this._apiVersion = apiVersion;
            this._userAuthentication = userAuthentication;
            this._webProxy = webProxy;
            return this;
        }

        /// <summary>
        /// Each call makes a new client and a new reader, so the cached remote answer is not shared
        /// between builds. The API version defaults to "v1".
        /// </summary>
        public override RemoteConfigReader Build()
        {
            if (_remoteConfigFilter == null)
                throw new InvalidOperationException("Remote config filter is not set");

            // Without a connection of its own, the config service address of the settings is used.
            var client = new ConfigServiceClient(_baseAddress ?? SystemSettings.Instance.ConfigBaseAddress, _apiVersion ?? "v1", _userAuthentication, _webProxy);
            return new RemoteConfigReader(client, _remoteConfigFilter);
        }
    }
}
