// Example: prints every rack's places, free and occupied counts and content from an AutoMAG server.
// Usage: dotnet run --project example -- HOST PORT
using System;
using Think.Renmedor.AutoMAG.API;
using Think.Renmedor.AutoMAG.API.Types;

using (IAutoMAG client = AutoMagClientFactory.Create(args[0], ushort.Parse(args[1])))
{
	foreach (string rackId in client.RackGetAvailable())
	{
		Console.WriteLine("Rack {0}: {1} places, {2} free, {3} occupied", rackId, client.RackCountPlaces(rackId), client.StateCountFreePlaces(rackId, null), client.StateCountOccupiedPlaces(rackId, null));
		foreach (RackContent c in client.StateGetContent(rackId, null))
		{
			Console.WriteLine("  {0} at block {1}, level {2}, span {3}, position {4}{5}", c.Id, c.BlockId, c.Level, c.Span, c.Position, c.Available ? ", available" : "");
		}
	}
}
