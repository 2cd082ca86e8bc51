// Stand-in for the AutoMAG warehouse server, which drives the rack's machines and is not rebuilt:
// a small host that serves IAutoMAG over JSON-RPC 2.0 on 127.0.0.1, answering with the library's
// own Rack and RackState.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.ServiceModel;
using System.Xml.Serialization;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Logging;
using Newtonsoft.Json.Linq;
using Think.Json;
using Think.Renmedor.AutoMAG.API.Types.Structure;

namespace Think.Renmedor.AutoMAG.API.StandIn
{
	public static class Program
	{
		public static void Main(string[] args)
		{
			Build(args).Run();
		}

		/// <summary>
		/// Builds the host from: --port PORT [--cert FILE] RACK.xml [RACK.xml ...].
		/// </summary>
		public static WebApplication Build(string[] args)
		{
			int port = 8040;
			string certFile = null;
			var racks = new List<Rack>();
			for (int i = 0; i < args.Length; i++)
			{
				if (args[i] == "--port")
				{
					port = int.Parse(args[++i]);
				}
				else if (args[i] == "--cert")
				{
					certFile = args[++i];
				}
				else
				{
					using (var reader = File.OpenText(args[i]))
					{
						racks.Add((Rack)new XmlSerializer(typeof(Rack)).Deserialize(reader));
					}
				}
			}

			X509Certificate2 certificate = certFile == null ? null : CreateCertificate(certFile);
			var standIn = new AutoMagStandIn(racks);

			WebApplicationBuilder builder = WebApplication.CreateSlimBuilder();
			builder.Logging.ClearProviders();
			builder.WebHost.ConfigureKestrel(o => o.Listen(IPAddress.Loopback, port, l =>
			{
				if (certificate != null)
				{
					l.UseHttps(certificate);
				}
			}));

			WebApplication app = builder.Build();
			app.MapPost("/" + typeof(IAutoMAG).GetCustomAttribute<ServiceContractAttribute>().Name, async (HttpContext context) =>
			{
				string request = await new StreamReader(context.Request.Body).ReadToEndAsync();
				context.Response.ContentType = "application/json";
				await context.Response.WriteAsync(Answer(standIn, request));
			});
			Console.WriteLine("AutoMAG stand-in on {0}://127.0.0.1:{1}/, racks: {2}", certificate == null ? "http" : "https", port, string.Join(", ", racks.Select(r => r.Id)));
			return app;
		}

		/// <summary>
		/// A self-signed certificate for localhost; its DER bytes go to file for the client's master.
		/// </summary>
		private static X509Certificate2 CreateCertificate(string file)
		{
			using (RSA key = RSA.Create(2048))
			{
				var request = new CertificateRequest("CN=localhost", key, HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1);
				var names = new SubjectAlternativeNameBuilder();
				names.AddDnsName("localhost");
				names.AddIpAddress(IPAddress.Loopback);
				request.CertificateExtensions.Add(names.Build());
				X509Certificate2 certificate = request.CreateSelfSigned(DateTimeOffset.UtcNow.AddDays(-1), DateTimeOffset.UtcNow.AddYears(1));
				File.WriteAllBytes(file, certificate.Export(X509ContentType.Cert));
				return X509CertificateLoader.LoadPkcs12(certificate.Export(X509ContentType.Pkcs12), null);
			}
		}

		/// <summary>
		/// Calls the IAutoMAG method whose OperationContract name (else method name) is the request's
		/// method, binding params by parameter name; one call at a time.
		/// </summary>
		private static string Answer(AutoMagStandIn standIn, string body)
		{
			JObject request = JObject.Parse(body);
			string name = (string)request["method"];
			MethodInfo method = typeof(IAutoMAG).GetMethods().FirstOrDefault(m =>
				m.GetCustomAttribute<OperationContractAttribute>() is OperationContractAttribute oc && (oc.Name ?? m.Name) == name);
			if (method == null)
			{
				return Error(request["id"], -32601, "Method not found: " + name);
			}

			JObject parameters = request["params"] as JObject ?? new JObject();
			object[] args = method.GetParameters().Select(p =>
				parameters.TryGetValue(p.Name, out JToken value) ? SimpleJson.DeserializeObject(value.ToString(Newtonsoft.Json.Formatting.None), p.ParameterType)
				: p.HasDefaultValue ? p.DefaultValue
				: p.ParameterType.IsValueType ? Activator.CreateInstance(p.ParameterType) : null).ToArray();
			try
			{
				object result;
				lock (standIn)
				{
					result = method.Invoke(standIn, args);
				}
				return SimpleJson.SerializeObject(new { jsonrpc = "2.0", id = request["id"], result });
			}
			catch (TargetInvocationException e)
			{
				return Error(request["id"], -32000, e.InnerException.Message);
			}
		}

		private static string Error(JToken id, int code, string message)
		{
			return SimpleJson.SerializeObject(new { jsonrpc = "2.0", id, error = new { code, message } });
		}
	}
}
