/*
 * Checks RackState on Layouts racks: creating it from content, which places a rail can store to or
 * take from, space and container queries, applying moves, BinState placement, errors for missing
 * parts and the JSON form. Each test builds its own Chain rack and state. Where a test switches
 * Enabled flags off, the later asserts in that test see the change, so their order matters.
 */
using Think.Renmedor.AutoMAG.API.Enums;
using Think.Renmedor.AutoMAG.API.Types;
using Think.Renmedor.AutoMAG.API.Types.Structure;
using static Think.Renmedor.AutoMAG.API.Tests.Layouts;

namespace Think.Renmedor.AutoMAG.API.Tests
{
	/// <summary>
	/// On Chain(2) B0 is reached from R1 at its high end (position 3), B1 at its low end
	/// (position 1).
	/// </summary>
	public class StateTests
	{
		[Fact]
		public void CreateEmptyAndTryCreateFromRackContent()
		{
			Rack rack = Chain(2);
			RackState empty = RackState.CreateEmpty(rack);

			Assert.Equal("R", empty.Id);
			Assert.Equal(new[] { "B0", "B1" }, empty.Blocks.Select(b => b.Id));
			Assert.All(empty.Blocks.SelectMany(b => b.Levels).SelectMany(l => l.Bins), b => Assert.Equal((3, 0), (b.Depth, b.Containers.Count)));
			Assert.Equal(new[] { 1, 2, 3, 4 }, empty["B1"][3].Bins.Select(b => b.Span));

			// X lands in B1, level 3, span 4, position 2, with the code cX that Content builds
			// from its id.
			Assert.True(RackState.TryCreateFromRackContent(rack, new[] { Content("X", "B1", 3, 4, 2) }, out RackState state));
			Assert.Equal("cX", state["B1"][3][4][2].Code);
			// A second container for the same place makes the Try method throw instead of
			// returning false.
			var ex = Assert.Throws<AutoMAGException>(() => RackState.TryCreateFromRackContent(rack, new[] { Content("X", "B0", 1, 1, 1), Content("Y", "B0", 1, 1, 1) }, out state));
			Assert.Equal("There is something in stock at this position.", ex.Message);
		}

		[Fact]
		public void CanStoreNeedsFreeRailEndEnabledPartsAndTheRail()
		{
			Rack rack = Chain(2);
			// B0 span 1 has X and Y at 1 and 2, so position 3 by R1 is free; F in B0 span 2 and Z
			// in B1 span 1 sit right at the rail; B1 span 2 has W at 3, with position 1 free.
			RackState state = State(rack, Content("X", "B0", 1, 1, 1), Content("Y", "B0", 1, 1, 2), Content("F", "B0", 1, 2, 3), Content("Z", "B1", 1, 1, 1), Content("W", "B1", 1, 2, 3));

			Assert.True(state.CanStore(rack, 1, 1, "B0"));
			Assert.True(state.CanStore(rack, 1, 1, "B0", "R1"));
			// A rail the rack lacks gives false, as do the unknown lift, level and block below,
			// rather than an exception.
			Assert.False(state.CanStore(rack, 1, 1, "B0", "R9"));
			Assert.False(state.CanStore(rack, 1, 2, "B0"));
			Assert.False(state.CanStore(rack, 1, 1, "B1"));
			Assert.True(state.CanStore(rack, 1, 2, "B1"));
			Assert.True(state.CanStoreLift(rack, 1, 3, "B0", "IN1"));
			Assert.False(state.CanStoreLift(rack, 1, 3, "B0", "IN9"));
			Assert.False(state.CanStore(rack, 9, 1, "B0"));
			Assert.False(state.CanStore(rack, 1, 1, "B9"));

			// These stay switched off for the rest of the test: bin B0 level 2 span 3, level 3 of
			// B1, and rail R1.
			rack["B0"][2][3].Enabled = false;
			rack["B1"][3].Enabled = false;
			rack.GetRail("R1").Enabled = false;
			Assert.False(state.CanStore(rack, 2, 3, "B0"));
			Assert.False(state.CanStore(rack, 3, 1, "B1"));
			// With no rail named, the disabled R1 does not block the store; naming it does.
			Assert.True(state.CanStore(rack, 2, 1, "B0"));
			Assert.False(state.CanStore(rack, 2, 1, "B0", "R1"));
			rack["B0"].Enabled = false;
			Assert.False(state.CanStore(rack, 2, 1, "B0"));
		}

		[Fact]
		public void CanGetChecksTheRailEndPositionAndEnabledParts()
		{
			Rack rack = Chain(2);
			// Seen from R1, Y at 2 stands in front of X in B0, and Z at 2 stands in front of V at
			// 3 in B1.
			RackState state = State(rack, Content("X", "B0", 1, 1, 1), Content("Y", "B0", 1, 1, 2), Content("Z", "B1", 1, 1, 2), Content("V", "B1", 1, 1, 3));

			Assert.True(state.CanGet(rack, 1, 1, "B0"));
			Assert.True(state.CanGet(rack, 1, 1, "B0", 2, "R1"));
			Assert.False(state.CanGet(rack, 1, 1, "B0", 1));
			Assert.True(state.CanGet(rack, 1, 1, "B1", 2));
			Assert.False(state.CanGet(rack, 1, 1, "B1", 3));
			Assert.False(state.CanGet(rack, 1, 1, "B0", null, "R9"));
			Assert.False(state.CanGet(rack, 1, 2, "B0"));
			Assert.True(state.CanGetLift(rack, 1, 1, "B0", 2, "OUT1"));

			rack["B1"][1][1].Enabled = false;
			Assert.False(state.CanGet(rack, 1, 1, "B1"));
			rack["B0"][1].Enabled = false;
			Assert.False(state.CanGet(rack, 1, 1, "B0"));
		}

		[Fact]
		public void IsEmptySpaceLeftAndContainerIds()
		{
			Rack rack = Chain(2);
			RackState state = State(rack, Content("X", "B0", 1, 1, 1), Content("Y", "B0", 1, 1, 2), Content("Z", "B1", 1, 1, 3));

			Assert.True(state.IsEmpty(rack, 1, 2, "B0"));
			Assert.False(state.IsEmpty(rack, 1, 1, "B0"));
			Assert.False(state.IsEmpty(rack, 1, 1, "B9"));
			Assert.True(state.IsEmpty(rack, 1, 1, "B0", 3));
			Assert.False(state.IsEmpty(rack, 1, 1, "B0", 2));

			Assert.Equal(1, state.GetSpaceLeft(rack, 1, 1, "B0"));
			// From R1, B1 is entered at position 1, so the two places in front of Z are free.
			Assert.Equal(2, state.GetSpaceLeft(rack, 1, 1, "B1", "R1"));
			Assert.Equal(3, state.GetSpaceLeft(rack, 1, 2, "B1"));
			Assert.Equal(0, state.GetSpaceLeft(rack, 1, 9, "B1"));

			Assert.Equal("X", state.GetContainerId(rack, 1, 1, "B0", 1));
			Assert.Null(state.GetContainerId(rack, 1, 1, "B0", 3));
			// Through R1 the container nearest B0's high end comes first: Y at 2, not X.
			Assert.Equal("Y", state.GetContainerId(rack, 1, 1, "B0", "R1"));
			// IN1 is a lift on R1, so it sees B1 from position 1, and the gap before Z does not
			// hide Z.
			Assert.Equal("Z", state.GetContainerIdLift(rack, 1, 1, "B1", "IN1"));
			Assert.Null(state.GetContainerId(rack, 1, 1, "B0", "R9"));
		}

		[Fact]
		public void IsInStockAndIsAvaliableByRail()
		{
			Rack rack = Chain(3);
			// R1 joins B0 and B1, and R2 joins B1 and B2; Y appears twice in B0, and V appears in
			// both B0 and B2.
			RackState state = State(rack,
				Content("X", "B0", 1, 1, 1), Content("Y", "B0", 1, 1, 2),
				Content("W", "B1", 1, 1, 2),
				Content("V", "B0", 1, 2, 1), Content("Y", "B0", 1, 2, 2), Content("V", "B2", 1, 1, 1));

			Assert.True(state.IsInStock(rack, "X"));
			Assert.False(state.IsInStock(rack, "Q"));
			// With no rail named, X is still unavailable: Y stands between it and R1, the only
			// rail at B0.
			Assert.False(state.IsAvaliable(rack, "X"));
			Assert.True(state.IsAvaliable(rack, "Y", "R1"));
			Assert.False(state.IsAvaliable(rack, "Y", "R2"));
			// W sits alone between R1 (low end) and R2 (high end): either rail gets it.
			Assert.True(state.IsAvaliable(rack, "W", "R1"));
			Assert.True(state.IsAvaliable(rack, "W", "R2"));
			Assert.False(state.IsAvaliable(rack, "W", "R9"));
			// The first V is buried in B0; the one in B2 is at R2's end.
			Assert.True(state.IsAvaliable(rack, "V", "R2"));
			Assert.False(state.IsAvaliable(rack, "V", "R1"));
		}

		[Fact]
		public void IsMixedAndGetContentAvailability()
		{
			Rack rack = Chain(2);
			RackState state = State(rack, Content("X", "B0", 1, 1, 1), Content("Y", "B0", 1, 1, 2), Content("Z", "B1", 2, 1, 2), Content("Z", "B1", 2, 1, 3));

			Assert.True(state.IsMixed(rack, 1, 1, "B0"));
			Assert.True(state.IsMixed(rack, "B0"));
			// R1 serves B0, whose mixed bin makes the rail mixed.
			Assert.True(state.IsMixedRail(rack, "R1"));
			// Two containers with the same id do not make a bin or block mixed.
			Assert.False(state.IsMixed(rack, 2, 1, "B1"));
			Assert.False(state.IsMixed(rack, "B1"));

			RackContent[] content = state.GetContent(rack);
			Assert.Equal(4, content.Length);
			// Only the front container of each bin, seen from R1, is available: Y at B0's position
			// 2 and the Z at B1's position 2, not the Z behind it at 3.
			Assert.Equal(new[] { "Y", "Z" }, content.Where(c => c.Available).Select(c => c.Id));
			Assert.Equal((2, 1, "B1", 2), content.Where(c => c.Available).Select(c => (c.Level, c.Span, c.BlockId, c.Position)).Last());
			Assert.Empty(state.GetAvaliableContent(rack, "R9"));
		}

		[Fact]
		public void ApplyStateLoadsUnloadsAndReorganizesByRailAndLift()
		{
			Rack rack = Chain(2);
			RackState state = RackState.CreateEmpty(rack);

			// IN1 is R1's In lift, so both loads enter B0 from its high end, and C1, loaded first,
			// ends at a lower position than C2.
			Assert.True(state.ApplyState(rack, new AlgorithmMove { TaskType = TransportTaskType.Load, LiftId = "IN1", DestinationBlock = "B0", DestinationLevel = 1, DestinationSpan = 1, ContainerId = "C1", ContainerCode = "K1" }));
			Assert.True(state.ApplyState(rack, new AlgorithmMove { TaskType = TransportTaskType.Load, RailId = "R1", DestinationBlock = "B0", DestinationLevel = 1, DestinationSpan = 1, ContainerId = "C2" }));
			Assert.Equal(new[] { "C1", "C2" }, state["B0"][1][1].Containers.OrderBy(c => c.Position).Select(c => c.Id));

			// Through R1, C2, the container nearest B0's high end, moves to B1 level 2 span 4 and
			// goes to position 3, the far end from R1.
			Assert.True(state.ApplyState(rack, new AlgorithmMove { TaskType = TransportTaskType.Reorganize, RailId = "R1", SourceBlock = "B0", SourceLevel = 1, SourceSpan = 1, DestinationBlock = "B1", DestinationLevel = 2, DestinationSpan = 4 }));
			Assert.Equal("C1", state.GetContainerId(rack, 1, 1, "B0", "R1"));
			Assert.Equal("C2", state.GetContainerId(rack, 2, 4, "B1", 3));

			// OUT1 also sits on R1, so the remaining C1 follows and stops at position 2 in front
			// of C2, keeping its code K1.
			Assert.True(state.ApplyState(rack, new AlgorithmMove { TaskType = TransportTaskType.Reorganize, LiftId = "OUT1", SourceBlock = "B0", SourceLevel = 1, SourceSpan = 1, DestinationBlock = "B1", DestinationLevel = 2, DestinationSpan = 4 }));
			Container moved = state["B1"][2][4][2];
			Assert.Equal(("C1", "K1"), (moved.Id, moved.Code));

			// The lift takes C1, the container nearest R1, which leaves C2 as the one R1 reaches.
			Assert.True(state.ApplyState(rack, new AlgorithmMove { TaskType = TransportTaskType.Unload, LiftId = "OUT1", SourceBlock = "B1", SourceLevel = 2, SourceSpan = 4 }));
			Assert.Equal("C2", state.GetContainerId(rack, 2, 4, "B1", "R1"));
			Assert.True(state.ApplyState(rack, new AlgorithmMove { TaskType = TransportTaskType.Unload, RailId = "R1", SourceBlock = "B1", SourceLevel = 2, SourceSpan = 4 }));
			Assert.Empty(state.GetContent(rack));

			// Nothing to take, or a rail that serves neither end: false, and a list stops there.
			Assert.False(state.ApplyState(rack, new AlgorithmMove { TaskType = TransportTaskType.Unload, RailId = "R1", SourceBlock = "B1", SourceLevel = 2, SourceSpan = 4 }));
			Assert.False(state.ApplyState(rack, new[]
			{
				new AlgorithmMove { TaskType = TransportTaskType.Load, RailId = "R9", DestinationBlock = "B0", DestinationLevel = 1, DestinationSpan = 1, ContainerId = "C3" },
				new AlgorithmMove { TaskType = TransportTaskType.Load, RailId = "R1", DestinationBlock = "B0", DestinationLevel = 1, DestinationSpan = 1, ContainerId = "C4" }
			}));
			// C4 was never stored, because the list stopped at the R9 move.
			Assert.Empty(state.GetContent(rack));

			// Two containers without an Id stored by one rail take two places, and neither is the
			// last one that the rail reaches.
			var blank = new AlgorithmMove { TaskType = TransportTaskType.Load, RailId = "R1", DestinationBlock = "B0", DestinationLevel = 1, DestinationSpan = 2 };
			Assert.True(state.ApplyState(rack, new[] { blank, blank }));
			// Both blanks are kept, at positions 1 and 2, while position 3 by R1 stays free.
			Assert.Equal(new[] { 1, 2 }, state["B0"][1][2].Containers.Select(c => c.Position));
			Assert.Null(state.GetContainer(rack, 1, 2, "B0", "R1"));
		}

		[Fact]
		public void BinStateRejectsFullOverflowAndOccupiedPlaces()
		{
			var bin = new BinState { Depth = 3 };
			bin.AddFirst(new Container { Id = "A" });
			bin.AddFirst(new Container { Id = "B" });
			bin.AddFirst(new Container { Id = "C" });
			// Each AddFirst goes in front of the earlier ones: A at 3, B at 2, C at 1.
			Assert.Equal(new[] { "C", "B", "A" }, bin.Containers.OrderBy(c => c.Position).Select(c => c.Id));
			Assert.Equal("Bin is full.", Assert.Throws<AutoMAGException>(() => bin.AddLast(new Container { Id = "D" })).Message);

			Assert.True(bin.RemoveLast());
			// RemoveLast freed position 3, but C holds position 1, so there is no room in front:
			// overflow, not full.
			Assert.Equal("Bin overflow.", Assert.Throws<AutoMAGException>(() => bin.AddFirst(new Container { Id = "D" })).Message);
			Assert.Equal("There is something in stock at this position.", Assert.Throws<AutoMAGException>(() => bin.Add(new Container { Id = "D" }, 2)).Message);
			Assert.True(bin.Remove(1));
			Assert.False(bin.Remove(1));
			// Only B at 2 is left, so E goes right after it at 3.
			bin.AddLast(new Container { Id = "E" });
			Assert.Equal((3, "E"), (bin.LastContainer().Position, bin.LastContainer().Id));
			Assert.Equal("Bin overflow.", Assert.Throws<AutoMAGException>(() => bin.AddLast(new Container { Id = "F" })).Message);

			// A container without an Id is not the first, yet it holds its place.
			var blank = new BinState { Depth = 3 };
			blank.AddFirst(new Container());
			Assert.False(blank.RemoveFirst());
			blank.AddFirst(new Container { Id = "G" });
			// The blank holds position 3, so G goes in front of it at 2.
			Assert.Equal("G", blank[2].Id);
		}

		[Fact]
		public void MissingBlockLevelAndBinAreNamed()
		{
			RackState state = RackState.CreateEmpty(Chain(2));

			// Each message names the block, level or span; the level and bin texts end without a
			// full stop.
			Assert.Equal("Block B9 does not exist.", Assert.Throws<AutoMAGException>(() => state["B9"]).Message);
			Assert.Equal("Level 9 does not exist in block B1", Assert.Throws<AutoMAGException>(() => state["B1"][9]).Message);
			Assert.Equal("Bin 9 does not exist on level 2 of block B1", Assert.Throws<AutoMAGException>(() => state["B1"][2][9]).Message);
			// Passing false to the bin indexer gives null for a missing span instead of throwing.
			Assert.Null(state["B1"][2][9, false]);
		}

		[Fact]
		public void JsonRoundTripKeepsTheStateUnderShortNames()
		{
			Rack rack = Chain(2);
			RackState state = State(rack, new RackContent { Id = "X", BlockId = "B1", Level = 2, Span = 3, Position = 1, Code = "k", Description = "d", Data = "v" });

			string json = state.ToJson();
			// The short names change with depth: at the top i is the id and b the blocks, inside a
			// block l holds its levels, inside a level l is its number and b its bins; s is the
			// span and d the depth, and an empty bin still writes c as [].
			Assert.StartsWith("{\"i\":\"R\",\"b\":[{\"i\":\"B0\",\"l\":[{\"l\":1,\"b\":[{\"s\":1,\"d\":3,\"c\":[]}", json);
			// Inside a container, p is the position, b the code, d the description and v the data.
			Assert.Contains("\"c\":[{\"i\":\"X\",\"p\":1,\"b\":\"k\",\"d\":\"d\",\"v\":\"v\"}]", json);

			RackState back = RackState.FromJson(json);
			// Writing the read-back state again gives the same text, so nothing is lost or
			// reordered in the round trip.
			Assert.Equal(json, back.ToJson());
			Assert.Equal("v", back["B1"][2][3][1].Data);
		}
	}
}
