using Think.Renmedor.AutoMAG.API.Enums;
using Think.Renmedor.AutoMAG.API.Types;
using Think.Renmedor.AutoMAG.API.Types.Structure;

namespace Think.Renmedor.AutoMAG.API.Tests
{
	/// <summary>
	/// Layouts for the tests: blocks B0..Bn-1 (levels 1..3, spans 1..4, depth 3) joined by rails
	/// R1..Rn-1; rail Ri has mover Mi1 for level 1, a default mover Mi2, an In lift INi (side A,
	/// span 0, one buffer, alias ALi) and an Out lift OUTi (side B, span 5).
	/// </summary>
	internal static class Layouts
	{
		public static Rack Chain(int blocks)
		{
			return new Rack
			{
				Id = "R",
				Blocks = Enumerable.Range(0, blocks).Select(b => new Block
				{
					Id = "B" + b,
					Order = b,
					Levels = Enumerable.Range(1, 3).Select(l => new Lvl
					{
						Level = l,
						Bins = Enumerable.Range(1, 4).Select(s => new Bin { Span = s, Depth = 3 }).ToArray()
					}).ToArray()
				}).ToArray(),
				Rails = Enumerable.Range(1, blocks - 1).Select(r => new Rail
				{
					Id = "R" + r,
					BlockA = "B" + (r - 1),
					BlockB = "B" + r,
					Movers = new[] { new Mover { Id = "M" + r + "1", Levels = new[] { 1 } }, new Mover { Id = "M" + r + "2" } },
					Lifts = new[]
					{
						new Lift { Id = "IN" + r, Span = 0, Buffer = 1, Side = LiftSide.A, Type = LiftType.In, Aliases = new[] { new Alias { Id = "AL" + r } } },
						new Lift { Id = "OUT" + r, Span = 5, Side = LiftSide.B, Type = LiftType.Out }
					}
				}).ToArray()
			};
		}

		public static RackContent Content(string id, string block, int level, int span, int position)
		{
			return new RackContent { Id = id, BlockId = block, Level = level, Span = span, Position = position, Code = "c" + id };
		}

		public static RackState State(Rack rack, params RackContent[] content)
		{
			Assert.True(RackState.TryCreateFromRackContent(rack, content, out RackState state));
			return state;
		}
	}
}
