using System;
using System.ServiceModel;
using System.ComponentModel;

using Think;
using Think.Net;
using Think.RPC.Client;

using Think.Renmedor.AutoMAG.API.Types;

namespace Think.Renmedor.AutoMAG.API
{
	/// <summary>
	/// API providing convinient way to manage AutoMAG racks
	/// witch state sanity checks.
	/// </summary>
	[Description("API providing convinient way to manage AutoMAG racks witch state sanity checks.")]
	[ServiceContract(Name = "automag.json")]
	public interface IAutoMAG : IDisposable
	{
		/// <summary>
		/// Check if container can be picked up from rack.
		/// </summary>
		/// <param name="rackId">Rack Id.</param>
		/// <param name="railId">Rail Id.</param>
		/// <param name="level">Level on rack.</param>
		/// <param name="span">Span at which container is stored.</param>
		/// <param name="blockId">Block in which container is located.</param>
		/// <param name="position">Position of container inside of bin. If <code>0</code> or <code>null</code> check first stored (max position).</param>
		/// <param name="predicted">Predicted state after task. If <code>null</code> current state is considered if empty predicted state after all tasks.</param>
		/// <returns>Return <code>true</code> if container can be picked up.</returns>
		[OperationContract]
		[Description("Check if container can be picked up from rack.")]
		[return: Description("Return <code>true</code> if container can be picked up.")]
		bool StateCanGet(
			[Description("Rack Id.")] string rackId,
			[Description("Rail Id.")] string railId,
			[Description("Level on rack.")] int level,
			[Description("Span at which container is stored.")] int span,
			[Description("Block in which container is located.")] string blockId,
			[Description("Position of container inside of bin. If 0 or null check first stored (max position).")] int? position,
			[Description("Predicted state after task. If null current state is considered if empty predicted state after all tasks.")] Guid? predicted
			);

		/// <summary>
		/// Check if container can be put onto storage position in rack from rack.
		/// </summary>
		/// <param name="rackId">Rack Id.</param>
		/// <param name="railId">Rail Id.</param>
		/// <param name="level">Level on rack.</param>
		/// <param name="span">Span at which container should be stored.</param>
		/// <param name="blockId">Block in which container should be located.</param>
		/// <param name="predicted">Predicted state after task. If <code>null</code> current state is considered if empty predicted state after all tasks.</param>
		/// <returns>Return <code>true</code> if container can be stored at provided location.</returns>
		[OperationContract]
		[Description("Check if container can be put onto storage position in rack from rack.")]
		[return: Description("Return <code>true</code> if container can be stored at provided location.")]
		bool StateCanStore(
			[Description("Rack Id.")] string rackId,
			[Description("Rail Id.")] string railId,
			[Description("Level on rack.")] int level,
			[Description("Span at which container should be stored.")] int span,
			[Description("Block in which container should be located.")] string blockId,
			[Description("Predicted state after task. If null current state is considered if empty predicted state after all tasks.")] Guid? predicted
			);

		/// <summary>
		/// Check if cell in rack is empty or not.
		/// </summary>
		/// <param name="rackId">Rack Id.</param>
		/// <param name="level">Level on rack.</param>
		/// <param name="span">Span at which container should be stored.</param>
		/// <param name="position">Position of container inside of bin.</param>
		/// <param name="blockId">Block in which container should be located.</param>
		/// <param name="predicted">Predicted state after task. If <code>null</code> current state is considered if empty predicted state after all tasks.</param>
		/// <returns>Return <code>true</code> if cell is empty.</returns>
		[OperationContract]
		[Description("Check if cell in rack is empty or not.")]
		[return: Description("Return <code>true</code> if cell is empty.")]
		bool StateIsEmpty(
			[Description("Rack Id.")] string rackId,
			[Description("Level on rack.")] int level,
			[Description("Span at which container should be stored.")] int span,
			[Description("Position of container inside of bin.")] int position,
			[Description("Block in which container should be located.")] string blockId,
			[Description("Predicted state after task. If null current state is considered if empty predicted state after all tasks.")] Guid? predicted
			);

		/// <summary>
		/// Get container id at provided location.
		/// </summary>
		/// <param name="rackId">Rack Id.</param>
		/// <param name="level">Level on rack.</param>
		/// <param name="span">Span at which container is stored.</param>
		/// <param name="blockId">Block in which container is located.</param>
		/// <param name="position">Position of container inside of bin.</param>
		/// <param name="predicted">Predicted state after task. If <code>null</code> current state is considered if empty predicted state after all tasks.</param>
		/// <returns>Return <code>true</code> if container can be picked up.</returns>
		[OperationContract(Name = "StateGetContainerIdPos")]
		[Description("Get container id at provided location.")]
		[return: Description("Return <code>true</code> if container can be picked up.")]
		string StateGetContainerId(
			[Description("Rack Id.")] string rackId,
			[Description("Level on rack.")] int level,
			[Description("Span at which container is stored.")] int span,
			[Description("Block in which container is located.")] string blockId,
			[Description("Position of container inside of bin.")] int position,
			[Description("Predicted state after task. If null current state is considered if empty predicted state after all tasks.")] Guid? predicted
			);

		/// <summary>
		/// Get container id at provided location.
		/// </summary>
		/// <param name="rackId">Rack Id.</param>
		/// <param name="level">Level on rack.</param>
		/// <param name="span">Span at which container is stored.</param>
		/// <param name="blockId">Block in which container is located.</param>
		/// <param name="railId">Rail from which to look for container.</param>
		/// <param name="predicted">Predicted state after task. If <code>null</code> current state is considered if empty predicted state after all tasks.</param>
		/// <returns>Return <code>true</code> if container can be picked up.</returns>
		[OperationContract]
		[Description("Get container id at provided location.")]
		[return: Description("Return <code>true</code> if container can be picked up.")]
		string StateGetContainerId(
			[Description("Rack Id.")] string rackId,
			[Description("Level on rack.")] int level,
			[Description("Span at which container is stored.")] int span,
			[Description("Block in which container is located.")] string blockId,
			[Description("Rail from which to look for container.")] string railId,
			[Description("Predicted state after task. If null current state is considered if empty predicted state after all tasks.")] Guid? predicted
			);

		/// <summary>
		/// Check if container can be picked up from rack.
		/// </summary>
		/// <param name="rackId">Rack Id.</param>
		/// <param name="railId">Rail Id.</param>
		/// <param name="contentId">Id of container.</param>
		/// <param name="predicted">Predicted state after task. If <code>null</code> current state is considered if empty predicted state after all tasks.</param>
		/// <returns>Return <code>true</code> if at lest one container with provided id can be picked up.</returns>
		[OperationContract]
		[Description("Check if container can be picked up from rack.")]
		[return: Description("Return <code>true</code> if at lest one container with provided id can be picked up.")]
		bool StateIsAvaliable(
			[Description("Rack Id.")] string rackId,
			[Description("Rail Id.")] string railId,
			[Description("Id of container.")] string contentId,
			[Description("Predicted state after task. If null current state is considered if empty predicted state after all tasks.")] Guid? predicted
			);

		/// <summary>
		/// Check if container is available on rack.
		/// </summary>
		/// <param name="rackId">Rack Id.</param>
		/// <param name="contentId">Id of container.</param>
		/// <param name="predicted">Predicted state after task. If <code>null</code> current state is considered if empty predicted state after all tasks.</param>
		/// <returns>Return <code>true</code> if at lest one container with provided id is stored on rack.</returns>
		[OperationContract]
		[Description("Check if container is available on rack.")]
		[return: Description("Return <code>true</code> if at lest one container with provided id is stored on rack.")]
		bool StateIsInStock(
			[Description("Rack Id.")] string rackId,
			[Description("Id of container.")] string contentId,
			[Description("Predicted state after task. If null current state is considered if empty predicted state after all tasks.")] Guid? predicted
			);

		/// <summary>
		/// Get all containers stored on rack.
		/// </summary>
		/// <param name="rackId">Rack Id.</param>
		/// <param name="predicted">Predicted state after task. If <code>null</code> current state is considered if empty predicted state after all tasks.</param>
		/// <returns>Array of all stored containers.</returns>
		[OperationContract]
		[Description("Get all containers stored on rack.")]
		[return: Description("Array of all stored containers.")]
		RackContent[] StateGetContent(
			[Description("Rack Id.")] string rackId,
			[Description("Predicted state after task. If null current state is considered if empty predicted state after all tasks.")] Guid? predicted
			);

		/// <summary>
		/// Perform move inside rack content.<br/><b>Changes are not saved.</b>
		/// </summary>
		/// <param name="rackId">Rack Id.</param>
		/// <param name="content">Rack content to modify.</param>
		/// <param name="move">Move to perform.</param>
		/// <returns>Array of all stored containers after move.</returns>
		[OperationContract]
		[Description("Perform move inside rack content.<br/><b>Changes are not saved.</b>")]
		[return: Description("Array of all stored containers after move.")]
		RackContent[] StateChangeContent(
			[Description("Rack Id.")] string rackId,
			[Description("Rack content to modify.")] RackContent[] content,
			[Description("Move to perform.")] AlgorithmMove move
			);

		/// <summary>
		/// <p>Allows to import rack state into API.</p>
		/// <br/>
		/// <p><b>Do not use in production environment unless necessary. This</b></p>
		/// <p><b>will replace current rack state if there are no tasks pending.</b></p>
		/// </summary>
		/// <param name="rackId">Rack Id.</param>
		/// <param name="content">New rack content.</param>
		/// <returns>Returns <code>true</code> if operation was successful.</returns>
		[OperationContract]
		[Description(
			"Allows to import rack state into API.<br/>" +
			"<br/>\r\n" +
			"<b>Do not use in production environment unless necessary. This</b><br/>" +
			"<b>\r\nwill replace current rack state if there are no tasks pending.</b>")]
		[return: Description("Returns <code>true</code> if operation was successful.")]
		bool StateImportContent(
			[Description("Rack Id.")] string rackId,
			[Description("New rack content.")] RackContent[] content
			);

		/// <summary>
		/// Count all free places inside rack.
		/// </summary>
		/// <param name="rackId">Rack Id.</param>
		/// <param name="predicted">Predicted state after task. If <code>null</code> current state is considered if empty predicted state after all tasks.</param>
		/// <returns>Returns amount of free places inside a rack.</returns>
		[OperationContract]
		[Description("Count all free places inside rack.")]
		[return: Description("Returns amount of free places inside a rack.")]
		int StateCountFreePlaces(
			[Description("Rack Id.")] string rackId,
			[Description("Predicted state after task. If null current state is considered if empty predicted state after all tasks.")] Guid? predicted
			);

		/// <summary>
		/// Count all free places inside rack.
		/// </summary>
		/// <param name="rackId">Rack Id.</param>
		/// <param name="predicted">Predicted state after task. If <code>null</code> current state is considered if empty predicted state after all tasks.</param>
		/// <returns>Returns amount of occupied places inside a rack.</returns>
		[OperationContract]
		[Description("Count all free places inside rack.")]
		[return: Description("Returns amount of occupied places inside a rack.")]
		int StateCountOccupiedPlaces(
			[Description("Rack Id.")] string rackId,
			[Description("Predicted state after task. If null current state is considered if empty predicted state after all tasks.")] Guid? predicted
			);

		/// <summary>
		/// Set emulator time scale.
		/// </summary>
		/// <param name="scale">Enable or disable emulator.</param>
		[OperationContract]
		[Description("Set emulator time scale.")]
		void EmulatorTimeScale(
			[Description("Enable or disable emulator.")] float scale
			);

		/// <summary>
		/// Enable emulator for test environment.
		/// </summary>
		/// <param name="enable">Enable or disable emulator.</param>
		[OperationContract]
		[Description("Enable emulator for test environment.")]
		void EmulatorEnable(
			[Description("Enable or disable emulator.")] bool enable
			);

		/// <summary>
		/// Gel list of available racks.
		/// </summary>
		/// <returns>List of rack identifiers.</returns>
		[OperationContract]
		[Description("Gel list of available racks.")]
		[return: Description("List of rack identifiers.")]
		string[] RackGetAvailable();

		/// <summary>
		/// Get structure of a rack.<br/>
		/// <br/>
		/// This method is for use with visualization modules.
		/// </summary>
		/// <param name="rackId">Rack Id.</param>
		/// <returns>Object containing rack structure.</returns>
		[OperationContract]
		[Description(
			"Get structure of a rack.<br/>" +
			"<br/>" +
			"This method is for use with visualization modules.")]
		[return: Description("Object containing rack structure.")]
		Types.Structure.Rack RackGetStructure(
			[Description("Rack Id.")] string rackId
			);

		/// <summary>
		/// Count all places inside rack.
		/// </summary>
		/// <param name="rackId">Rack Id.</param>
		/// <returns>Returns amount of places inside a rack.</returns>
		[OperationContract]
		[Description("Count all places inside rack.")]
		[return: Description("Returns amount of places inside a rack.")]
		int RackCountPlaces(
			[Description("Rack Id.")] string rackId
			);

		/// <summary>
		/// <p>Rebuild estimated moves time. </p>
		/// <br/>
		/// <p>This process can be slow. Estimations are made based on times</p>
		/// <p>provided in configuration file. Data from matrix are based on</p>
		/// <p>real and estimated data. If real data is available, estimated</p>
		/// <p>values are ignored.</p>
		/// </summary>
		/// <param name="rackId">Rack Id.</param>
		[OperationContract]
		[Description(
			"Rebuild estimated moves time. <br/>" +
			"<br/>\r\n" +
			"This process can be slow. Estimations are made based on times<br/>\r\n" +
			"provided in configuration file. Data from matrix are based on<br/>\r\n" +
			"real and estimated data. If real data is available, estimated<br/>\r\n" +
			"values are ignored.")]
		void MatrixRefresh(
			[Description("Rack Id.")] string rackId
			);

		/// <summary>
		/// Get task time estimate based on real data.
		/// </summary>
		/// <param name="id">Id of task</param>
		/// <returns>Time in seconds if available. If not then <code>0</code>.</returns>
		[OperationContract]
		[Description("Get task time estimate based on real data.")]
		[return: Description("Time in seconds if available. If not then <code>0</code>.")]
		double MatrixTaskRealTime(
			[Description("Id of task")] Guid id
			);

		/// <summary>
		/// Get task time estimate based on real data if<br/>available, if not, estimated value is provided.
		/// </summary>
		/// <param name="id">Id of task</param>
		/// <returns>Time in seconds if available. If not then <code>0</code>.</returns>
		[OperationContract]
		[Description("Get task time estimate based on real data if<br/>available, if not, estimated value is provided.")]
		[return: Description("Time in seconds if available. If not then <code>0</code>.")]
		double MatrixTaskPredictTime(
			[Description("Id of task")] Guid id
			);

		/// <summary>
		/// Create temporary load container task and get time
		/// <p>estimate based on real data if available,</p><p> if not, estimated value is provided.</p>
		/// </summary>
		/// <param name="rackId">Rack Id.</param>
		/// <param name="liftId">Lift Id.</param>
		/// <param name="level">Level on rack.</param>
		/// <param name="span">Span at which container should be stored.</param>
		/// <param name="blockId">Block in which container should be stored.</param>
		/// <param name="state">Content state from which count time. Can be null or empty.</param>
		/// <param name="containerCode">Container bar code.</param>
		/// <param name="containerDescription">Container description.</param>
		/// <param name="containerData">Container data.</param>
		/// <returns>Time in seconds and predicted state if available. If not then <code>null</code>.</returns>
		[OperationContract]
		[Description("Create temporary load container task and get time<br/>" + "estimate based on real data if available,<br/>" + " if not, estimated value is provided.")]
		[return: Description("Time in seconds and predicted state if available. If not then <code>null</code>.")]
		TimeMatrixData MatrixTaskLoadContainerPredictTime(
			[Description("Rack Id.")] string rackId,
			[Description("Lift Id.")] string liftId,
			[Description("Level on rack.")] int level,
			[Description("Span at which container should be stored.")] int span,
			[Description("Block in which container should be stored.")] string blockId,
			[Description("Content state from which count time. Can be null or empty.")] RackContent[] state,
			[Description("Container bar code.")] string containerCode = null,
			[Description("Container description.")] string containerDescription = null,
			[Description("Container data.")] string containerData = null
			);

		/// <summary>
		/// Create temporary load container task and get time
		/// <p>estimate based on real data if available,</p><p> if not, estimated value is provided.</p>
		/// </summary>
		/// <param name="rackId">Rack Id.</param>
		/// <param name="sourceMHA">Source point.</param>
		/// <param name="destinationMHA">Destination point.</param>
		/// <param name="liftId">Lift Id.</param>
		/// <param name="level">Level on rack.</param>
		/// <param name="span">Span at which container should be stored.</param>
		/// <param name="blockId">Block in which container should be stored.</param>
		/// <param name="state">Content state from which count time. Can be null or empty.</param>
		/// <param name="containerCode">Container bar code.</param>
		/// <param name="containerDescription">Container description.</param>
		/// <param name="containerData">Container data.</param>
		/// <returns>Time in seconds and predicted state if available. If not then <code>null</code>.</returns>
		[OperationContract(Name = "MatrixTaskLoadContainerPredictTime_SD")]
		[Description("Create temporary load container task and get time<br/>" + "estimate based on real data if available,<br/>" + " if not, estimated value is provided.")]
		[return: Description("Time in seconds and predicted state if available. If not then <code>null</code>.")]
		TimeMatrixData MatrixTaskLoadContainerPredictTime(
			[Description("Rack Id.")] string rackId,
			[Description("Source point.")] string sourceMHA,
			[Description("Destination point.")] string destinationMHA,
			[Description("Lift Id.")] string liftId,
			[Description("Level on rack.")] int level,
			[Description("Span at which container should be stored.")] int span,
			[Description("Block in which container should be stored.")] string blockId,
			[Description("Content state from which count time. Can be null or empty.")] RackContent[] state,
			[Description("Container bar code.")] string containerCode = null,
			[Description("Container description.")] string containerDescription = null,
			[Description("Container data.")] string containerData = null
			);

		/// <summary>
		/// Create temporary load container tasks and get time
		/// <p>estimate based on real data if available,</p><p> if not, estimated value is provided.</p>
		/// </summary>
		/// <param name="rackId">Rack Id.</param>
		/// <param name="liftId">Lift Id.</param>
		/// <param name="containerId">Id of container to load.</param>
		/// <param name="state">Content state from which count time. Can be null or empty.</param>
		/// <param name="containerCode">Container bar code.</param>
		/// <param name="containerDescription">Container description.</param>
		/// <param name="containerData">Container data.</param>
		/// <returns>Time in seconds and predicted state if available. If not then <code>null</code>.</returns>
		[OperationContract(Name = "MatrixTaskLoadContainerPredictTimeSimple")]
		[Description("Create temporary load container tasks and get time<br/>" + "estimate based on real data if available,<br/>" + " if not, estimated value is provided.")]
		[return: Description("Time in seconds and predicted state if available. If not then <code>null</code>.")]
		TimeMatrixData MatrixTaskLoadContainerPredictTime(
			[Description("Rack Id.")] string rackId,
			[Description("Lift Id.")] string liftId,
			[Description("Id of container to load.")] string containerId,
			[Description("Content state from which count time. Can be null or empty.")] RackContent[] state,
			[Description("Container bar code.")] string containerCode = null,
			[Description("Container description.")] string containerDescription = null,
			[Description("Container data.")] string containerData = null
			);

		/// <summary>
		/// Create temporary load container tasks and get time
		/// <p>estimate based on real data if available,</p><p> if not, estimated value is provided.</p>
		/// </summary>
		/// <param name="rackId">Rack Id.</param>
		/// <param name="sourceMHA">Source point.</param>
		/// <param name="destinationMHA">Destination point.</param>
		/// <param name="liftId">Lift Id.</param>
		/// <param name="containerId">Id of container to load.</param>
		/// <param name="state">Content state from which count time. Can be null or empty.</param>
		/// <param name="containerCode">Container bar code.</param>
		/// <param name="containerDescription">Container description.</param>
		/// <param name="containerData">Container data.</param>
		/// <returns>Time in seconds and predicted state if available. If not then <code>null</code>.</returns>
		[OperationContract(Name = "MatrixTaskLoadContainerPredictTimeSimple_SD")]
		[Description("Create temporary load container tasks and get time<br/>" + "estimate based on real data if available,<br/>" + " if not, estimated value is provided.")]
		[return: Description("Time in seconds and predicted state if available. If not then <code>null</code>.")]
		TimeMatrixData MatrixTaskLoadContainerPredictTime(
			[Description("Rack Id.")] string rackId,
			[Description("Source point.")] string sourceMHA,
			[Description("Destination point.")] string destinationMHA,
			[Description("Lift Id.")] string liftId,
			[Description("Id of container to load.")] string containerId,
			[Description("Content state from which count time. Can be null or empty.")] RackContent[] state,
			[Description("Container bar code.")] string containerCode = null,
			[Description("Container description.")] string containerDescription = null,
			[Description("Container data.")] string containerData = null
			);

		/// <summary>
		/// Create temporary unload container task and get time
		/// <p>estimate based on real data if available,</p>
		/// <p>if not, estimated value is provided.</p>
		/// </summary>
		/// <param name="rackId">Rack Id.</param>
		/// <param name="liftId">Lift Id.</param>
		/// <param name="level">Level on rack.</param>
		/// <param name="span">Span at which container is stored.</param>
		/// <param name="blockId">Block in which container is stored.</param>
		/// <param name="state">Content state from which count time. Can be null or empty.</param>
		/// <returns>Time in seconds and predicted state if available. If not then <code>null</code>.</returns>
		[OperationContract]
		[Description("Create temporary unload container task and get time<br/>" + "estimate based on real data if available,<br/>" + "if not, estimated value is provided.")]
		[return: Description("Time in seconds and predicted state if available. If not then <code>null</code>.")]
		TimeMatrixData MatrixTaskUnLoadContainerPredictTime(
			[Description("Rack Id.")] string rackId,
			[Description("Lift Id.")] string liftId,
			[Description("Level on rack.")] int level,
			[Description("Span at which container is stored.")] int span,
			[Description("Block in which container is stored.")] string blockId,
			[Description("Content state from which count time. Can be null or empty.")] RackContent[] state
			);

		/// <summary>
		/// Create temporary unload container task and get time
		/// <p>estimate based on real data if available,</p>
		/// <p>if not, estimated value is provided.</p>
		/// </summary>
		/// <param name="rackId">Rack Id.</param>
		/// <param name="sourceMHA">Source point.</param>
		/// <param name="destinationMHA">Destination point.</param>
		/// <param name="liftId">Lift Id.</param>
		/// <param name="level">Level on rack.</param>
		/// <param name="span">Span at which container is stored.</param>
		/// <param name="blockId">Block in which container is stored.</param>
		/// <param name="state">Content state from which count time. Can be null or empty.</param>
		/// <returns>Time in seconds and predicted state if available. If not then <code>null</code>.</returns>
		[OperationContract(Name = "MatrixTaskUnLoadContainerPredictTime_SD")]
		[Description("Create temporary unload container task and get time<br/>" + "estimate based on real data if available,<br/>" + "if not, estimated value is provided.")]
		[return: Description("Time in seconds and predicted state if available. If not then <code>null</code>.")]
		TimeMatrixData MatrixTaskUnLoadContainerPredictTime(
			[Description("Rack Id.")] string rackId,
			[Description("Source point.")] string sourceMHA,
			[Description("Destination point.")] string destinationMHA,
			[Description("Lift Id.")] string liftId,
			[Description("Level on rack.")] int level,
			[Description("Span at which container is stored.")] int span,
			[Description("Block in which container is stored.")] string blockId,
			[Description("Content state from which count time. Can be null or empty.")] RackContent[] state
			);

		/// <summary>
		/// Create temporary unload container task and get time
		/// <p>estimate based on real data if available,</p>
		/// <p>if not, estimated value is provided.</p>
		/// </summary>
		/// <param name="rackId">Rack Id.</param>
		/// <param name="liftId">Lift Id.</param>
		/// <param name="containerId">Id of container to unload.</param>
		/// <param name="state">Content state from which count time. Can be null or empty.</param>
		/// <param name="containerCode">Container bar code.</param>
		/// <param name="containerDescription">Container description.</param>
		/// <param name="containerData">Container data.</param>
		/// <returns>Time in seconds and predicted state if available. If not then <code>null</code>.</returns>
		[OperationContract(Name = "MatrixTaskUnLoadContainerPredictTimeSimple")]
		[Description("Create temporary unload container task and get time<br/>" + "estimate based on real data if available,<br/>" + "if not, estimated value is provided.")]
		[return: Description("Time in seconds and predicted state if available. If not then <code>null</code>.")]
		TimeMatrixData MatrixTaskUnLoadContainerPredictTime(
			[Description("Rack Id.")] string rackId,
			[Description("Lift Id.")] string liftId,
			[Description("Id of container to unload.")] string containerId,
			[Description("Content state from which count time. Can be null or empty.")] RackContent[] state,
			[Description("Container bar code.")] string containerCode = null,
			[Description("Container description.")] string containerDescription = null,
			[Description("Container data.")] string containerData = null
			);

		/// <summary>
		/// Create temporary unload container task and get time
		/// <p>estimate based on real data if available,</p>
		/// <p>if not, estimated value is provided.</p>
		/// </summary>
		/// <param name="rackId">Rack Id.</param>
		/// <param name="sourceMHA">Source point.</param>
		/// <param name="destinationMHA">Destination point.</param>
		/// <param name="liftId">Lift Id.</param>
		/// <param name="containerId">Id of container to unload.</param>
		/// <param name="state">Content state from which count time. Can be null or empty.</param>
		/// <param name="containerCode">Container bar code.</param>
		/// <param name="containerDescription">Container description.</param>
		/// <param name="containerData">Container data.</param>
		/// <returns>Time in seconds and predicted state if available. If not then <code>null</code>.</returns>
		[OperationContract(Name = "MatrixTaskUnLoadContainerPredictTimeSimple_SD")]
		[Description("Create temporary unload container task and get time<br/>" + "estimate based on real data if available,<br/>" + "if not, estimated value is provided.")]
		[return: Description("Time in seconds and predicted state if available. If not then <code>null</code>.")]
		TimeMatrixData MatrixTaskUnLoadContainerPredictTime(
			[Description("Rack Id.")] string rackId,
			[Description("Source point.")] string sourceMHA,
			[Description("Destination point.")] string destinationMHA,
			[Description("Lift Id.")] string liftId,
			[Description("Id of container to unload.")] string containerId,
			[Description("Content state from which count time. Can be null or empty.")] RackContent[] state,
			[Description("Container bar code.")] string containerCode = null,
			[Description("Container description.")] string containerDescription = null,
			[Description("Container data.")] string containerData = null
			);

		/// <summary>
		/// Create temporary move container task and get time
		/// <p>estimate based on real data if available,</p>
		/// <p>if not, estimated value is provided.</p>
		/// </summary>
		/// <param name="rackId">Rack Id.</param>
		/// <param name="railId">Rack Id. Used only for same block if block has two rails.</param>
		/// <param name="sourceLevel">Source level on rack.</param>
		/// <param name="sourceSpan">Span at which container is stored.</param>
		/// <param name="sourceBlockId">Side on which container is located.</param>
		/// <param name="destinationLevel">Destination level on rack.</param>
		/// <param name="destinationSpan">Span at which container should be stored.</param>
		/// <param name="destinationBlockId">Block in which container should be stored.</param>
		/// <param name="state">Content state from which count time. Can be null or empty.</param>
		/// <returns>Time in seconds and predicted state if available. If not then <code>null</code>.</returns>
		[OperationContract]
		[Description("Create temporary move container task and get time<br/>" + "estimate based on real data if available,<br/>" + "if not, estimated value is provided.")]
		[return: Description("Time in seconds and predicted state if available. If not then <code>null</code>.")]
		TimeMatrixData MatrixTaskMoveContainerPredictTime(
			[Description("Rack Id.")] string rackId,
			[Description("Rack Id. Used only for same block if block has two rails.")] string railId,
			[Description("Source level on rack.")] int sourceLevel,
			[Description("Span at which container is stored.")] int sourceSpan,
			[Description("Side on which container is located.")] string sourceBlockId,
			[Description("Destination level on rack.")] int destinationLevel,
			[Description("Span at which container should be stored.")] int destinationSpan,
			[Description("Block in which container should be stored.")] string destinationBlockId,
			[Description("Content state from which count time. Can be null or empty.")] RackContent[] state
			);

		/// <summary>
		/// Create temporary move container task and get time
		/// <p>estimate based on real data if available,</p>
		/// <p>if not, estimated value is provided.</p>
		/// </summary>
		/// <param name="rackId">Rack Id.</param>
		/// <param name="sourceMHA">Source point.</param>
		/// <param name="destinationMHA">Destination point.</param>
		/// <param name="railId">Rack Id. Used only for same block if block has two rails.</param>
		/// <param name="sourceLevel">Source level on rack.</param>
		/// <param name="sourceSpan">Span at which container is stored.</param>
		/// <param name="sourceBlockId">Side on which container is located.</param>
		/// <param name="destinationLevel">Destination level on rack.</param>
		/// <param name="destinationSpan">Span at which container should be stored.</param>
		/// <param name="destinationBlockId">Block in which container should be stored.</param>
		/// <param name="state">Content state from which count time. Can be null or empty.</param>
		/// <returns>Time in seconds and predicted state if available. If not then <code>null</code>.</returns>
		[OperationContract(Name = "MatrixTaskMoveContainerPredictTime_SD")]
		[Description("Create temporary move container task and get time<br/>" + "estimate based on real data if available,<br/>" + "if not, estimated value is provided.")]
		[return: Description("Time in seconds and predicted state if available. If not then <code>null</code>.")]
		TimeMatrixData MatrixTaskMoveContainerPredictTime(
			[Description("Rack Id.")] string rackId,
			[Description("Source point.")] string sourceMHA,
			[Description("Destination point.")] string destinationMHA,
			[Description("Rack Id. Used only for same block if block has two rails.")] string railId,
			[Description("Source level on rack.")] int sourceLevel,
			[Description("Span at which container is stored.")] int sourceSpan,
			[Description("Side on which container is located.")] string sourceBlockId,
			[Description("Destination level on rack.")] int destinationLevel,
			[Description("Span at which container should be stored.")] int destinationSpan,
			[Description("Block in which container should be stored.")] string destinationBlockId,
			[Description("Content state from which count time. Can be null or empty.")] RackContent[] state
			);

		/// <summary>
		/// Create temporary move container task and get time
		/// <p>estimate based on real data if available,</p>
		/// <p>if not, estimated value is provided.</p>
		/// </summary>
		/// <param name="rackId">Rack Id.</param>
		/// <param name="railId">Rack Id. Used only for same block if block has two rails.</param>
		/// <param name="containerId">Id of container to move.</param>
		/// <param name="destinationLevel">Destination level on rack.</param>
		/// <param name="destinationSpan">Span at which container should be stored.</param>
		/// <param name="destinationBlockId">Side on which container should be located.</param>
		/// <param name="state">Content state from which count time. Can be null or empty.</param>
		/// <returns>Time in seconds and predicted state if available. If not then <code>null</code>.</returns>
		[OperationContract(Name = "MatrixTaskMoveContainerPredictTimeSimple")]
		[Description("Create temporary move container task and get time<br/>" + "estimate based on real data if available,<br/>" + "if not, estimated value is provided.")]
		[return: Description("Time in seconds and predicted state if available. If not then <code>null</code>.")]
		TimeMatrixData MatrixTaskMoveContainerPredictTime(
			[Description("Rack Id.")] string rackId,
			[Description("Rack Id. Used only for same block if block has two rails.")] string railId,
			[Description("Id of container to move.")] string containerId,
			[Description("Destination level on rack.")] int destinationLevel,
			[Description("Span at which container should be stored.")] int destinationSpan,
			[Description("Side on which container should be located.")] string destinationBlockId,
			[Description("Content state from which count time. Can be null or empty.")] RackContent[] state
			);

		/// <summary>
		/// Create temporary move container task and get time
		/// <p>estimate based on real data if available,</p>
		/// <p>if not, estimated value is provided.</p>
		/// </summary>
		/// <param name="rackId">Rack Id.</param>
		/// <param name="sourceMHA">Source point.</param>
		/// <param name="destinationMHA">Destination point.</param>
		/// <param name="railId">Rack Id. Used only for same block if block has two rails.</param>
		/// <param name="containerId">Id of container to move.</param>
		/// <param name="destinationLevel">Destination level on rack.</param>
		/// <param name="destinationSpan">Span at which container should be stored.</param>
		/// <param name="destinationBlockId">Side on which container should be located.</param>
		/// <param name="state">Content state from which count time. Can be null or empty.</param>
		/// <returns>Time in seconds and predicted state if available. If not then <code>null</code>.</returns>
		[OperationContract(Name = "MatrixTaskMoveContainerPredictTimeSimple_SD")]
		[Description("Create temporary move container task and get time<br/>" + "estimate based on real data if available,<br/>" + "if not, estimated value is provided.")]
		[return: Description("Time in seconds and predicted state if available. If not then <code>null</code>.")]
		TimeMatrixData MatrixTaskMoveContainerPredictTime(
			[Description("Rack Id.")] string rackId,
			[Description("Source point.")] string sourceMHA,
			[Description("Destination point.")] string destinationMHA,
			[Description("Rack Id. Used only for same block if block has two rails.")] string railId,
			[Description("Id of container to move.")] string containerId,
			[Description("Destination level on rack.")] int destinationLevel,
			[Description("Span at which container should be stored.")] int destinationSpan,
			[Description("Side on which container should be located.")] string destinationBlockId,
			[Description("Content state from which count time. Can be null or empty.")] RackContent[] state
			);

		/// <summary>
		/// Create temporary move container task and get time
		/// <p>estimate based on real data if available,</p>
		/// <p>if not, estimated value is provided.</p>
		/// </summary>
		/// <param name="rackId">Rack Id.</param>
		/// <param name="railId">Rack Id. Used only for same block if block has two rails.</param>
		/// <param name="containerIds">Ids of container to move.</param>
		/// <param name="destinationLevel">Destination level on rack.</param>
		/// <param name="destinationSpan">Span at which container should be stored.</param>
		/// <param name="destinationBlockId">Block in which container should be stored.</param>
		/// <param name="state">Content state from which count time. Can be null or empty.</param>
		/// <returns>Time in seconds and predicted state if available. If not then <code>null</code>.</returns>
		[OperationContract]
		[Description("Create temporary move container task and get time<br/>" + "estimate based on real data if available,<br/>" + "if not, estimated value is provided.")]
		[return: Description("Time in seconds and predicted state if available. If not then <code>null</code>.")]
		TimeMatrixData MatrixTaskToFillChannelPredictTime(
			[Description("Rack Id.")] string rackId,
			[Description("Rack Id. Used only for same block if block has two rails.")] string railId,
			[Description("Ids of container to move.")] string[] containerIds,
			[Description("Destination level on rack.")] int destinationLevel,
			[Description("Span at which container should be stored.")] int destinationSpan,
			[Description("Block in which container should be stored.")] string destinationBlockId,
			[Description("Content state from which count time. Can be null or empty.")] RackContent[] state
			);

		/// <summary>
		/// Create temporary move container task and get time
		/// <p>estimate based on real data if available,</p>
		/// <p>if not, estimated value is provided.</p>
		/// </summary>
		/// <param name="rackId">Rack Id.</param>
		/// <param name="railId">Rack Id. Used only for same block if block has two rails.</param>
		/// <param name="content">Content we want to set.</param>
		/// <param name="state">Content state from which count time. Can be null or empty.</param>
		/// <returns>Ids of created tasks. If task was not created, null or empty.</returns>
		[OperationContract]
		[Description("Create temporary move container task and get time<br/>" + "estimate based on real data if available,<br/>" + "if not, estimated value is provided.")]
		[return: Description("Ids of created tasks. If task was not created, null or empty.")]
		TimeMatrixData MatrixTaskToMatchContent(
			[Description("Rack Id.")] string rackId,
			[Description("Rack Id. Used only for same block if block has two rails.")] string railId,
			[Description("Content we want to set.")] RackContent[] content,
			[Description("Content state from which count time. Can be null or empty.")] RackContent[] state
			);

		/// <summary>
		/// Create temporary reorganize tasks and get time
		/// <p>estimate based on real data if available,</p>
		/// <p>if not, estimated value is provided.</p>
		/// </summary>
		/// <param name="rackId">Rack Id.</param>
		/// <param name="railId">Rack Id. Used only for same block if block has two rails.</param>
		/// <param name="state">Content state from which count time. Can be null or empty.</param>
		/// <returns>Time in seconds and predicted state if available. If not then <code>null</code>.</returns>
		[OperationContract]
		[Description("Create temporary reorganize tasks and get time<br/>" + "estimate based on real data if available,<br/>" + "if not, estimated value is provided.")]
		[return: Description("Time in seconds and predicted state if available. If not then <code>null</code>.")]
		TimeMatrixData MatrixTaskReorganizeRackPredictTime(
			[Description("Rack Id.")] string rackId,
			[Description("Rack Id. Used only for same block if block has two rails.")] string railId,
			[Description("Content state from which count time. Can be null or empty.")] RackContent[] state
			);

		/// <summary>
		/// Create move container task between two MHA points.
		/// </summary>
		/// <param name="rackId">Rack Id.</param>
		/// <param name="sourceMHA">Source point.</param>
		/// <param name="destinationMHA">Destination point.</param>
		/// <param name="containerId">Id of container to load.</param>
		/// <param name="containerCode">Container bar code.</param>
		/// <param name="containerDescription">Container description.</param>
		/// <param name="containerData">Container data.</param>
		/// <returns>Id of created task. If task was not created, guid will be empty.</returns>
		[OperationContract]
		[Description("Create move container task between two MHA points.")]
		[return: Description("Id of created task. If task was not created, guid will be empty.")]
		Guid TaskMoveContainerBetweenMHA(
			[Description("Rack Id.")] string rackId,
			[Description("Source point.")] string sourceMHA,
			[Description("Destination point.")] string destinationMHA,
			[Description("Id of container to load.")] string containerId,
			[Description("Container bar code.")] string containerCode = null,
			[Description("Container description.")] string containerDescription = null,
			[Description("Container data.")] string containerData = null
			);

		/// <summary>
		/// Create load container task and get it's id.
		/// </summary>
		/// <param name="rackId">Rack Id.</param>
		/// <param name="liftId">Lift Id.</param>
		/// <param name="containerId">Id of container to load.</param>
		/// <param name="level">Level on rack.</param>
		/// <param name="span">Span at which container should be stored.</param>
		/// <param name="blockId">Block in which container should be stored.</param>
		/// <param name="containerCode">Container bar code.</param>
		/// <param name="containerDescription">Container description.</param>
		/// <param name="containerData">Container data.</param>
		/// <returns>Id of created task. If task was not created, guid will be empty.</returns>
		[OperationContract]
		[Description("Create load container task and get it's id.")]
		[return: Description("Id of created task. If task was not created, guid will be empty.")]
		Guid TaskLoadContainer(
			[Description("Rack Id.")] string rackId,
			[Description("Lift Id.")] string liftId,
			[Description("Id of container to load.")] string containerId,
			[Description("Level on rack.")] int level,
			[Description("Span at which container should be stored.")] int span,
			[Description("Block in which container should be stored.")] string blockId,
			[Description("Container bar code.")] string containerCode = null,
			[Description("Container description.")] string containerDescription = null,
			[Description("Container data.")] string containerData = null
			);

		/// <summary>
		/// Create load container task and get it's id.
		/// </summary>
		/// <param name="rackId">Rack Id.</param>
		/// <param name="sourceMHA">Source point.</param>
		/// <param name="destinationMHA">Destination point.</param>
		/// <param name="liftId">Lift Id.</param>
		/// <param name="containerId">Id of container to load.</param>
		/// <param name="level">Level on rack.</param>
		/// <param name="span">Span at which container should be stored.</param>
		/// <param name="blockId">Block in which container should be stored.</param>
		/// <param name="containerCode">Container bar code.</param>
		/// <param name="containerDescription">Container description.</param>
		/// <param name="containerData">Container data.</param>
		/// <returns>Id of created task. If task was not created, guid will be empty.</returns>
		[OperationContract(Name = "TaskLoadContainer_SD")]
		[Description("Create load container task and get it's id.")]
		[return: Description("Id of created task. If task was not created, guid will be empty.")]
		Guid TaskLoadContainer(
			[Description("Rack Id.")] string rackId,
			[Description("Source point.")] string sourceMHA,
			[Description("Destination point.")] string destinationMHA,
			[Description("Lift Id.")] string liftId,
			[Description("Id of container to load.")] string containerId,
			[Description("Level on rack.")] int level,
			[Description("Span at which container should be stored.")] int span,
			[Description("Block in which container should be stored.")] string blockId,
			[Description("Container bar code.")] string containerCode = null,
			[Description("Container description.")] string containerDescription = null,
			[Description("Container data.")] string containerData = null
			);

		/// <summary>
		/// Create load container task and get it's id.
		/// </summary>
		/// <param name="rackId">Rack Id.</param>
		/// <param name="liftId">Lift Id.</param>
		/// <param name="containerId">Id of container to load.</param>
		/// <param name="containerCode">Container bar code.</param>
		/// <param name="containerDescription">Container description.</param>
		/// <param name="containerData">Container data.</param>
		/// <returns>Id of created tasks. If task was not created, null will be returned.</returns>
		[OperationContract(Name = "TaskLoadContainerSimple")]
		[Description("Create load container task and get it's id.")]
		[return: Description("Id of created tasks. If task was not created, null will be returned.")]
		Guid[] TaskLoadContainer(
			[Description("Rack Id.")] string rackId,
			[Description("Lift Id.")] string liftId,
			[Description("Id of container to load.")] string containerId,
			[Description("Container bar code.")] string containerCode = null,
			[Description("Container description.")] string containerDescription = null,
			[Description("Container data.")] string containerData = null
			);

		/// <summary>
		/// Create load container task and get it's id.
		/// </summary>
		/// <param name="rackId">Rack Id.</param>
		/// <param name="sourceMHA">Source point.</param>
		/// <param name="destinationMHA">Destination point.</param>
		/// <param name="liftId">Lift Id.</param>
		/// <param name="containerId">Id of container to load.</param>
		/// <param name="containerCode">Container bar code.</param>
		/// <param name="containerDescription">Container description.</param>
		/// <param name="containerData">Container data.</param>
		/// <returns>Id of created tasks. If task was not created, null will be returned.</returns>
		[OperationContract(Name = "TaskLoadContainerSimple_SD")]
		[Description("Create load container task and get it's id.")]
		[return: Description("Id of created tasks. If task was not created, null will be returned.")]
		Guid[] TaskLoadContainer(
			[Description("Rack Id.")] string rackId,
			[Description("Source point.")] string sourceMHA,
			[Description("Destination point.")] string destinationMHA,
			[Description("Lift Id.")] string liftId,
			[Description("Id of container to load.")] string containerId,
			[Description("Container bar code.")] string containerCode = null,
			[Description("Container description.")] string containerDescription = null,
			[Description("Container data.")] string containerData = null
			);

		/// <summary>
		/// Create unload container task and get it's id.
		/// </summary>
		/// <param name="rackId">Rack Id.</param>
		/// <param name="liftId">Lift Id.</param>
		/// <param name="level">Level on rack.</param>
		/// <param name="span">Span at which container is stored.</param>
		/// <param name="blockId">Block in which container is stored.</param>
		/// <returns>Id of created task. If task was not created, guid will be empty.</returns>
		[OperationContract]
		[Description("Create unload container task and get it's id.")]
		[return: Description("Id of created task. If task was not created, guid will be empty.")]
		Guid TaskUnLoadContainer(
			[Description("Rack Id.")] string rackId,
			[Description("Lift Id.")] string liftId,
			[Description("Level on rack.")] int level,
			[Description("Span at which container is stored.")] int span,
			[Description("Block in which container is stored.")] string blockId
			);

		/// <summary>
		/// Create unload container task and get it's id.
		/// </summary>
		/// <param name="rackId">Rack Id.</param>
		/// <param name="sourceMHA">Source point.</param>
		/// <param name="destinationMHA">Destination point.</param>
		/// <param name="liftId">Lift Id.</param>
		/// <param name="level">Level on rack.</param>
		/// <param name="span">Span at which container is stored.</param>
		/// <param name="blockId">Block in which container is stored.</param>
		/// <returns>Id of created task. If task was not created, guid will be empty.</returns>
		[OperationContract(Name = "TaskUnLoadContainer_SD")]
		[Description("Create unload container task and get it's id.")]
		[return: Description("Id of created task. If task was not created, guid will be empty.")]
		Guid TaskUnLoadContainer(
			[Description("Rack Id.")] string rackId,
			[Description("Source point.")] string sourceMHA,
			[Description("Destination point.")] string destinationMHA,
			[Description("Lift Id.")] string liftId,
			[Description("Level on rack.")] int level,
			[Description("Span at which container is stored.")] int span,
			[Description("Block in which container is stored.")] string blockId
			);

		/// <summary>
		/// Create unload container task and get it's id.
		/// </summary>
		/// <param name="rackId">Rack Id.</param>
		/// <param name="liftId">Lift Id.</param>
		/// <param name="containerId">Id of container to unload.</param>
		/// <param name="containerCode">Container bar code.</param>
		/// <param name="containerDescription">Container description.</param>
		/// <param name="containerData">Container data.</param>
		/// <returns>Id of created task. If task was not created, guid will be empty.</returns>
		[OperationContract(Name = "TaskUnLoadContainerSimple")]
		[Description("Create unload container task and get it's id.")]
		[return: Description("Id of created task. If task was not created, guid will be empty.")]
		Guid[] TaskUnLoadContainer(
			[Description("Rack Id.")] string rackId,
			[Description("Lift Id.")] string liftId,
			[Description("Id of container to unload.")] string containerId,
			[Description("Container bar code.")] string containerCode = null,
			[Description("Container description.")] string containerDescription = null,
			[Description("Container data.")] string containerData = null
			);

		/// <summary>
		/// Create unload container task and get it's id.
		/// </summary>
		/// <param name="rackId">Rack Id.</param>
		/// <param name="sourceMHA">Source point.</param>
		/// <param name="destinationMHA">Destination point.</param>
		/// <param name="liftId">Lift Id.</param>
		/// <param name="containerId">Id of container to unload.</param>
		/// <param name="containerCode">Container bar code.</param>
		/// <param name="containerDescription">Container description.</param>
		/// <param name="containerData">Container data.</param>
		/// <returns>Id of created task. If task was not created, guid will be empty.</returns>
		[OperationContract(Name = "TaskUnLoadContainerSimple_SD")]
		[Description("Create unload container task and get it's id.")]
		[return: Description("Id of created task. If task was not created, guid will be empty.")]
		Guid[] TaskUnLoadContainer(
			[Description("Rack Id.")] string rackId,
			[Description("Source point.")] string sourceMHA,
			[Description("Destination point.")] string destinationMHA,
			[Description("Lift Id.")] string liftId,
			[Description("Id of container to unload.")] string containerId,
			[Description("Container bar code.")] string containerCode = null,
			[Description("Container description.")] string containerDescription = null,
			[Description("Container data.")] string containerData = null
			);

		/// <summary>
		/// Create move container task and get it's id.
		/// </summary>
		/// <param name="rackId">Rack Id.</param>
		/// <param name="railId">Rack Id. Used only for same block if block has two rails.</param>
		/// <param name="sourceLevel">Source level on rack.</param>
		/// <param name="sourceSpan">Span at which container is stored.</param>
		/// <param name="sourceBlockId">Block in which container should is located.</param>
		/// <param name="destinationLevel">Destination level on rack.</param>
		/// <param name="destinationSpan">Span at which container should be stored.</param>
		/// <param name="destinationBlockId">Block in which container should be stored.</param>
		/// <returns>Id of created task. If task was not created, guid will be empty.</returns>
		[OperationContract]
		[Description("Create move container task and get it's id.")]
		[return: Description("Id of created task. If task was not created, guid will be empty.")]
		Guid TaskMoveContainer(
			[Description("Rack Id.")] string rackId,
			[Description("Rack Id. Used only for same block if block has two rails.")] string railId,
			[Description("Source level on rack.")] int sourceLevel,
			[Description("Span at which container is stored.")] int sourceSpan,
			[Description("Block in which container should is located.")] string sourceBlockId,
			[Description("Destination level on rack.")] int destinationLevel,
			[Description("Span at which container should be stored.")] int destinationSpan,
			[Description("Block in which container should be stored.")] string destinationBlockId
			);

		/// <summary>
		/// Create move container task and get it's id.
		/// </summary>
		/// <param name="rackId">Rack Id.</param>
		/// <param name="sourceMHA">Source point.</param>
		/// <param name="destinationMHA">Destination point.</param>
		/// <param name="railId">Rack Id. Used only for same block if block has two rails.</param>
		/// <param name="sourceLevel">Source level on rack.</param>
		/// <param name="sourceSpan">Span at which container is stored.</param>
		/// <param name="sourceBlockId">Block in which container should is located.</param>
		/// <param name="destinationLevel">Destination level on rack.</param>
		/// <param name="destinationSpan">Span at which container should be stored.</param>
		/// <param name="destinationBlockId">Block in which container should be stored.</param>
		/// <returns>Id of created task. If task was not created, guid will be empty.</returns>
		[OperationContract(Name = "TaskMoveContainer_SD")]
		[Description("Create move container task and get it's id.")]
		[return: Description("Id of created task. If task was not created, guid will be empty.")]
		Guid TaskMoveContainer(
			[Description("Rack Id.")] string rackId,
			[Description("Source point.")] string sourceMHA,
			[Description("Destination point.")] string destinationMHA,
			[Description("Rack Id. Used only for same block if block has two rails.")] string railId,
			[Description("Source level on rack.")] int sourceLevel,
			[Description("Span at which container is stored.")] int sourceSpan,
			[Description("Block in which container should is located.")] string sourceBlockId,
			[Description("Destination level on rack.")] int destinationLevel,
			[Description("Span at which container should be stored.")] int destinationSpan,
			[Description("Block in which container should be stored.")] string destinationBlockId
			);

		/// <summary>
		/// Create move container task and get it's id.
		/// </summary>
		/// <param name="rackId">Rack Id.</param>
		/// <param name="railId">Rack Id. Used only for same block if block has two rails.</param>
		/// <param name="containerId">Id of container to move.</param>
		/// <param name="destinationLevel">Destination level on rack.</param>
		/// <param name="destinationSpan">Span at which container should be stored.</param>
		/// <param name="destinationBlockId">Side on which container should be located.</param>
		/// <returns>Id of created task. If task was not created, guid will be empty.</returns>
		[OperationContract(Name = "TaskMoveContainerSimple")]
		[Description("Create move container task and get it's id.")]
		[return: Description("Id of created task. If task was not created, guid will be empty.")]
		Guid TaskMoveContainer(
			[Description("Rack Id.")] string rackId,
			[Description("Rack Id. Used only for same block if block has two rails.")] string railId,
			[Description("Id of container to move.")] string containerId,
			[Description("Destination level on rack.")] int destinationLevel,
			[Description("Span at which container should be stored.")] int destinationSpan,
			[Description("Side on which container should be located.")] string destinationBlockId
			);

		/// <summary>
		/// Create move container task and get it's id.
		/// </summary>
		/// <param name="rackId">Rack Id.</param>
		/// <param name="sourceMHA">Source point.</param>
		/// <param name="destinationMHA">Destination point.</param>
		/// <param name="railId">Rack Id. Used only for same block if block has two rails.</param>
		/// <param name="containerId">Id of container to move.</param>
		/// <param name="destinationLevel">Destination level on rack.</param>
		/// <param name="destinationSpan">Span at which container should be stored.</param>
		/// <param name="destinationBlockId">Side on which container should be located.</param>
		/// <returns>Id of created task. If task was not created, guid will be empty.</returns>
		[OperationContract(Name = "TaskMoveContainerSimple_SD")]
		[Description("Create move container task and get it's id.")]
		[return: Description("Id of created task. If task was not created, guid will be empty.")]
		Guid TaskMoveContainer(
			[Description("Rack Id.")] string rackId,
			[Description("Source point.")] string sourceMHA,
			[Description("Destination point.")] string destinationMHA,
			[Description("Rack Id. Used only for same block if block has two rails.")] string railId,
			[Description("Id of container to move.")] string containerId,
			[Description("Destination level on rack.")] int destinationLevel,
			[Description("Span at which container should be stored.")] int destinationSpan,
			[Description("Side on which container should be located.")] string destinationBlockId
			);

		/// <summary>
		/// Create move containers task and get it's ids.
		/// </summary>
		/// <param name="rackId">Rack Id.</param>
		/// <param name="railId">Rack Id. Used only for same block if block has two rails.</param>
		/// <param name="containerIds">Ids of container to move.</param>
		/// <param name="destinationLevel">Destination level on rack.</param>
		/// <param name="destinationSpan">Span at which container should be stored.</param>
		/// <param name="destinationBlockId">Side on which container should be located.</param>
		/// <returns>Ids of created tasks. If task was not created, null or empty.</returns>
		[OperationContract]
		[Description("Create move containers task and get it's ids.")]
		[return: Description("Ids of created tasks. If task was not created, null or empty.")]
		Guid[] TaskToFillChannel(
			[Description("Rack Id.")] string rackId,
			[Description("Rack Id. Used only for same block if block has two rails.")] string railId,
			[Description("Ids of container to move.")] string[] containerIds,
			[Description("Destination level on rack.")] int destinationLevel,
			[Description("Span at which container should be stored.")] int destinationSpan,
			[Description("Side on which container should be located.")] string destinationBlockId
			);

		/// <summary>
		/// Create move containers task and get it's ids, based on content structures we want to achive.
		/// This task should be used for demonstration purpouses only.
		/// </summary>
		/// <param name="rackId">Rack Id.</param>
		/// <param name="railId">Rack Id. Used only for same block if block has two rails.</param>
		/// <param name="content">Content we want to set.</param>
		/// <returns>Ids of created tasks. If task was not created, null or empty.</returns>
		[OperationContract]
		[Description("Create move containers task and get it's ids, based on content structures we want to achive. This task " +
			"should be used for demonstration purpouses only.")]
		[return: Description("Ids of created tasks. If task was not created, null or empty.")]
		Guid[] TaskToMatchContent(
			[Description("Rack Id.")] string rackId,
			[Description("Rack Id. Used only for same block if block has two rails.")] string railId,
			[Description("Content we want to set.")] RackContent[] content
			);

		/// <summary>
		/// Create reorganize tasks and get it's ids.
		/// </summary>
		/// <param name="rackId">Rack Id.</param>
		/// <param name="railId">Rack Id. Used only for same block if block has two rails.</param>
		/// <returns>Ids of created tasks. If task was not created, null or empty.</returns>
		[OperationContract]
		[Description("Create reorganize tasks and get it's ids.")]
		[return: Description("Ids of created tasks. If task was not created, null or empty.")]
		Guid[] TaskReorganizeRack(
			[Description("Rack Id.")] string rackId,
			[Description("Rack Id. Used only for same block if block has two rails.")] string railId
			);

		/// <summary>
		/// Get full task description.
		/// </summary>
		/// <param name="id">Id of task</param>
		/// <returns>Object containing all data about task.</returns>
		[OperationContract]
		[Description("Get full task description.")]
		[return: Description("Object containing all data about task.")]
		TransportTaskDescription TaskGetDescription(
			[Description("Id of task")] Guid id
			);

		/// <summary>
		/// Get task state.
		/// </summary>
		/// <param name="id">Id of task</param>
		/// <returns>Task status.</returns>
		[OperationContract]
		[Description("Get task state.")]
		[return: Description("Task status.")]
		TransportTaskState TaskGetState(
			[Description("Id of task")] Guid id
			);

		/// <summary>
		/// Cancel task.
		/// </summary>
		/// <param name="id">Id of task</param>
		/// <returns>Return <code>true</code> if task can and was canceled.</returns>
		[OperationContract]
		[Description("Cancel task.")]
		[return: Description("Return <code>true</code> if task can and was canceled.")]
		bool TaskCancel(
			[Description("Id of task")] Guid id
			);

		/// <summary>
		/// Enable disable rack element.
		/// </summary>
		/// <param name="enabled">Enable or disable element in rack.</param>
		/// <param name="rackId">Rack Id.</param>
		/// <param name="blockId">Block Id in a rack.</param>
		/// <param name="level">Level in a block.</param>
		/// <param name="span">Span on level.</param>
		/// <returns>True if element was found and modified.</returns>
		[OperationContract]
		[Description("Enable disable rack element.")]
		[return: Description("True if element was found and modified.")]
		bool MaintenanceEnable(
			[Description("Enable or disable element in rack.")] bool enabled,
			[Description("Rack Id.")] string rackId,
			[Description("Block Id in a rack.")] string blockId = null,
			[Description("Level in a block.")] int? level = null,
			[Description("Span on level.")] int? span = null
			);

		/// <summary>
		/// Enable disable rack structure element.
		/// </summary>
		/// <param name="enabled">Enable or disable element in rack.</param>
		/// <param name="rackId">Rack Id.</param>
		/// <param name="railId">Rail Id in a rack.</param>
		/// <param name="liftId">Lift on a rail.</param>
		/// <returns>True if element was found and modified.</returns>
		[OperationContract]
		[Description("Enable disable rack structure element.")]
		[return: Description("True if element was found and modified.")]
		bool MaintenanceEnableStruct(
			[Description("Enable or disable element in rack.")] bool enabled,
			[Description("Rack Id.")] string rackId,
			[Description("Rail Id in a rack.")] string railId = null,
			[Description("Lift on a rail.")] string liftId = null
			);
	}
}
