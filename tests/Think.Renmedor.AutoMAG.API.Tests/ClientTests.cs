/*
 * Starts the server from Program.Build on a free loopback port, once over plain HTTP and once over
 * HTTPS, and drives it through the client from AutoMagClientFactory. The calls share the server's
 * rack state, so content is imported before it is read back, and the emulator is enabled before a
 * load task is expected to be Done.
 */
using System.Net;
using System.Net.Sockets;
using Microsoft.AspNetCore.Builder;
using Think.Renmedor.AutoMAG.API.StandIn;
using Think.Renmedor.AutoMAG.API.Types;

namespace Think.Renmedor.AutoMAG.API.Tests
{
	public class ClientTests
	{
		[Theory]
		[InlineData(false)]
		[InlineData(true)]
		public async Task ClientCallsTheStandInServer(bool secure)
		{
			string certFile = Path.GetTempFileName();
			// Port 0 lets the system pick a free port, which is released again so the server can
			// bind it.
			var listener = new TcpListener(IPAddress.Loopback, 0);
			listener.Start();
			int port = ((IPEndPoint)listener.LocalEndpoint).Port;
			listener.Stop();

			string[] args = secure ? new[] { "--port", port.ToString(), "--cert", certFile, "rack.xml" } : new[] { "--port", port.ToString(), "rack.xml" };
			await using (WebApplication server = Program.Build(args))
			{
				await server.StartAsync();
				// The file is read only after Build, which writes the certificate there when
				// --cert is given.
				using (IAutoMAG client = AutoMagClientFactory.Create("127.0.0.1", (ushort)port, secure, secure ? File.ReadAllBytes(certFile) : null))
				{
					Assert.Equal(new[] { "RACK1" }, client.RackGetAvailable());
					Assert.True(client.StateImportContent("RACK1", new[] { Layouts.Content("C1", "B", 2, 3, 1), Layouts.Content("C2", "B", 2, 3, 2) }));

					RackContent[] content = client.StateGetContent("RACK1", null);
					Assert.Equal(new[] { ("C1", "cC1", true), ("C2", "cC2", false) }, content.Select(c => (c.Id, c.Code, c.Available)));
					Assert.True(client.StateCanGet("RACK1", "R1", 2, 3, "B", 1, null));
					Assert.False(client.StateCanGet("RACK1", "R1", 2, 3, "B", 2, null));

					client.EmulatorEnable(true);
					Guid task = client.TaskLoadContainer("RACK1", "IN1", "C3", 1, 4, "A");
					Assert.Equal(TransportTaskState.Done, client.TaskGetState(task));
					Assert.Contains(client.StateGetContent("RACK1", null), c => (c.Id, c.BlockId, c.Level, c.Span) == ("C3", "A", 1, 4));

					// The server sends the failure's message back as a JSON-RPC error, and the
					// proxy rethrows that message.
					var ex = Assert.ThrowsAny<Exception>(() => client.StateGetContent("NO-SUCH-RACK", null));
					Assert.Contains("NO-SUCH-RACK", ex.Message);
				}
				await server.StopAsync();
			}
			File.Delete(certFile);
		}
	}
}
