// Replacement for the maker's Think.Net, which cannot be had: the HTTP(S) connection that the
// JSON-RPC client proxy posts through, with its server certificate check.
using System;
using System.Linq;
using System.Net.Http;
using System.Net.Security;
using System.Text;

namespace Think.Net
{
	public sealed class HttpConnection : IDisposable
	{
		private readonly HttpClient client;

		/// <summary>
		/// With master (the DER bytes of a certificate), a server certificate equal to it is
		/// trusted even when self-signed; without it, the platform's validation decides.
		/// </summary>
		public HttpConnection(string host, ushort port, bool secure, byte[] master)
		{
			var handler = new SocketsHttpHandler();
			if (master != null)
			{
				handler.SslOptions.RemoteCertificateValidationCallback = (sender, certificate, chain, errors) =>
					errors == SslPolicyErrors.None || (certificate != null && certificate.GetRawCertData().SequenceEqual(master));
			}
			this.client = new HttpClient(handler)
			{
				BaseAddress = new UriBuilder(secure ? "https" : "http", host, port).Uri
			};
		}

		/// <summary>
		/// Posts a JSON body to the path and returns the answer's body.
		/// </summary>
		public string Post(string path, string json)
		{
			using (var request = new HttpRequestMessage(HttpMethod.Post, path) { Content = new StringContent(json, Encoding.UTF8, "application/json") })
			using (HttpResponseMessage response = this.client.Send(request))
			using (var reader = new System.IO.StreamReader(response.Content.ReadAsStream()))
			{
				return reader.ReadToEnd();
			}
		}

		public void Dispose()
		{
			this.client.Dispose();
		}
	}
}
