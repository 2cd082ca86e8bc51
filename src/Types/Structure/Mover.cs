/*
 * Describes a mover on a rail by id, with the levels it serves and an enabled flag, serialisable
 * as JSON, XML and a data contract.
 */
using System;
using System.Diagnostics;
using System.Xml.Serialization;
using Think.Json;
using System.Runtime.Serialization;

namespace Think.Renmedor.AutoMAG.API.Types.Structure
{
    [Serializable]
    [JsonObject]
    [XmlType(Namespace="https://schema.example/TPAMSettings.xsd")]
    [XmlRoot("Mover", Namespace = "https://schema.example/TPAMSettings.xsd", IsNullable = false)]
    [DataContract]
    [DebuggerDisplay("Mover: {Id};")]
    public class Mover
    {
        [JsonMember] [DataMember] [XmlAttribute] public string Id { get; set; }

        /// <summary>
        /// Null or empty marks the rail's default mover, and Rack.ChainBlocksAndRails rewrites each
        /// list with the levels that mover wins.
        /// </summary>
        [JsonMember]
        [DataMember]
        [XmlArray(ElementName = "Levels")]
        [XmlArrayItem(ElementName = "Level")]
        public int[] Levels { get; set; }

        [JsonMember] [DataMember] [XmlAttribute] public bool Enabled { get; set; } = true;
    }
}
