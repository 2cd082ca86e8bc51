// Stand-in for the AutoMAG warehouse server, which drives the rack's machines and is not rebuilt:
// transport tasks kept as AlgorithmMoves on the predicted RackState, an emulator that plays the
// machines by applying them to the current state, and time estimates worked out from the moves.
using System;
using System.Collections.Generic;
using System.Linq;
using Think.Renmedor.AutoMAG.API.Enums;
using Think.Renmedor.AutoMAG.API.Types;
using Think.Renmedor.AutoMAG.API.Types.Structure;

namespace Think.Renmedor.AutoMAG.API.StandIn
{
	public sealed partial class AutoMagStandIn
	{
		/// <summary>
		/// A recorded task: its move, its description and its estimate in seconds.
		/// </summary>
		private sealed class TaskEntry
		{
			public RackEntry Owner { get; set; }

			public AlgorithmMove Move { get; set; }

			public TransportTaskDescription Description { get; set; }

			public double Estimate { get; set; }
		}

		/// <summary>
		/// Every rack's tasks, in creation order.
		/// </summary>
		private readonly List<TaskEntry> tasks = new List<TaskEntry>();

		private bool emulator;

		private float timeScale = 1;

		private IEnumerable<TaskEntry> Pending(RackEntry entry)
		{
			return this.tasks.Where(t => t.Owner == entry && t.Description.State == TransportTaskState.Pending);
		}

		private TaskEntry Task(Guid id)
		{
			return this.tasks.FirstOrDefault(t => t.Description.Id == id);
		}

		/// <summary>
		/// A copy of state with the move applied, or null when the move does not apply.
		/// </summary>
		private static RackState Applied(Rack layout, RackState state, AlgorithmMove move)
		{
			RackState next = RackState.FromJson(state.ToJson());
			try
			{
				return next.ApplyState(layout, move) ? next : null;
			}
			catch (AutoMAGException)
			{
				return null;
			}
		}

		/// <summary>
		/// The rail a move runs on: the named rail, else the rail of the lift.
		/// </summary>
		private static Rail RailOf(Rack layout, string railId, string liftId)
		{
			return railId != null ? layout.GetRail(railId) : layout.Rails.FirstOrDefault(r => r.Lifts.Any(l => l.Id == liftId));
		}

		/// <summary>
		/// The level a move starts at; a load starts from its lift at the destination's level.
		/// </summary>
		private static int SourceLevel(AlgorithmMove move)
		{
			return move.TaskType == TransportTaskType.Load ? move.DestinationLevel : move.SourceLevel;
		}

		/// <summary>
		/// The level a move ends at; an unload ends at its lift at the source's level.
		/// </summary>
		private static int DestinationLevel(AlgorithmMove move)
		{
			return move.TaskType == TransportTaskType.Unload ? move.SourceLevel : move.DestinationLevel;
		}

		/// <summary>
		/// Seconds: the spans plus the levels between the move's two ends, plus 2 for pick and put;
		/// a lift end stands at the lift's span and at the other end's level.
		/// </summary>
		private static double Estimate(Rail rail, AlgorithmMove move)
		{
			if (move.TaskType == TransportTaskType.MoveToPoint)
			{
				return 2;
			}
			int liftSpan = rail?.Lifts.FirstOrDefault(l => l.Id == move.LiftId)?.Span ?? 0;
			int sourceSpan = move.TaskType == TransportTaskType.Load ? liftSpan : move.SourceSpan;
			int destinationSpan = move.TaskType == TransportTaskType.Unload ? liftSpan : move.DestinationSpan;
			return Math.Abs(sourceSpan - destinationSpan) + Math.Abs(SourceLevel(move) - DestinationLevel(move)) + 2;
		}

		/// <summary>
		/// Applies the moves in order to state, each pulled after the ones before were applied, and
		/// records each as a pending task when record is set. Stops at the first move that is
		/// missing (null) or does not apply, and then returns false.
		/// </summary>
		private bool Make(RackEntry entry, RackState state, IEnumerable<AlgorithmMove> moves, bool record, List<Guid> ids, out double time)
		{
			Rack layout = entry.Layout;
			time = 0;
			foreach (AlgorithmMove move in moves)
			{
				if (move == null)
				{
					return false;
				}
				Rail rail = RailOf(layout, move.RailId, move.LiftId);
				bool takes = record && (move.TaskType == TransportTaskType.Unload || move.TaskType == TransportTaskType.Reorganize);
				bool puts = record && (move.TaskType == TransportTaskType.Load || move.TaskType == TransportTaskType.Reorganize);
				Container taken, put;
				try
				{
					// The container at the rail's end before the move, and the one put there by it.
					taken = takes && rail != null ? state.GetContainer(layout, move.SourceLevel, move.SourceSpan, move.SourceBlock, rail.Id) : null;
					if (!state.ApplyState(layout, move))
					{
						return false;
					}
					put = puts ? state.GetContainer(layout, move.DestinationLevel, move.DestinationSpan, move.DestinationBlock, rail.Id) : null;
				}
				catch (AutoMAGException)
				{
					return false;
				}
				double estimate = Estimate(rail, move);
				time += estimate;
				if (!record)
				{
					continue;
				}

				Container container = taken ?? new Container { Id = move.ContainerId, Code = move.ContainerCode, Description = move.ContainerDescription, Data = move.ContainerData };
				var task = new TaskEntry
				{
					Owner = entry,
					Move = move,
					Estimate = estimate,
					Description = new TransportTaskDescription
					{
						Id = Guid.NewGuid(),
						RackId = layout.Id,
						RailId = rail?.Id,
						Created = DateTime.Now,
						State = TransportTaskState.Pending,
						TaskType = move.TaskType,
						SourceBlock = move.SourceBlock,
						DestinationBlock = move.DestinationBlock,
						SourceDepth = taken?.Position ?? 0,
						DestinationDepth = put?.Position ?? 0,
						ContainerId = container.Id,
						ContainerCode = container.Code,
						ContainerDescription = container.Description,
						ContainerData = container.Data,
						SourceMHA = move.SourceMHA,
						DestinationMHA = move.DestinationMHA,
						MoverUnloadId = rail?.Movers.FirstOrDefault(m => m.Levels.Contains(SourceLevel(move)))?.Id,
						MoverLoadId = rail?.Movers.FirstOrDefault(m => m.Levels.Contains(DestinationLevel(move)))?.Id
					}
				};
				this.tasks.Add(task);
				ids.Add(task.Description.Id);
				if (this.emulator)
				{
					this.Execute(task);
				}
			}
			return true;
		}

		/// <summary>
		/// Records the moves as tasks on the predicted state after all pending tasks; ids are the
		/// tasks made, and false tells that a move could not be made.
		/// </summary>
		private bool Record(string rackId, Func<Rack, RackState, IEnumerable<AlgorithmMove>> moves, out Guid[] ids)
		{
			RackEntry entry = this.Entry(rackId);
			RackState state = this.Predicted(entry, Guid.Empty);
			var made = new List<Guid>();
			bool done = this.Make(entry, state, moves(entry.Layout, state), true, made, out _);
			ids = made.ToArray();
			return done;
		}

		private Guid RecordOne(string rackId, Func<Rack, RackState, IEnumerable<AlgorithmMove>> moves)
		{
			return this.Record(rackId, moves, out Guid[] ids) ? ids[0] : Guid.Empty;
		}

		private Guid[] RecordAll(string rackId, Func<Rack, RackState, IEnumerable<AlgorithmMove>> moves)
		{
			return this.Record(rackId, moves, out Guid[] ids) ? ids : null;
		}

		private Guid[] RecordMade(string rackId, Func<Rack, RackState, IEnumerable<AlgorithmMove>> moves)
		{
			this.Record(rackId, moves, out Guid[] ids);
			return ids;
		}

		/// <summary>
		/// Makes the moves on the given content (null or empty: the predicted state after all
		/// pending tasks) without recording them; null when a move cannot be applied.
		/// </summary>
		private TimeMatrixData Predict(string rackId, RackContent[] content, Func<Rack, RackState, IEnumerable<AlgorithmMove>> moves)
		{
			RackEntry entry = this.Entry(rackId);
			RackState state;
			try
			{
				if (content == null || content.Length == 0)
				{
					state = this.Predicted(entry, Guid.Empty);
				}
				else if (!RackState.TryCreateFromRackContent(entry.Layout, content, out state))
				{
					return null;
				}
			}
			catch (AutoMAGException)
			{
				return null;
			}
			if (!this.Make(entry, state, moves(entry.Layout, state), false, new List<Guid>(), out double time))
			{
				return null;
			}
			return new TimeMatrixData { Time = time, PredictedState = state.GetContent(entry.Layout) };
		}

		/// <summary>
		/// Plays the machines for one task: applies it to the current state.
		/// </summary>
		private void Execute(TaskEntry task)
		{
			task.Description.StartDate = DateTime.Now;
			task.Description.EndDate = task.Description.StartDate.Value.AddSeconds(task.Estimate / this.timeScale);
			RackState next = Applied(task.Owner.Layout, task.Owner.State, task.Move);
			if (next != null)
			{
				task.Owner.State = next;
			}
			task.Description.State = next != null ? TransportTaskState.Done : TransportTaskState.Error;
		}

		private static RackPosition At(string blockId, int level, int span)
		{
			return new RackPosition { BlockId = blockId, Level = level, Span = span };
		}

		/// <summary>
		/// Every bin of the blocks, by block Order, level and span.
		/// </summary>
		private static IEnumerable<RackPosition> Places(IEnumerable<Block> blocks)
		{
			return
				from b in blocks.OrderBy(x => x.Order)
				from l in b.Levels.OrderBy(x => x.Level)
				from bin in l.Bins.OrderBy(x => x.Span)
				select At(b.Id, l.Level, bin.Span);
		}

		private static AlgorithmMove Move(TransportTaskType type, string sourceMHA, string destinationMHA, string railId, string liftId, RackPosition source, RackPosition destination, string containerId = null, string containerCode = null, string containerDescription = null, string containerData = null)
		{
			if ((source == null && type != TransportTaskType.Load) || (destination == null && type != TransportTaskType.Unload))
			{
				return null;
			}
			return new AlgorithmMove
			{
				TaskType = type,
				SourceMHA = sourceMHA,
				DestinationMHA = destinationMHA,
				RailId = railId,
				LiftId = liftId,
				SourceBlock = source?.BlockId,
				SourceLevel = source?.Level ?? 0,
				SourceSpan = source?.Span ?? 0,
				DestinationBlock = destination?.BlockId,
				DestinationLevel = destination?.Level ?? 0,
				DestinationSpan = destination?.Span ?? 0,
				ContainerId = containerId,
				ContainerCode = containerCode,
				ContainerDescription = containerDescription,
				ContainerData = containerData
			};
		}

		/// <summary>
		/// The first place, by block Order, level and span, where the lift can store.
		/// </summary>
		private static RackPosition StorePlace(Rack layout, RackState state, string liftId)
		{
			return Places(layout.Blocks).FirstOrDefault(p => state.CanStoreLift(layout, p.Level, p.Span, p.BlockId, liftId));
		}

		/// <summary>
		/// The first place where the container is available for the rail.
		/// </summary>
		private static RackPosition Source(Rack layout, RackState state, string railId, string containerId)
		{
			return state.GetContent(layout, railId).FirstOrDefault(c => c.Id == containerId && c.Available);
		}

		private static IEnumerable<AlgorithmMove> FillMoves(Rack layout, RackState state, string railId, string[] containerIds, RackPosition destination)
		{
			foreach (string containerId in containerIds)
			{
				yield return Move(TransportTaskType.Reorganize, null, null, railId, null, Source(layout, state, railId, containerId), destination);
			}
		}

		private static IEnumerable<AlgorithmMove> MatchMoves(Rack layout, RackState state, string railId, RackContent[] content)
		{
			foreach (RackContent wanted in content)
			{
				BinState bin = state[wanted.BlockId, false]?[wanted.Level, false]?[wanted.Span, false];
				if (bin == null || !bin.Containers.Any(c => c.Id == wanted.Id))
				{
					yield return Move(TransportTaskType.Reorganize, null, null, railId, null, Source(layout, state, railId, wanted.Id), wanted);
				}
			}
		}

		/// <summary>
		/// For each mixed bin of the rail's blocks, the container at the rail's end goes to the first
		/// empty bin of those blocks.
		/// </summary>
		private static IEnumerable<AlgorithmMove> ReorganizeMoves(Rack layout, RackState state, string railId)
		{
			Rail rail = layout.GetRail(railId);
			Block[] blocks = rail == null ? new Block[0] : new[] { rail.BlockADefinition, rail.BlockBDefinition }.Where(b => b != null).ToArray();
			List<RackPosition> mixed = Places(blocks).Where(p => state[p.BlockId][p.Level][p.Span].IsMixed()).ToList();
			foreach (RackPosition source in mixed)
			{
				RackPosition destination = Places(blocks).FirstOrDefault(p => state.IsEmpty(layout, p.Level, p.Span, p.BlockId));
				yield return Move(TransportTaskType.Reorganize, null, null, railId, null, source, destination);
			}
		}

		public void EmulatorTimeScale(float scale)
		{
			this.timeScale = scale;
		}

		/// <summary>
		/// While enabled, every pending task, and each new one as it is recorded, is carried out.
		/// </summary>
		public void EmulatorEnable(bool enable)
		{
			this.emulator = enable;
			if (enable)
			{
				foreach (TaskEntry task in this.tasks.Where(t => t.Description.State == TransportTaskState.Pending).ToList())
				{
					this.Execute(task);
				}
			}
		}

		/// <summary>
		/// The stand-in keeps no stored matrix: estimates are worked out when asked.
		/// </summary>
		public void MatrixRefresh(string rackId)
		{
			this.Entry(rackId);
		}

		public double MatrixTaskRealTime(Guid id)
		{
			TransportTaskDescription d = this.Task(id)?.Description;
			return d != null && d.State == TransportTaskState.Done ? (d.EndDate.Value - d.StartDate.Value).TotalSeconds : 0;
		}

		public double MatrixTaskPredictTime(Guid id)
		{
			TaskEntry task = this.Task(id);
			if (task == null)
			{
				return 0;
			}
			return task.Description.State == TransportTaskState.Done ? this.MatrixTaskRealTime(id) : task.Estimate;
		}

		public TimeMatrixData MatrixTaskLoadContainerPredictTime(string rackId, string liftId, int level, int span, string blockId, RackContent[] state, string containerCode = null, string containerDescription = null, string containerData = null)
		{
			return this.MatrixTaskLoadContainerPredictTime(rackId, null, null, liftId, level, span, blockId, state, containerCode, containerDescription, containerData);
		}

		public TimeMatrixData MatrixTaskLoadContainerPredictTime(string rackId, string sourceMHA, string destinationMHA, string liftId, int level, int span, string blockId, RackContent[] state, string containerCode = null, string containerDescription = null, string containerData = null)
		{
			return this.Predict(rackId, state, (r, s) => new[] { Move(TransportTaskType.Load, sourceMHA, destinationMHA, null, liftId, null, At(blockId, level, span), null, containerCode, containerDescription, containerData) });
		}

		public TimeMatrixData MatrixTaskLoadContainerPredictTime(string rackId, string liftId, string containerId, RackContent[] state, string containerCode = null, string containerDescription = null, string containerData = null)
		{
			return this.MatrixTaskLoadContainerPredictTime(rackId, null, null, liftId, containerId, state, containerCode, containerDescription, containerData);
		}

		public TimeMatrixData MatrixTaskLoadContainerPredictTime(string rackId, string sourceMHA, string destinationMHA, string liftId, string containerId, RackContent[] state, string containerCode = null, string containerDescription = null, string containerData = null)
		{
			return this.Predict(rackId, state, (r, s) => new[] { Move(TransportTaskType.Load, sourceMHA, destinationMHA, null, liftId, null, StorePlace(r, s, liftId), containerId, containerCode, containerDescription, containerData) });
		}

		public TimeMatrixData MatrixTaskUnLoadContainerPredictTime(string rackId, string liftId, int level, int span, string blockId, RackContent[] state)
		{
			return this.MatrixTaskUnLoadContainerPredictTime(rackId, null, null, liftId, level, span, blockId, state);
		}

		public TimeMatrixData MatrixTaskUnLoadContainerPredictTime(string rackId, string sourceMHA, string destinationMHA, string liftId, int level, int span, string blockId, RackContent[] state)
		{
			return this.Predict(rackId, state, (r, s) => new[] { Move(TransportTaskType.Unload, sourceMHA, destinationMHA, null, liftId, At(blockId, level, span), null) });
		}

		public TimeMatrixData MatrixTaskUnLoadContainerPredictTime(string rackId, string liftId, string containerId, RackContent[] state, string containerCode = null, string containerDescription = null, string containerData = null)
		{
			return this.MatrixTaskUnLoadContainerPredictTime(rackId, null, null, liftId, containerId, state, containerCode, containerDescription, containerData);
		}

		public TimeMatrixData MatrixTaskUnLoadContainerPredictTime(string rackId, string sourceMHA, string destinationMHA, string liftId, string containerId, RackContent[] state, string containerCode = null, string containerDescription = null, string containerData = null)
		{
			return this.Predict(rackId, state, (r, s) => new[] { Move(TransportTaskType.Unload, sourceMHA, destinationMHA, null, liftId, Source(r, s, RailOf(r, null, liftId)?.Id, containerId), null) });
		}

		public TimeMatrixData MatrixTaskMoveContainerPredictTime(string rackId, string railId, int sourceLevel, int sourceSpan, string sourceBlockId, int destinationLevel, int destinationSpan, string destinationBlockId, RackContent[] state)
		{
			return this.MatrixTaskMoveContainerPredictTime(rackId, null, null, railId, sourceLevel, sourceSpan, sourceBlockId, destinationLevel, destinationSpan, destinationBlockId, state);
		}

		public TimeMatrixData MatrixTaskMoveContainerPredictTime(string rackId, string sourceMHA, string destinationMHA, string railId, int sourceLevel, int sourceSpan, string sourceBlockId, int destinationLevel, int destinationSpan, string destinationBlockId, RackContent[] state)
		{
			return this.Predict(rackId, state, (r, s) => new[] { Move(TransportTaskType.Reorganize, sourceMHA, destinationMHA, railId, null, At(sourceBlockId, sourceLevel, sourceSpan), At(destinationBlockId, destinationLevel, destinationSpan)) });
		}

		public TimeMatrixData MatrixTaskMoveContainerPredictTime(string rackId, string railId, string containerId, int destinationLevel, int destinationSpan, string destinationBlockId, RackContent[] state)
		{
			return this.MatrixTaskMoveContainerPredictTime(rackId, null, null, railId, containerId, destinationLevel, destinationSpan, destinationBlockId, state);
		}

		public TimeMatrixData MatrixTaskMoveContainerPredictTime(string rackId, string sourceMHA, string destinationMHA, string railId, string containerId, int destinationLevel, int destinationSpan, string destinationBlockId, RackContent[] state)
		{
			return this.Predict(rackId, state, (r, s) => new[] { Move(TransportTaskType.Reorganize, sourceMHA, destinationMHA, railId, null, Source(r, s, railId, containerId), At(destinationBlockId, destinationLevel, destinationSpan)) });
		}

		public TimeMatrixData MatrixTaskToFillChannelPredictTime(string rackId, string railId, string[] containerIds, int destinationLevel, int destinationSpan, string destinationBlockId, RackContent[] state)
		{
			return this.Predict(rackId, state, (r, s) => FillMoves(r, s, railId, containerIds, At(destinationBlockId, destinationLevel, destinationSpan)));
		}

		public TimeMatrixData MatrixTaskToMatchContent(string rackId, string railId, RackContent[] content, RackContent[] state)
		{
			return this.Predict(rackId, state, (r, s) => MatchMoves(r, s, railId, content));
		}

		public TimeMatrixData MatrixTaskReorganizeRackPredictTime(string rackId, string railId, RackContent[] state)
		{
			return this.Predict(rackId, state, (r, s) => ReorganizeMoves(r, s, railId));
		}

		/// <summary>
		/// A MoveToPoint task between two points; the rack state does not change.
		/// </summary>
		public Guid TaskMoveContainerBetweenMHA(string rackId, string sourceMHA, string destinationMHA, string containerId, string containerCode = null, string containerDescription = null, string containerData = null)
		{
			return this.RecordOne(rackId, (r, s) => new[] { new AlgorithmMove { TaskType = TransportTaskType.MoveToPoint, SourceMHA = sourceMHA, DestinationMHA = destinationMHA, ContainerId = containerId, ContainerCode = containerCode, ContainerDescription = containerDescription, ContainerData = containerData } });
		}

		public Guid TaskLoadContainer(string rackId, string liftId, string containerId, int level, int span, string blockId, string containerCode = null, string containerDescription = null, string containerData = null)
		{
			return this.TaskLoadContainer(rackId, null, null, liftId, containerId, level, span, blockId, containerCode, containerDescription, containerData);
		}

		public Guid TaskLoadContainer(string rackId, string sourceMHA, string destinationMHA, string liftId, string containerId, int level, int span, string blockId, string containerCode = null, string containerDescription = null, string containerData = null)
		{
			return this.RecordOne(rackId, (r, s) => new[] { Move(TransportTaskType.Load, sourceMHA, destinationMHA, null, liftId, null, At(blockId, level, span), containerId, containerCode, containerDescription, containerData) });
		}

		public Guid[] TaskLoadContainer(string rackId, string liftId, string containerId, string containerCode = null, string containerDescription = null, string containerData = null)
		{
			return this.TaskLoadContainer(rackId, null, null, liftId, containerId, containerCode, containerDescription, containerData);
		}

		public Guid[] TaskLoadContainer(string rackId, string sourceMHA, string destinationMHA, string liftId, string containerId, string containerCode = null, string containerDescription = null, string containerData = null)
		{
			return this.RecordAll(rackId, (r, s) => new[] { Move(TransportTaskType.Load, sourceMHA, destinationMHA, null, liftId, null, StorePlace(r, s, liftId), containerId, containerCode, containerDescription, containerData) });
		}

		public Guid TaskUnLoadContainer(string rackId, string liftId, int level, int span, string blockId)
		{
			return this.TaskUnLoadContainer(rackId, null, null, liftId, level, span, blockId);
		}

		public Guid TaskUnLoadContainer(string rackId, string sourceMHA, string destinationMHA, string liftId, int level, int span, string blockId)
		{
			return this.RecordOne(rackId, (r, s) => new[] { Move(TransportTaskType.Unload, sourceMHA, destinationMHA, null, liftId, At(blockId, level, span), null) });
		}

		public Guid[] TaskUnLoadContainer(string rackId, string liftId, string containerId, string containerCode = null, string containerDescription = null, string containerData = null)
		{
			return this.TaskUnLoadContainer(rackId, null, null, liftId, containerId, containerCode, containerDescription, containerData);
		}

		public Guid[] TaskUnLoadContainer(string rackId, string sourceMHA, string destinationMHA, string liftId, string containerId, string containerCode = null, string containerDescription = null, string containerData = null)
		{
			return this.RecordAll(rackId, (r, s) => new[] { Move(TransportTaskType.Unload, sourceMHA, destinationMHA, null, liftId, Source(r, s, RailOf(r, null, liftId)?.Id, containerId), null) });
		}

		public Guid TaskMoveContainer(string rackId, string railId, int sourceLevel, int sourceSpan, string sourceBlockId, int destinationLevel, int destinationSpan, string destinationBlockId)
		{
			return this.TaskMoveContainer(rackId, null, null, railId, sourceLevel, sourceSpan, sourceBlockId, destinationLevel, destinationSpan, destinationBlockId);
		}

		public Guid TaskMoveContainer(string rackId, string sourceMHA, string destinationMHA, string railId, int sourceLevel, int sourceSpan, string sourceBlockId, int destinationLevel, int destinationSpan, string destinationBlockId)
		{
			return this.RecordOne(rackId, (r, s) => new[] { Move(TransportTaskType.Reorganize, sourceMHA, destinationMHA, railId, null, At(sourceBlockId, sourceLevel, sourceSpan), At(destinationBlockId, destinationLevel, destinationSpan)) });
		}

		public Guid TaskMoveContainer(string rackId, string railId, string containerId, int destinationLevel, int destinationSpan, string destinationBlockId)
		{
			return this.TaskMoveContainer(rackId, null, null, railId, containerId, destinationLevel, destinationSpan, destinationBlockId);
		}

		public Guid TaskMoveContainer(string rackId, string sourceMHA, string destinationMHA, string railId, string containerId, int destinationLevel, int destinationSpan, string destinationBlockId)
		{
			return this.RecordOne(rackId, (r, s) => new[] { Move(TransportTaskType.Reorganize, sourceMHA, destinationMHA, railId, null, Source(r, s, railId, containerId), At(destinationBlockId, destinationLevel, destinationSpan)) });
		}

		public Guid[] TaskToFillChannel(string rackId, string railId, string[] containerIds, int destinationLevel, int destinationSpan, string destinationBlockId)
		{
			return this.RecordMade(rackId, (r, s) => FillMoves(r, s, railId, containerIds, At(destinationBlockId, destinationLevel, destinationSpan)));
		}

		public Guid[] TaskToMatchContent(string rackId, string railId, RackContent[] content)
		{
			return this.RecordMade(rackId, (r, s) => MatchMoves(r, s, railId, content));
		}

		public Guid[] TaskReorganizeRack(string rackId, string railId)
		{
			return this.RecordMade(rackId, (r, s) => ReorganizeMoves(r, s, railId));
		}

		public TransportTaskDescription TaskGetDescription(Guid id)
		{
			return this.Task(id)?.Description;
		}

		public TransportTaskState TaskGetState(Guid id)
		{
			return this.Task(id)?.Description.State ?? TransportTaskState.Unknown;
		}

		/// <summary>
		/// A pending task becomes Cancel; any other is left as it is.
		/// </summary>
		public bool TaskCancel(Guid id)
		{
			TaskEntry task = this.Task(id);
			if (task == null || task.Description.State != TransportTaskState.Pending)
			{
				return false;
			}
			task.Description.State = TransportTaskState.Cancel;
			return true;
		}
	}
}
