/*
 * Collects a server and an optional proxy, then Build passes both to an
 * ExtranetServiceClientHttpBuilder and wraps the resulting HTTP client in an
 * ExtranetServiceClient. Setters may be called in any order, and each SetServer call replaces the
 * server set before it.
 */
using System;
using System.Net;
using QUALARA.Fennozo.ExtranetService.Api.Http;

namespace QUALARA.Fennozo.ExtranetService.Api
{
    public class ExtranetServiceClientBuilder
    {
		internal IRemoteServer _extranetServer;
		IWebProxy _proxy;

		public ExtranetServiceClientBuilder SetSystemProxy(IWebProxy proxy)
		{
			_proxy = proxy;
			return this;
		}

		public ExtranetServiceClientBuilder SetServer(string address, string userName, string password)
		{
			// A null, empty or whitespace user name or password creates the server without form
			// authentication, and no error is raised.
			if (string.IsNullOrWhiteSpace(userName) || string.IsNullOrWhiteSpace(password))
			{
				_extranetServer = new RemoteServer(address);
			}
			else
			{
				_extranetServer = new RemoteServer(address, new FormAuthentication(userName, password));
			}

			return this;
		}

		public ExtranetServiceClientBuilder SetServer(string address, uint? port, string userName, string password)
		{
			if (string.IsNullOrWhiteSpace(userName) || string.IsNullOrWhiteSpace(password))
			{
				_extranetServer = new RemoteServer(address, port);
			}
			else
			{
				_extranetServer = new RemoteServer(address, port, new FormAuthentication(userName, password));
			}
			
			return this;
		}

		public ExtranetServiceClientBuilder SetServer(string address, uint? port)
		{
			// This overload never attaches authentication.
			_extranetServer = new RemoteServer(address, port);
			return this;
		}

		public ExtranetServiceClient Build()
		{
			// SetServer must run before Build; the proxy may stay null when SetSystemProxy was
			// never called.
			if (_extranetServer == null)
			{
				throw new InvalidOperationException("extranetServer is not set.");
			} 
			return new ExtranetServiceClient(
				new ExtranetServiceClientHttpBuilder()
				.SetBaseServer(_extranetServer)
				.SetSystemProxy(_proxy)
				.Build());
		}
	}
}
