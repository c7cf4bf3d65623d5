/*
 * Wraps one ExtranetServiceApi built from the given HTTP client and exposes it under two
 * interfaces; disposing the client disposes that api once.
 */
using System.Xml.Serialization;
using System.Security.Authentication;
using QUALARA.Fennozo.ExtranetService.Api.Api;
using QUALARA.Fennozo.ExtranetService.Api.Http;
using System;

namespace QUALARA.Fennozo.ExtranetService.Api
{
	public class ExtranetServiceClient : IDisposable
	{
		ExtranetServiceApi _api;

		/// <summary>
		/// Both properties return the same _api object, so the two service views share its state
		/// and its HTTP client.
		/// </summary>
		public IOnlineEditionServiceApi OnlineEdition { get => _api; }

		public IAppStoreServiceApi AppStore { get => _api; }

		#region IDisposable Support

		public ExtranetServiceClient(IHttpClient httpClient)
		{
			_api = new ExtranetServiceApi(httpClient);
		}

		private bool disposedValue = false;

		protected virtual void Dispose(bool disposing)
		{
			// The flag makes every Dispose call after the first do nothing.
			if (!disposedValue)
			{
				if (disposing)
				{
					_api?.Dispose();
				}

				disposedValue = true;
			}
		}

		public void Dispose()
		{
			Dispose(true);
		}

		#endregion
	}
}
