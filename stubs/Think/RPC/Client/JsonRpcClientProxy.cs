// Replacement for the maker's Think.RPC.Client, which cannot be had: a JSON-RPC 2.0 client for a
// [ServiceContract] interface, each call posted through Think.Net.HttpConnection.
using System;
using System.Linq;
using System.Reflection;
using System.ServiceModel;
using System.Threading;
using Newtonsoft.Json.Linq;
using Think.Json;
using Think.Net;

namespace Think.RPC.Client
{
	public class JsonRpcClientProxy : DispatchProxy
	{
		private HttpConnection connection;
		private string path;
		private long lastId;

		public static T Create<T>(string host, ushort port, bool secure, byte[] master)
		{
			T proxy = DispatchProxy.Create<T, JsonRpcClientProxy>();
			var self = (JsonRpcClientProxy)(object)proxy;
			self.connection = new HttpConnection(host, port, secure, master);
			self.path = "/" + (typeof(T).GetCustomAttribute<ServiceContractAttribute>()?.Name ?? typeof(T).Name);
			return proxy;
		}

		protected override object Invoke(MethodInfo targetMethod, object[] args)
		{
			if (targetMethod.Name == nameof(IDisposable.Dispose) && targetMethod.GetParameters().Length == 0)
			{
				this.connection.Dispose();
				return null;
			}

			ParameterInfo[] parameters = targetMethod.GetParameters();
			string request = SimpleJson.SerializeObject(new
			{
				jsonrpc = "2.0",
				id = Interlocked.Increment(ref this.lastId),
				method = targetMethod.GetCustomAttribute<OperationContractAttribute>()?.Name ?? targetMethod.Name,
				@params = Enumerable.Range(0, parameters.Length).ToDictionary(i => parameters[i].Name, i => args[i])
			});

			JObject answer = JObject.Parse(this.connection.Post(this.path, request));
			if (answer["error"] is JObject error)
			{
				throw new InvalidOperationException((string)error["message"]);
			}
			if (targetMethod.ReturnType == typeof(void))
			{
				return null;
			}
			return SimpleJson.DeserializeObject(answer["result"]?.ToString(Newtonsoft.Json.Formatting.None) ?? "null", targetMethod.ReturnType);
		}
	}
}
