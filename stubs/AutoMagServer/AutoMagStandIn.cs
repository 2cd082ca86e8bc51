// Stand-in for the AutoMAG warehouse server, which drives the rack's machines and is not rebuilt:
// IAutoMAG answered from each loaded layout and its current RackState, through the library's own
// rules.
using System;
using System.Collections.Generic;
using System.Linq;
using Think.Renmedor.AutoMAG.API.Types;
using Think.Renmedor.AutoMAG.API.Types.Structure;

namespace Think.Renmedor.AutoMAG.API.StandIn
{
	public sealed partial class AutoMagStandIn : IAutoMAG
	{
		/// <summary>
		/// A loaded rack: its layout and its current state.
		/// </summary>
		private sealed class RackEntry
		{
			public Rack Layout { get; set; }

			public RackState State { get; set; }
		}

		private readonly Dictionary<string, RackEntry> racks = new Dictionary<string, RackEntry>();

		public AutoMagStandIn(IEnumerable<Rack> layouts)
		{
			foreach (Rack rack in layouts)
			{
				this.racks.Add(rack.Id, new RackEntry { Layout = rack, State = RackState.CreateEmpty(rack) });
			}
		}

		private RackEntry Entry(string rackId)
		{
			if (rackId == null || !this.racks.TryGetValue(rackId, out RackEntry entry))
			{
				throw new AutoMAGException(string.Format("Rack {0} is not loaded.", rackId), null);
			}
			return entry;
		}

		/// <summary>
		/// A copy of the state a question is asked of: null is the current state, Guid.Empty the
		/// state after every pending task, a task id the state after the pending tasks up to and
		/// including it. The current state is never changed by a question.
		/// </summary>
		private RackState Predicted(RackEntry entry, Guid? predicted)
		{
			RackState state = RackState.FromJson(entry.State.ToJson());
			if (predicted.HasValue)
			{
				foreach (TaskEntry task in this.Pending(entry))
				{
					state = Applied(entry.Layout, state, task.Move) ?? state;
					if (task.Description.Id == predicted.Value)
					{
						break;
					}
				}
			}
			return state;
		}

		private RackState Predicted(string rackId, Guid? predicted, out Rack layout)
		{
			RackEntry entry = this.Entry(rackId);
			layout = entry.Layout;
			return this.Predicted(entry, predicted);
		}

		public bool StateCanGet(string rackId, string railId, int level, int span, string blockId, int? position, Guid? predicted)
		{
			RackState state = this.Predicted(rackId, predicted, out Rack layout);
			return state.CanGet(layout, level, span, blockId, position == 0 ? null : position, railId);
		}

		public bool StateCanStore(string rackId, string railId, int level, int span, string blockId, Guid? predicted)
		{
			RackState state = this.Predicted(rackId, predicted, out Rack layout);
			return state.CanStore(layout, level, span, blockId, railId);
		}

		public bool StateIsEmpty(string rackId, int level, int span, int position, string blockId, Guid? predicted)
		{
			RackState state = this.Predicted(rackId, predicted, out Rack layout);
			return state.IsEmpty(layout, level, span, blockId, position);
		}

		public string StateGetContainerId(string rackId, int level, int span, string blockId, int position, Guid? predicted)
		{
			RackState state = this.Predicted(rackId, predicted, out Rack layout);
			return state.GetContainerId(layout, level, span, blockId, position);
		}

		public string StateGetContainerId(string rackId, int level, int span, string blockId, string railId, Guid? predicted)
		{
			RackState state = this.Predicted(rackId, predicted, out Rack layout);
			return state.GetContainerId(layout, level, span, blockId, railId);
		}

		public bool StateIsAvaliable(string rackId, string railId, string contentId, Guid? predicted)
		{
			RackState state = this.Predicted(rackId, predicted, out Rack layout);
			return state.IsAvaliable(layout, contentId, railId);
		}

		public bool StateIsInStock(string rackId, string contentId, Guid? predicted)
		{
			RackState state = this.Predicted(rackId, predicted, out Rack layout);
			return state.IsInStock(layout, contentId);
		}

		public RackContent[] StateGetContent(string rackId, Guid? predicted)
		{
			RackState state = this.Predicted(rackId, predicted, out Rack layout);
			return state.GetContent(layout);
		}

		public RackContent[] StateChangeContent(string rackId, RackContent[] content, AlgorithmMove move)
		{
			Rack layout = this.Entry(rackId).Layout;
			try
			{
				if (RackState.TryCreateFromRackContent(layout, content, out RackState state) && state.ApplyState(layout, move))
				{
					return state.GetContent(layout);
				}
			}
			catch (AutoMAGException)
			{
			}
			return null;
		}

		/// <summary>
		/// Replaces the current state when the content applies and no task is pending; otherwise the
		/// old state stays.
		/// </summary>
		public bool StateImportContent(string rackId, RackContent[] content)
		{
			RackEntry entry = this.Entry(rackId);
			if (this.Pending(entry).Any())
			{
				return false;
			}
			try
			{
				if (RackState.TryCreateFromRackContent(entry.Layout, content, out RackState state))
				{
					entry.State = state;
					return true;
				}
			}
			catch (AutoMAGException)
			{
			}
			return false;
		}

		public int StateCountFreePlaces(string rackId, Guid? predicted)
		{
			return this.RackCountPlaces(rackId) - this.StateCountOccupiedPlaces(rackId, predicted);
		}

		public int StateCountOccupiedPlaces(string rackId, Guid? predicted)
		{
			RackState state = this.Predicted(rackId, predicted, out Rack layout);
			return state.Blocks.SelectMany(b => b.Levels).SelectMany(l => l.Bins).Sum(b => b.Containers.Count);
		}

		public string[] RackGetAvailable()
		{
			return this.racks.Keys.ToArray();
		}

		public Rack RackGetStructure(string rackId)
		{
			return this.Entry(rackId).Layout;
		}

		public int RackCountPlaces(string rackId)
		{
			return this.Entry(rackId).Layout.Blocks.SelectMany(b => b.Levels).SelectMany(l => l.Bins).Sum(b => b.Depth);
		}

		/// <summary>
		/// Enables or disables the rack, or the block, its level or that level's bin when named.
		/// </summary>
		public bool MaintenanceEnable(bool enabled, string rackId, string blockId = null, int? level = null, int? span = null)
		{
			Rack layout = this.Entry(rackId).Layout;
			if (blockId == null)
			{
				layout.Enabled = enabled;
				return true;
			}
			Block block = layout[blockId];
			if (block == null)
			{
				return false;
			}
			if (!level.HasValue)
			{
				block.Enabled = enabled;
				return true;
			}
			Lvl lvl = block[level.Value];
			if (lvl == null)
			{
				return false;
			}
			if (!span.HasValue)
			{
				lvl.Enabled = enabled;
				return true;
			}
			Bin bin = lvl[span.Value];
			if (bin == null)
			{
				return false;
			}
			bin.Enabled = enabled;
			return true;
		}

		/// <summary>
		/// Enables or disables the named rail, or its lift when one is named.
		/// </summary>
		public bool MaintenanceEnableStruct(bool enabled, string rackId, string railId = null, string liftId = null)
		{
			Rack layout = this.Entry(rackId).Layout;
			Rail rail = railId == null ? null : layout.GetRail(railId);
			if (rail == null)
			{
				return false;
			}
			if (liftId == null)
			{
				rail.Enabled = enabled;
				return true;
			}
			Lift lift = rail.GetLift(liftId);
			if (lift == null)
			{
				return false;
			}
			lift.Enabled = enabled;
			return true;
		}

		public void Dispose()
		{
		}
	}
}
