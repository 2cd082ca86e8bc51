/*
 * Serializable rack types, plus RackState, which tracks where containers sit and answers whether a
 * bin position can be stored to or fetched from. Most RackState queries take a Rack definition and
 * call its ChainBlocksAndRails first. They then walk block, level and bin in both the definition
 * (enabled flags, low and high rails) and the state (containers). CanStore tests position 1 for
 * the low rail and position Depth for the high rail, and CanGet, Add and Remove also work on the
 * end nearest the chosen rail, so rail and lift ids decide which end of a bin is used. ApplyState
 * replays RackContent records or AlgorithmMove steps through Add and Remove, and GetContent
 * flattens the state back into RackContent with availability flags.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Runtime.Serialization;
using Think.Json;
using Think.Mapper;
using Think.Renmedor.AutoMAG.API.Enums;
using Think.Renmedor.AutoMAG.API.Types.Structure;

namespace Think.Renmedor.AutoMAG.API.Types
{
	/// <summary>
	/// One transport step as replayed by RackState.ApplyState: TaskType picks whether the source is
	/// emptied, the destination filled or both, and LiftId, when set, replaces RailId in choosing
	/// the bin end; the Container fields are used only when no container is taken from the source.
	/// </summary>
	[DataContract]
	[JsonObject]
	[DebuggerDisplay("T={TaskType}: R={RailId},L={LiftId}: {SourceBlock}x{SourceLevel}x{SourceSpan}=>{DestinationBlock}x{DestinationLevel}x{DestinationSpan} C={ContainerId}")]
	public class AlgorithmMove
	{
		[DataMember]
		[JsonMember]
		public virtual string SourceMHA { get; set; }

		[DataMember]
		[JsonMember]
		public virtual string DestinationMHA { get; set; }

		[DataMember]
		[JsonMember]
		public virtual TransportTaskType TaskType { get; set; }

		[DataMember]
		[JsonMember]
		public virtual int SourceLevel { get; set; }

		[DataMember]
		[JsonMember]
		public virtual int SourceSpan { get; set; }

		[DataMember]
		[JsonMember]
		public virtual string SourceBlock { get; set; }

		[DataMember]
		[JsonMember]
		public virtual int DestinationLevel { get; set; }

		[DataMember]
		[JsonMember]
		public virtual int DestinationSpan { get; set; }

		[DataMember]
		[JsonMember]
		public virtual string DestinationBlock { get; set; }

		[DataMember]
		[JsonMember]
		public virtual string ContainerId { get; set; }

		[DataMember]
		[JsonMember]
		public virtual string ContainerCode { get; set; }

		[DataMember]
		[JsonMember]
		public virtual string ContainerData { get; set; }

		[DataMember]
		[JsonMember]
		public virtual string ContainerDescription { get; set; }

		[DataMember]
		[JsonMember]
		public virtual string RailId { get; set; }

		[DataMember]
		[JsonMember]
		public virtual string LiftId { get; set; }
	}

	[DataContract]
	[JsonObject]
	[DebuggerDisplay("B:{BlockId};L={Level};S={Span};P:{Position}")]
	public class RackPosition
	{
		[DataMember]
		[JsonMember]
		public virtual int Level { get; set; }

		[DataMember]
		[JsonMember]
		public virtual int Span { get; set; }

		/// <summary>
		/// Slot along the bin's depth; CanStore checks position 1 for the low rail and position
		/// Depth for the high rail.
		/// </summary>
		[DataMember]
		[JsonMember]
		public virtual int Position { get; set; }

		[DataMember]
		[JsonMember]
		public virtual string BlockId { get; set; }
	}

	[DataContract]
	[JsonObject]
	[DebuggerDisplay("B:{BlockId};L={Level};S={Span};P:{Position};C:{Id};A:{Available}")]
	public class RackContent : RackPosition
	{
		[DataMember]
		[JsonMember]
		public virtual string Id { get; set; }

		[DataMember]
		[JsonMember]
		public virtual string Code { get; set; }

		[DataMember]
		[JsonMember]
		public virtual string Description { get; set; }

		[DataMember]
		[JsonMember]
		public virtual string Data { get; set; }

		/// <summary>
		/// Set by RackState.GetContent: true when the container holds the lowest or highest
		/// position in its bin and the rail on that side can get, matching the rail filter if one
		/// is given.
		/// </summary>
		[DataMember]
		[JsonMember]
		public virtual bool Available { get; set; }
	}

	[DataContract]
	[JsonObject]
	[DebuggerDisplay("Rack: {Id};")]
	public class RackState
	{
		/// <summary>
		/// Serialized under the short JSON keys "i" and "b"; the indexer below is excluded from
		/// JSON.
		/// </summary>
		[JsonMember(Name = "i")]
		public string Id { get; set; }

		[JsonMember(Name = "b")]
		public Types.BlockState[] Blocks { get; set; }

		/// <summary>
		/// Finds a block state by Id. With tex true, the default, a missing block throws
		/// AutoMAGException; with tex false it yields null, which CanStore, CanGet, IsEmpty and
		/// GetSpaceLeft turn into false or 0 instead of an exception. For example this["X"] throws
		/// when no block X exists, while this["X", false] returns null.
		/// </summary>
		[JsonIgnore]
		public BlockState this[string id, bool tex = true]
		{
			get
			{
				var b = Blocks.FirstOrDefault(blk => blk.Id == id);

				if (b == null && tex)
				{
					throw new AutoMAGException(string.Format("Block {0} does not exist.", id), null);
				}

				return b;
			}
		}

		public virtual string ToJson()
		{
			return SimpleJson.SerializeObject(this);
		}

		public static RackState FromJson(string json)
		{
			return SimpleJson.DeserializeObject<RackState>(json);
		}

		/// <summary>
		/// Returns null for a null rack; otherwise chains the definition and maps it property by
		/// property into a new RackState that ApplyState can then fill.
		/// </summary>
		public static RackState CreateEmpty(Rack rd)
		{
			if (rd == null)
				return null;

			rd.ChainBlocksAndRails();

			return rd.MapByProperty<RackState>();
		}

		/// <summary>
		/// Searches every bin of every level of every block for a container with the given Id,
		/// whatever its position or rail.
		/// </summary>
		public bool IsInStock(Rack rd, string id)
		{
			return
				Blocks
				.Any(bl => bl
					.Levels
					.Any(l => l
						.Bins
						.Any(b => b
							.Containers
							.Any(c => c.Id == id)
						)
					)
				);
		}

		/// <summary>
		/// A container counts only if it sits at the lowest position of its bin with a gettable low
		/// rail, or at the highest with a gettable high rail; with railId, that rail must be the one
		/// named, else the other side and the next bins are tried.
		/// </summary>
		public bool IsAvaliable(Rack rd, string id, string railId = null)
		{
			rd.ChainBlocksAndRails();

			foreach (var b in rd.Blocks)
			{
				// The state lookup uses tex true, so it throws if the definition lists a block the
				// state lacks. Example: a bin holding positions 2, 3 and 5 with id at 5 fails the
				// low-rail test (minimum 2) and passes the high-rail test (maximum 5) if that rail
				// can get.
				var bins = this[b.Id].Levels.SelectMany(x => x.Bins).Where(x => x.Containers.Any(c => c.Id == id));

				foreach (var bin in bins)
				{

					// Low-rail side is tried first; a lone container in a bin is judged against the
					// high rail only when the low rail cannot give it or is not the one asked for.
					if (bin.Containers.Any(x => x.Id == id && x.Position == bin.Containers.Min(y => y.Position)) && b.LowRail != null && b.LowRail.CanGet && (railId == null || b.LowRail.Id == railId))
					{
						return true;
					}
					else
					if (bin.Containers.Any(x => x.Id == id && x.Position == bin.Containers.Max(y => y.Position)) && b.HighRail != null && b.HighRail.CanGet && (railId == null || b.HighRail.Id == railId))
					{
						return true;
					}
				}
			}

			return false;
		}

		/// <summary>
		/// Resolves the lift to the first rail whose Lifts contain liftId and checks storing
		/// through that rail, which must then also be enabled; an unknown lift gives false.
		/// </summary>
		public bool CanStoreLift(Rack rd, int l, int b, string blockId, string liftId)
		{
			rd.ChainBlocksAndRails();

			foreach (var r in rd.Rails)
			{
				foreach (var lft in r.Lifts)
				{
					if (lft.Id == liftId)
					{
						return CanStore(rd, l, b, blockId, r.Id);
					}
				}
			}

			return false;
		}

		/// <summary>
		/// Checks in order the rack, the block definition, the state block and level, the level and
		/// bin definitions, and the state bin, returning false at the first that is missing or
		/// disabled; only then are the bin ends tested.
		/// </summary>
		public bool CanStore(Rack rd, int l, int b, string blockId, string railId = null)
		{
			rd.ChainBlocksAndRails();

			if (rd.Enabled == false)
			{
				return false;
			}

			var blc = rd[blockId];

			if (blc == null || blc.Enabled == false)
			{
				return false;
			}

			var blt = this[blockId, false];

			if (blt == null)
			{
				return false;
			}

			var lvl = blt[l, false];

			if (lvl == null)
			{
				return false;
			}

			var blcL = blc[l];

			if (blcL == null || blcL.Enabled == false)
			{
				return false;
			}

			var bd = blcL[b];

			if (bd == null || bd.Enabled == false)
			{
				return false;
			}

			var bin = lvl[b, false];

			if (bin == null)
			{
				return false;
			}

			// With no railId any storing rail qualifies without its Enabled flag being read; with
			// a railId the rail must match and be enabled.
			if (blc.LowRail != null && blc.LowRail.CanStore)
			{
				if (bin[1] == null || string.IsNullOrEmpty(bin[1].Id))
				{
					if (string.IsNullOrEmpty(railId))
					{
						return true;
					}
					else
					if (blc.LowRail.Id == railId && blc.LowRail.Enabled)
					{
						return true;
					}
				}
			}

			// Example: Depth 4 with one container at position 1 and no railId fails the low side,
			// but returns true here if position 4 is free.
			if (blc.HighRail != null && blc.HighRail.CanStore)
			{
				if (bin[bin.Depth] == null || string.IsNullOrEmpty(bin[bin.Depth].Id))
				{
					if (string.IsNullOrEmpty(railId))
					{
						return true;
					}
					else
					if (blc.HighRail.Id == railId && blc.HighRail.Enabled)
					{
						return true;
					}
				}
			}

			return false;
		}

		/// <summary>
		/// A missing block, level or bin counts as not empty; a bin with no containers, or whose
		/// containers all have empty Ids, is empty.
		/// </summary>
		public bool IsEmpty(Rack rd, int l, int b, string blockId)
		{
			rd.ChainBlocksAndRails();

			var blc = rd[blockId];

			if (blc == null)
			{
				return false;
			}

			var blt = this[blc.Id, false];

			if (blt == null)
			{
				return false;
			}

			var lvl = blt[l, false];

			if (lvl == null)
			{
				return false;
			}

			var bin = lvl[b, false];

			if (bin == null)
			{
				return false;
			}

			if (bin.Containers != null && bin.Containers.Any())
				return bin.Containers.All(x => string.IsNullOrEmpty(x.Id));

			return true;
		}

		/// <summary>
		/// Same lookups as above, but only the given position is tested: empty when it has no
		/// container or its container's Id is empty.
		/// </summary>
		public bool IsEmpty(Rack rd, int l, int b, string blockId, int position)
		{
			rd.ChainBlocksAndRails();

			var blc = rd[blockId];

			if (blc == null)
			{
				return false;
			}

			var blt = this[blc.Id, false];

			if (blt == null)
			{
				return false;
			}

			var lvl = blt[l, false];

			if (lvl == null)
			{
				return false;
			}

			var bin = lvl[b, false];

			if (bin == null)
			{
				return false;
			}

			if (bin[position] != null && !string.IsNullOrEmpty(bin[position].Id))
				return false;

			return true;
		}

		public bool CanGetLift(Rack rd, int l, int b, string blockId, int? d, string liftId)
		{
			rd.ChainBlocksAndRails();

			foreach (var r in rd.Rails)
			{
				foreach (var lft in r.Lifts)
				{
					if (lft.Id == liftId)
					{
						return CanGet(rd, l, b, blockId, d, r.Id);
					}
				}
			}

			return false;
		}

		/// <summary>
		/// Uses the same enable and lookup checks as CanStore, then requires at least one container
		/// with a non-empty Id.
		/// </summary>
		public bool CanGet(Rack rd, int l, int b, string blockId, int? d = null, string railId = null)
		{
			rd.ChainBlocksAndRails();

			var blc = rd[blockId];

			if (blc == null || !blc.Enabled)
			{
				return false;
			}

			var blt = this[blc.Id, false];

			if (blt == null)
			{
				return false;
			}

			var lvl = blt[l, false];

			if (lvl == null)
			{
				return false;
			}

			var blcL = blc[l];

			if (blcL == null || blcL.Enabled == false)
			{
				return false;
			}

			var bd = blcL[b];

			if (bd == null || bd.Enabled == false)
			{
				return false;
			}

			var bn = lvl[b, false];

			if (bn == null)
			{
				return false;
			}

			if (bn.Containers.Where(x => !string.IsNullOrEmpty(x.Id)).Any())
			{
				if (blc.LowRail != null && blc.LowRail.CanGet)
				{
					if (string.IsNullOrEmpty(railId) || (blc.LowRail.Id == railId && blc.LowRail.Enabled))
					{
						// Without d any getting rail that passes the filter suffices; with d, the
						// container nearest that rail must sit at position d.
						if (!d.HasValue)
						{
							return true;
						}
						else
						if (bn.FirstContainer().Position == d.Value)
						{
							return true;
						}
					}
				}

				// Example: containers at positions 2 and 3 with d = 3 fail the low side (first is
				// 2) and succeed here through the high rail (last is 3).
				if (blc.HighRail != null && blc.HighRail.CanGet)
				{
					if (string.IsNullOrEmpty(railId) || (blc.HighRail.Id == railId && blc.HighRail.Enabled))
					{
						if (!d.HasValue)
						{
							return true;
						}
						else
						if (bn.LastContainer().Position == d.Value)
						{
							return true;
						}
					}
				}
			}

			return false;
		}

		/// <summary>
		/// Counts free slots between the chosen rail's end and the nearest container. A missing
		/// block, level or bin gives 0, and a bin without identified containers gives its full
		/// Depth. The rail filter here does not read Enabled.
		/// </summary>
		public int GetSpaceLeft(Rack rd, int l, int b, string blockId, string railId = null)
		{
			rd.ChainBlocksAndRails();

			var blc = rd[blockId];

			if (blc == null)
			{
				return 0;
			}

			var blt = this[blc.Id, false];

			if (blt == null)
			{
				return 0;
			}

			var lvl = blt[l, false];

			if (lvl == null)
			{
				return 0;
			}

			var bin = lvl[b, false];

			if (bin == null)
			{
				return 0;
			}

			if (bin.Containers.Where(x => !string.IsNullOrEmpty(x.Id)).Any())
			{
				// Example: Depth 5 with containers at 3 and 4 gives 3 - 1 = 2 from the low side,
				// or 5 - 4 = 1 from the high side.
				if (blc.LowRail != null && blc.LowRail.CanGet)
				{
					if (string.IsNullOrEmpty(railId) || blc.LowRail.Id == railId)
					{
						return bin.FirstContainer().Position - 1;
					}
				}

				if (blc.HighRail != null && blc.HighRail.CanGet)
				{
					if (string.IsNullOrEmpty(railId) || blc.HighRail.Id == railId)
					{
						return bin.Depth - bin.LastContainer().Position;
					}
				}
			}

			return bin.Depth;
		}

		/// <summary>
		/// Reads the container at position d; a block missing from the state throws, since the
		/// lookup uses tex true.
		/// </summary>
		public string GetContainerId(Rack rd, int l, int b, string blockId, int d)
		{
			rd.ChainBlocksAndRails();

			var container = this[blockId][l][b][d];

			if (container == null)
				return null;

			return container.Id;
		}

		/// <summary>
		/// Picks the bin end by rail: the low rail gives the first container, the high rail the
		/// last, and any other rail null. If both rails share the id, the low rail wins. rd must
		/// define blockId.
		/// </summary>
		public Container GetContainer(Rack rd, int l, int b, string blockId, string railId)
		{
			rd.ChainBlocksAndRails();

			var blc = rd[blockId];

			var bin = this[blc.Id][l][b];

			Container c = null;

			if (blc.LowRail != null && blc.LowRail.Id == railId)
			{
				c = bin.FirstContainer();
			}
			else
			if (blc.HighRail != null && blc.HighRail.Id == railId)
			{
				c = bin.LastContainer();
			}

			if (c == null)
				return null;

			return c;
		}

		public string GetContainerId(Rack rd, int l, int b, string blockId, string railId)
		{
			var container = GetContainer(rd, l, b, blockId, railId);

			if (container == null)
				return null;

			return container.Id;
		}

		public Container GetContainerLift(Rack rd, int l, int b, string blockId, string liftId)
		{
			rd.ChainBlocksAndRails();

			foreach (var r in rd.Rails)
			{
				foreach (var lft in r.Lifts)
				{
					if (lft.Id == liftId)
					{
						return GetContainer(rd, l, b, blockId, r.Id);
					}
				}
			}

			return null;
		}

		public string GetContainerIdLift(Rack rd, int l, int b, string blockId, string liftId)
		{
			var container = GetContainerLift(rd, l, b, blockId, liftId);

			if (container == null)
				return null;

			return container.Id;
		}

		public Container FirstContainer(Rack rd, int l, int b, string blockId)
		{
			rd.ChainBlocksAndRails();

			return this[blockId][l][b].FirstContainer();
		}

		public Container LastContainer(Rack rd, int l, int b, string blockId)
		{
			rd.ChainBlocksAndRails();

			return this[blockId][l][b].LastContainer();
		}

		/// <summary>
		/// True if either block the rail serves is mixed in this state; both are looked up with tex
		/// true, so a block missing from the state throws.
		/// </summary>
		public bool IsMixedRail(Rack rd, string railId)
		{
			rd.ChainBlocksAndRails();

			var r = rd.GetRail(railId);

			if (r.BlockADefinition != null && this[r.BlockADefinition.Id].IsMixed())
				return true;

			if (r.BlockBDefinition != null && this[r.BlockBDefinition.Id].IsMixed())
				return true;

			return false;
		}

		public bool IsMixed(Rack rd, string blockId)
		{
			rd.ChainBlocksAndRails();

			return this[blockId].IsMixed();
		}

		public bool IsMixed(Rack rd, int l, string blockId)
		{
			rd.ChainBlocksAndRails();

			return this[blockId][l].IsMixed();
		}

		public bool IsMixed(Rack rd, int l, int b, string blockId)
		{
			rd.ChainBlocksAndRails();

			return this[blockId][l][b].IsMixed();
		}

		/// <summary>
		/// Adds each record as a new Container at its stored position and stops at the first failed
		/// Add; records added before the failure stay in the state.
		/// </summary>
		public bool ApplyState(Rack r, IEnumerable<RackContent> content)
		{
			foreach (var c in content)
			{
				if (!this.Add(r, c.Level, c.Span, c.BlockId, new Container()
				{
					Id = c.Id,
					Data = c.Data,
					Code = c.Code,
					Description = c.Description
				}, c.Position))
					return false;
			}

			return true;
		}

		/// <summary>
		/// Replays moves in order and stops at the first that fails, leaving earlier moves applied.
		/// </summary>
		public bool ApplyState(Rack r, IEnumerable<AlgorithmMove> moves)
		{
			foreach (var m in moves)
			{
				if (!ApplyState(r, m))
					return false;
			}

			return true;
		}

		/// <summary>
		/// Removes from the source for Unload and Reorganize and adds to the destination for Load
		/// and Reorganize; any other task type changes nothing and returns true.
		/// </summary>
		public bool ApplyState(Rack r, AlgorithmMove move)
		{
			Container container = null;

			switch (move.TaskType)
			{
				case TransportTaskType.Unload:
				case TransportTaskType.Reorganize:

					// The container is read before removal so that its fields can be carried to
					// the destination; LiftId, when set, takes precedence over RailId.
					if (String.IsNullOrEmpty(move.LiftId))
						container = GetContainer(r, move.SourceLevel, move.SourceSpan, move.SourceBlock, move.RailId);
					else
						container = GetContainerLift(r, move.SourceLevel, move.SourceSpan, move.SourceBlock, move.LiftId);

                    bool removed = String.IsNullOrEmpty(move.LiftId) ? Remove(r, move.SourceLevel, move.SourceSpan, move.SourceBlock, move.RailId) : RemoveLift(r, move.SourceLevel, move.SourceSpan, move.SourceBlock, move.LiftId);

					if (!removed)
						return false;

					break;
			}

			// A clone of the source container carries its fields to the destination. For Load, or
			// when the source end held no container, one is built from the move's Container
			// fields. For Unload the container is built but not added anywhere.
			if (container != null)
				container = (Container)container.Clone();
			else
				container = new Container()
				{
					Id = move.ContainerId,
					Code = move.ContainerCode,
					Description = move.ContainerDescription,
					Data = move.ContainerData
				};

			switch (move.TaskType)
			{
				case TransportTaskType.Load:
				case TransportTaskType.Reorganize:

					bool added = String.IsNullOrEmpty(move.LiftId) ? Add(r, move.DestinationLevel, move.DestinationSpan, move.DestinationBlock, container, move.RailId) : AddLift(r, move.DestinationLevel, move.DestinationSpan, move.DestinationBlock, container, move.LiftId);

					if (!added)
						return false;

					break;
			}

			return true;
		}

		public bool Add(Rack rd, int l, int b, string blockId, Container container, int p, Guid? tid = null)
		{
			rd.ChainBlocksAndRails();

			return this[blockId][l][b].Add(container, p);
		}

		/// <summary>
		/// Adds at the end the rail serves: the low rail adds first, the high rail last, and a rail
		/// on neither side gives false.
		/// </summary>
		public bool Add(Rack rd, int l, int b, string blockId, Container container, string railId, Guid? tid = null)
		{
			rd.ChainBlocksAndRails();

			var blc = rd[blockId];

			var bin = this[blc.Id][l][b];

			if (blc.LowRail != null && blc.LowRail.Id == railId)
				return bin.AddFirst(container);
			else if (blc.HighRail != null && blc.HighRail.Id == railId)
				return bin.AddLast(container);

			return false;
		}

		public bool AddLift(Rack rd, int l, int b, string blockId, Container container, string liftId, Guid? tid = null)
		{
			rd.ChainBlocksAndRails();

			foreach (var r in rd.Rails)
			{
				foreach (var lft in r.Lifts)
				{
					if (lft.Id == liftId)
					{
						return Add(rd, l, b, blockId, container, r.Id, tid);
					}
				}
			}

			return false;
		}

		public bool Remove(Rack rd, int l, int b, string blockId, int p, Guid? tid = null)
		{
			rd.ChainBlocksAndRails();

			return this[blockId][l][b].Remove(p);
		}

		/// <summary>
		/// Mirrors Add: the low rail removes the first container, the high rail the last, and any
		/// other rail gives false.
		/// </summary>
		public bool Remove(Rack rd, int l, int b, string blockId, string railId, Guid? tid = null)
		{
			rd.ChainBlocksAndRails();

			var blc = rd[blockId];

			var bin = this[blc.Id][l][b];

			if (blc.LowRail != null && blc.LowRail.Id == railId)
				return bin.RemoveFirst();
			else if (blc.HighRail != null && blc.HighRail.Id == railId)
				return bin.RemoveLast();

			return false;
		}

		public bool RemoveLift(Rack rd, int l, int b, string blockId, string liftId, Guid? tid = null)
		{
			rd.ChainBlocksAndRails();

			foreach (var r in rd.Rails)
			{
				foreach (var lft in r.Lifts)
				{
					if (lft.Id == liftId)
					{
						return Remove(rd, l, b, blockId, r.Id, tid);
					}
				}
			}

			return false;
		}

		/// <summary>
		/// Flattens every container of the state into a RackContent. Single throws if the
		/// definition has no block, or several blocks, with a state block's Id. Available marks the
		/// container at the lowest position when the low rail can get, or at the highest when the
		/// high rail can get, with that rail matching railId if one is given.
		/// </summary>
		public RackContent[] GetContent(Rack rd, string railId = null)
		{
			rd.ChainBlocksAndRails();

			return
			(
				from bl  in Blocks
				from l in bl.Levels
				let bd = rd.Blocks.Single(x => x.Id == bl.Id)
				from b in l.Bins
				from c in b.Containers
				select new RackContent()
				{
					Level = l.Level,
					Span = b.Span,
					BlockId = bl.Id,
					Position = c.Position,
					Id = c.Id,
					Data = c.Data,
					Description = c.Description,
					Code = c.Code,
					Available =
					(
						((b.Containers.Min(x => x.Position) == c.Position) && bd.LowRail != null && bd.LowRail.CanGet && (string.IsNullOrEmpty(railId) || bd.LowRail.Id == railId))
						||
						((b.Containers.Max(x => x.Position) == c.Position) && bd.HighRail != null && bd.HighRail.CanGet && (string.IsNullOrEmpty(railId) || bd.HighRail.Id == railId))
					)
				}
			).ToArray();
		}

		public RackContent[] GetAvaliableContent(Rack rd, string railId = null)
		{
			return GetContent(rd, railId).Where(x => x.Available).ToArray();
		}

		/// <summary>
		/// state is assigned even when false is returned, and then holds the records applied before
		/// the failing one.
		/// </summary>
		public static bool TryCreateFromRackContent(Rack rack, IEnumerable<RackContent> content, out RackState state)
		{
			state = RackState.CreateEmpty(rack);

			return state.ApplyState(rack, content);
		}
	}
}
