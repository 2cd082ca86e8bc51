/*
 * One cell of the map built by Rack.BuildVectorMap: a RackPosition tagged with a StructureType and
 * an Enabled flag combining the rack's and its parts' flags.
 */
using System.Diagnostics;
using Think.Json;
using System.Runtime.Serialization;

namespace Think.Renmedor.AutoMAG.API.Types.Structure.VectorMap
{
    [JsonObject]
    [DataContract]
    [DebuggerDisplay("B:{BlockId};L={Level};S={Span};P:{Position};T:{Type}")]
    public class StructureElement : RackPosition
    {
        [JsonMember]
        [DataMember]
        public virtual StructureType Type { get; set; }

        [JsonMember]
        [DataMember]
        public bool Enabled { get; set; } = true;
    }
}
