/*
 * Creates an IAutoMAG JSON-RPC client proxy for host and port, passing secure and master through.
 */
namespace Think.Renmedor.AutoMAG.API
{
	public static class AutoMagClientFactory
	{
		public static IAutoMAG Create(string host, ushort port, bool secure = false, byte[] master = null)
		{
			return RPC.Client.JsonRpcClientProxy.Create<IAutoMAG>(host, port, secure, master);
		}
	}
}
