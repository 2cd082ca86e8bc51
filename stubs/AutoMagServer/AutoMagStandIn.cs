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
	public sealed class AutoMagStandIn : IAutoMAG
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
		/// A copy of the state a question is asked of; the current state is never changed by one.
		/// </summary>
		private RackState Predicted(RackEntry entry, Guid? predicted)
		{
			return RackState.FromJson(entry.State.ToJson());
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
		/// Replaces the current state when the content applies; otherwise the old state stays.
		/// </summary>
		public bool StateImportContent(string rackId, RackContent[] content)
		{
			RackEntry entry = this.Entry(rackId);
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

		public void EmulatorTimeScale(float scale)
		{
			throw new NotImplementedException(nameof(EmulatorTimeScale));
		}

		public void EmulatorEnable(bool enable)
		{
			throw new NotImplementedException(nameof(EmulatorEnable));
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

		public void MatrixRefresh(string rackId)
		{
			throw new NotImplementedException(nameof(MatrixRefresh));
		}

		public double MatrixTaskRealTime(Guid id)
		{
			throw new NotImplementedException(nameof(MatrixTaskRealTime));
		}

		public double MatrixTaskPredictTime(Guid id)
		{
			throw new NotImplementedException(nameof(MatrixTaskPredictTime));
		}

		public TimeMatrixData MatrixTaskLoadContainerPredictTime(string rackId, string liftId, int level, int span, string blockId, RackContent[] state, string containerCode = null, string containerDescription = null, string containerData = null)
		{
			throw new NotImplementedException(nameof(MatrixTaskLoadContainerPredictTime));
		}

		public TimeMatrixData MatrixTaskLoadContainerPredictTime(string rackId, string sourceMHA, string destinationMHA, string liftId, int level, int span, string blockId, RackContent[] state, string containerCode = null, string containerDescription = null, string containerData = null)
		{
			throw new NotImplementedException(nameof(MatrixTaskLoadContainerPredictTime));
		}

		public TimeMatrixData MatrixTaskLoadContainerPredictTime(string rackId, string liftId, string containerId, RackContent[] state, string containerCode = null, string containerDescription = null, string containerData = null)
		{
			throw new NotImplementedException(nameof(MatrixTaskLoadContainerPredictTime));
		}

		public TimeMatrixData MatrixTaskLoadContainerPredictTime(string rackId, string sourceMHA, string destinationMHA, string liftId, string containerId, RackContent[] state, string containerCode = null, string containerDescription = null, string containerData = null)
		{
			throw new NotImplementedException(nameof(MatrixTaskLoadContainerPredictTime));
		}

		public TimeMatrixData MatrixTaskUnLoadContainerPredictTime(string rackId, string liftId, int level, int span, string blockId, RackContent[] state)
		{
			throw new NotImplementedException(nameof(MatrixTaskUnLoadContainerPredictTime));
		}

		public TimeMatrixData MatrixTaskUnLoadContainerPredictTime(string rackId, string sourceMHA, string destinationMHA, string liftId, int level, int span, string blockId, RackContent[] state)
		{
			throw new NotImplementedException(nameof(MatrixTaskUnLoadContainerPredictTime));
		}

		public TimeMatrixData MatrixTaskUnLoadContainerPredictTime(string rackId, string liftId, string containerId, RackContent[] state, string containerCode = null, string containerDescription = null, string containerData = null)
		{
			throw new NotImplementedException(nameof(MatrixTaskUnLoadContainerPredictTime));
		}

		public TimeMatrixData MatrixTaskUnLoadContainerPredictTime(string rackId, string sourceMHA, string destinationMHA, string liftId, string containerId, RackContent[] state, string containerCode = null, string containerDescription = null, string containerData = null)
		{
			throw new NotImplementedException(nameof(MatrixTaskUnLoadContainerPredictTime));
		}

		public TimeMatrixData MatrixTaskMoveContainerPredictTime(string rackId, string railId, int sourceLevel, int sourceSpan, string sourceBlockId, int destinationLevel, int destinationSpan, string destinationBlockId, RackContent[] state)
		{
			throw new NotImplementedException(nameof(MatrixTaskMoveContainerPredictTime));
		}

		public TimeMatrixData MatrixTaskMoveContainerPredictTime(string rackId, string sourceMHA, string destinationMHA, string railId, int sourceLevel, int sourceSpan, string sourceBlockId, int destinationLevel, int destinationSpan, string destinationBlockId, RackContent[] state)
		{
			throw new NotImplementedException(nameof(MatrixTaskMoveContainerPredictTime));
		}

		public TimeMatrixData MatrixTaskMoveContainerPredictTime(string rackId, string railId, string containerId, int destinationLevel, int destinationSpan, string destinationBlockId, RackContent[] state)
		{
			throw new NotImplementedException(nameof(MatrixTaskMoveContainerPredictTime));
		}

		public TimeMatrixData MatrixTaskMoveContainerPredictTime(string rackId, string sourceMHA, string destinationMHA, string railId, string containerId, int destinationLevel, int destinationSpan, string destinationBlockId, RackContent[] state)
		{
			throw new NotImplementedException(nameof(MatrixTaskMoveContainerPredictTime));
		}

		public TimeMatrixData MatrixTaskToFillChannelPredictTime(string rackId, string railId, string[] containerIds, int destinationLevel, int destinationSpan, string destinationBlockId, RackContent[] state)
		{
			throw new NotImplementedException(nameof(MatrixTaskToFillChannelPredictTime));
		}

		public TimeMatrixData MatrixTaskToMatchContent(string rackId, string railId, RackContent[] content, RackContent[] state)
		{
			throw new NotImplementedException(nameof(MatrixTaskToMatchContent));
		}

		public TimeMatrixData MatrixTaskReorganizeRackPredictTime(string rackId, string railId, RackContent[] state)
		{
			throw new NotImplementedException(nameof(MatrixTaskReorganizeRackPredictTime));
		}

		public Guid TaskMoveContainerBetweenMHA(string rackId, string sourceMHA, string destinationMHA, string containerId, string containerCode = null, string containerDescription = null, string containerData = null)
		{
			throw new NotImplementedException(nameof(TaskMoveContainerBetweenMHA));
		}

		public Guid TaskLoadContainer(string rackId, string liftId, string containerId, int level, int span, string blockId, string containerCode = null, string containerDescription = null, string containerData = null)
		{
			throw new NotImplementedException(nameof(TaskLoadContainer));
		}

		public Guid TaskLoadContainer(string rackId, string sourceMHA, string destinationMHA, string liftId, string containerId, int level, int span, string blockId, string containerCode = null, string containerDescription = null, string containerData = null)
		{
			throw new NotImplementedException(nameof(TaskLoadContainer));
		}

		public Guid[] TaskLoadContainer(string rackId, string liftId, string containerId, string containerCode = null, string containerDescription = null, string containerData = null)
		{
			throw new NotImplementedException(nameof(TaskLoadContainer));
		}

		public Guid[] TaskLoadContainer(string rackId, string sourceMHA, string destinationMHA, string liftId, string containerId, string containerCode = null, string containerDescription = null, string containerData = null)
		{
			throw new NotImplementedException(nameof(TaskLoadContainer));
		}

		public Guid TaskUnLoadContainer(string rackId, string liftId, int level, int span, string blockId)
		{
			throw new NotImplementedException(nameof(TaskUnLoadContainer));
		}

		public Guid TaskUnLoadContainer(string rackId, string sourceMHA, string destinationMHA, string liftId, int level, int span, string blockId)
		{
			throw new NotImplementedException(nameof(TaskUnLoadContainer));
		}

		public Guid[] TaskUnLoadContainer(string rackId, string liftId, string containerId, string containerCode = null, string containerDescription = null, string containerData = null)
		{
			throw new NotImplementedException(nameof(TaskUnLoadContainer));
		}

		public Guid[] TaskUnLoadContainer(string rackId, string sourceMHA, string destinationMHA, string liftId, string containerId, string containerCode = null, string containerDescription = null, string containerData = null)
		{
			throw new NotImplementedException(nameof(TaskUnLoadContainer));
		}

		public Guid TaskMoveContainer(string rackId, string railId, int sourceLevel, int sourceSpan, string sourceBlockId, int destinationLevel, int destinationSpan, string destinationBlockId)
		{
			throw new NotImplementedException(nameof(TaskMoveContainer));
		}

		public Guid TaskMoveContainer(string rackId, string sourceMHA, string destinationMHA, string railId, int sourceLevel, int sourceSpan, string sourceBlockId, int destinationLevel, int destinationSpan, string destinationBlockId)
		{
			throw new NotImplementedException(nameof(TaskMoveContainer));
		}

		public Guid TaskMoveContainer(string rackId, string railId, string containerId, int destinationLevel, int destinationSpan, string destinationBlockId)
		{
			throw new NotImplementedException(nameof(TaskMoveContainer));
		}

		public Guid TaskMoveContainer(string rackId, string sourceMHA, string destinationMHA, string railId, string containerId, int destinationLevel, int destinationSpan, string destinationBlockId)
		{
			throw new NotImplementedException(nameof(TaskMoveContainer));
		}

		public Guid[] TaskToFillChannel(string rackId, string railId, string[] containerIds, int destinationLevel, int destinationSpan, string destinationBlockId)
		{
			throw new NotImplementedException(nameof(TaskToFillChannel));
		}

		public Guid[] TaskToMatchContent(string rackId, string railId, RackContent[] content)
		{
			throw new NotImplementedException(nameof(TaskToMatchContent));
		}

		public Guid[] TaskReorganizeRack(string rackId, string railId)
		{
			throw new NotImplementedException(nameof(TaskReorganizeRack));
		}

		public TransportTaskDescription TaskGetDescription(Guid id)
		{
			throw new NotImplementedException(nameof(TaskGetDescription));
		}

		public TransportTaskState TaskGetState(Guid id)
		{
			throw new NotImplementedException(nameof(TaskGetState));
		}

		public bool TaskCancel(Guid id)
		{
			throw new NotImplementedException(nameof(TaskCancel));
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
