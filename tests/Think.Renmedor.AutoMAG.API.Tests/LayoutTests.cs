using System.Xml.Serialization;
using Think.Renmedor.AutoMAG.API.Enums;
using Think.Renmedor.AutoMAG.API.Types;
using Think.Renmedor.AutoMAG.API.Types.Structure;
using Think.Renmedor.AutoMAG.API.Types.Structure.VectorMap;

namespace Think.Renmedor.AutoMAG.API.Tests
{
	public class LayoutTests
	{
		[Fact]
		public void ChainBlocksAndRailsLinksBlocksRailsAndMoverLevels()
		{
			Rack rack = Layouts.Chain(3);
			// An edge rail beyond B2, linked on its B side only, with a default mover.
			rack.Rails = rack.Rails.Append(new Rail { Id = "E", BlockB = "B2", Movers = new[] { new Mover { Id = "ME" } } }).ToArray();
			rack.ChainBlocksAndRails();

			Assert.Null(rack["B0"].LowRail);
			Assert.Same(rack.GetRail("R1"), rack["B0"].HighRail);
			Assert.Same(rack.GetRail("R1"), rack["B1"].LowRail);
			Assert.Same(rack.GetRail("R2"), rack["B1"].HighRail);
			Assert.Same(rack.GetRail("R2"), rack["B2"].LowRail);
			Assert.Same(rack.GetRail("E"), rack["B2"].HighRail);
			Assert.Same(rack["B2"], rack.GetRail("E").BlockBDefinition);
			Assert.Null(rack.GetRail("E").BlockADefinition);
			Assert.Same(rack["B1"], rack.GetRail("R2").BlockADefinition);
			Assert.Same(rack["B2"], rack.GetRail("R2").BlockBDefinition);

			// The listed mover keeps its level; the default one takes the blocks' other levels.
			Assert.Equal(new[] { 1 }, rack.GetRail("R1").GetMover("M11").Levels);
			Assert.Equal(new[] { 2, 3 }, rack.GetRail("R1").GetMover("M12").Levels);
			// With no A block, the B block's levels alone bound the default mover's.
			Assert.Equal(new[] { 1, 2, 3 }, rack.GetRail("E").GetMover("ME").Levels);

			// Nor does level 0 join the levels of a B block that lies wholly below it.
			Rack low = new Rack { Blocks = new[] { new Block { Id = "Z", Levels = new[] { new Lvl { Level = -2 }, new Lvl { Level = -1 } } } }, Rails = new[] { new Rail { Id = "E", BlockB = "Z", Movers = new[] { new Mover { Id = "ME" } } } } };
			low.ChainBlocksAndRails();
			Assert.Equal(new[] { -2, -1 }, low.GetRail("E").GetMover("ME").Levels);
		}

		[Fact]
		public void GetLiftPrefersAliasThenFiltersByTypeAndThrowsOnRequest()
		{
			Rail rail = new Rail
			{
				Lifts = new[]
				{
					new Lift { Id = "L1", Type = LiftType.In | LiftType.Internal },
					new Lift { Id = "L2", Type = LiftType.In | LiftType.Out, Aliases = new[] { new Alias { Id = "L1" } } }
				}
			};

			Assert.Equal("L2", rail.GetLift("L1").Id);
			Assert.Equal("L2", rail.GetLift("L1", LiftType.Out).Id);
			Assert.Equal("L1", rail.GetLift("L1", LiftType.Internal).Id);
			Assert.Null(rail.GetLift("L2", LiftType.Internal));
			var ex = Assert.Throws<AutoMAGException>(() => rail.GetLift("L3", null, true));
			Assert.Equal("Lift with id: 'L3' not found.", ex.Message);
		}

		[Fact]
		public void BuildVectorMapPlacesBinsRailBuffersAndLifts()
		{
			List<Vector3<StructureElement>> map = Layouts.Chain(2).BuildVectorMap();

			StructureElement At(int x, int y, int z) => map.Single(v => v.X == x && v.Y == y && v.Z == z).Element;

			// B0 has only a high rail above it: its depth 3 lies next to the rail (Y 3).
			Assert.Equal((StructureType.Bin, "B0", 3), (At(2, 2, 1).Type, At(2, 2, 1).BlockId, At(2, 2, 1).Position));
			Assert.Equal(1, At(2, 0, 1).Position);
			// B1 hangs above its low rail: depth 1 next to it.
			Assert.Equal((StructureType.Bin, "B1", 1), (At(4, 4, 3).Type, At(4, 4, 3).BlockId, At(4, 4, 3).Position));
			Assert.Equal(3, At(4, 6, 3).Position);
			Assert.Equal((StructureType.Rail, "R1"), (At(3, 3, 2).Type, At(3, 3, 2).BlockId));
			// The In lift on side A: its buffer, then the lift, stepping towards B0.
			Assert.Equal((StructureType.Rail, "R1"), (At(0, 3, 1).Type, At(0, 3, 1).BlockId));
			Assert.Equal((StructureType.Buffer, "IN1_0"), (At(0, 2, 1).Type, At(0, 2, 1).BlockId));
			Assert.Equal((StructureType.Lift, "IN1"), (At(0, 1, 1).Type, At(0, 1, 1).BlockId));
			Assert.Equal((StructureType.Lift, "OUT1"), (At(5, 4, 3).Type, At(5, 4, 3).BlockId));
			Assert.Equal(2 * 3 * 4 * 3 + 6 * 3 + 2 * 3 + 3, map.Count);

			// A rail without lifts spans its blocks' bins alone.
			Rack bare = Layouts.Chain(2);
			bare.GetRail("R1").Lifts = new Lift[0];
			Assert.Equal(2 * 3 * 4 * 3 + 4 * 3, bare.BuildVectorMap().Count);
		}

		[Fact]
		public void RackReadsFromTpamSettingsXml()
		{
			Rack rack;
			using (var reader = File.OpenText("layout.xml"))
			{
				rack = (Rack)new XmlSerializer(typeof(Rack)).Deserialize(reader);
			}

			Assert.Equal("X", rack.Id);
			Assert.Equal(LiftType.In | LiftType.Out, rack.GetRail("R1").GetLift("Gate").Type);
			Assert.Equal(2, rack.GetRail("R1").Lifts[0].Buffer);
			Assert.False(rack["A"][1][2].Enabled);
			Assert.Equal(3, rack["B"][2][1].Depth);

			RackState state = RackState.CreateEmpty(rack);
			Assert.Same(rack["B"], rack.GetRail("R1").BlockBDefinition);
			Assert.Equal(new[] { 1, 2 }, rack.GetRail("R1").GetMover("M1").Levels);
			Assert.Equal(4, state["A"][1][2].Depth);
		}
	}
}
