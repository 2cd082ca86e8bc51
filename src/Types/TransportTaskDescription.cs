/*
 * Carries one transport task as a flat record for JSON and data-contract serialization:
 * identifiers, source and destination places, container details, state, type and timestamps. It
 * holds no logic, and every member is virtual, so a subclass or proxy can override any of them.
 */
using System;
using System.Runtime.Serialization;
using Think.Renmedor.AutoMAG.API.Enums;
using Think.Json;

namespace Think.Renmedor.AutoMAG.API.Types {

    [JsonObject, DataContract]
    public class TransportTaskDescription {

        [JsonMember, DataMember]
        public virtual Guid Id { get; set; }
        [JsonMember, DataMember]
        public virtual string RackId { get; set; }
        [JsonMember, DataMember]
        public virtual string RailId { get; set; }
        /// <summary>
        /// Source and destination each have an MHA, a depth and a block, kept as separate fields
        /// rather than a shared type.
        /// </summary>
        [JsonMember, DataMember]
        public virtual string SourceMHA { get; set; }
        [JsonMember, DataMember]
        public virtual string DestinationMHA { get; set; }
        [JsonMember, DataMember]
        public virtual DateTime Created { get; set; }
        [JsonMember, DataMember]
        public virtual int SourceDepth { get; set; }
        [JsonMember, DataMember]
        public virtual int DestinationDepth { get; set; }
        [JsonMember, DataMember]
        public virtual string SourceBlock { get; set; }
        [JsonMember, DataMember]
        public virtual string DestinationBlock { get; set; }
        /// <summary>
        /// StartDate and EndDate are nullable, so a task not yet started or finished keeps null
        /// there.
        /// </summary>
        [JsonMember, DataMember]
        public virtual DateTime? StartDate { get; set; }
        [JsonMember, DataMember]
        public virtual DateTime? EndDate { get; set; }
        /// <summary>
        /// IsActive is an int, not a bool, so any integer value round-trips.
        /// </summary>
        [JsonMember, DataMember]
        public virtual int IsActive { get; set; }
        [JsonMember, DataMember]
        public virtual string ContainerId { get; set; }
        [JsonMember, DataMember]
        public virtual string ContainerData { get; set; }
        [JsonMember, DataMember]
        public virtual string ContainerCode { get; set; }
        [JsonMember, DataMember]
        public virtual string ContainerDescription { get; set; }
        [JsonMember, DataMember]
        public virtual string MoverUnloadId { get; set; }
        [JsonMember, DataMember]
        public virtual string MoverLoadId { get; set; }
        [JsonMember, DataMember]
        public virtual TransportTaskState State { get; set; }
        /// <summary>
        /// A long identifier kept apart from the Guid Id.
        /// </summary>
        [JsonMember, DataMember]
        public virtual long Id_AutoMAG { get; set; }
        [JsonMember, DataMember]
        public virtual TransportTaskType TaskType { get; set; }

    }
}
