/*
 * Defines the static warehouse layout for XML, JSON and data-contract serialization: blocks hold
 * levels, levels hold bins addressed by span, and lifts carry aliases. Indexers find a level by
 * number or a bin by span, and a block measures its extent from its levels and bins as two corner
 * vectors. Every Enabled flag starts true, and a new lift starts as both in and out on side B. The
 * rails on a block are never read from or written to serialized data.
 */
using System.Linq;
using Think.Json;
using System.Xml.Serialization;
using System;
using System.Diagnostics;
using System.Runtime.Serialization;
using Think.Renmedor.AutoMAG.API.Types.Structure.VectorMap;
using Think.Renmedor.AutoMAG.API.Enums;

namespace Think.Renmedor.AutoMAG.API.Types.Structure
{

    /// <summary>
    /// Names a lift alias; only its Id is stored, as an XML attribute.
    /// </summary>
    [Serializable]
    [JsonObject, DataContract]
    [XmlType(Namespace = "https://schema.vendor.example/TPAMSettings.xsd")]
    [XmlRoot("Alias", Namespace = "https://schema.vendor.example/TPAMSettings.xsd", IsNullable = false)]
    [DebuggerDisplay("Alias: {Id}")]
    public class Alias
    {
        [JsonMember, DataMember]
        [XmlAttribute]
        public string Id { get; set; }

    }

    /// <summary>
    /// Bin
    /// </summary>
    [JsonObject, DataContract]
    [System.Diagnostics.DebuggerDisplay("Span: {Span}; Depth: {Depth};")]
    [XmlType(Namespace = "https://schema.vendor.example/TPAMSettings.xsd")]
    [XmlRoot("Bin", Namespace = "https://schema.vendor.example/TPAMSettings.xsd", IsNullable = false)]
    [Serializable]
    public class Bin
    {

        /// <summary>
        /// Single containers position in warehouse Level.
        /// </summary>
        [JsonMember, DataMember]
        [XmlAttribute()]
        public virtual int Span { get; set; }

        /// <summary>
        /// Bins Depth
        /// </summary>
        [JsonMember, DataMember]
        [XmlAttribute()]
        public virtual int Depth { get; set; }

        /// <summary>
        /// Defines if group is enabled
        /// </summary>
        [JsonMember, DataMember]
        [XmlAttribute()]
        public bool Enabled { get; set; } = true;
    }

    /// <summary>
    /// A block of levels; Id and Order are XML attributes, and the levels are written as a Levels
    /// element of Level items.
    /// </summary>
    [Serializable]
    [XmlType(Namespace = "https://schema.vendor.example/TPAMSettings.xsd")]
    [XmlRoot("Block", Namespace = "https://schema.vendor.example/TPAMSettings.xsd", IsNullable = false)]
    [JsonObject, DataContract]
    [DebuggerDisplay("Block: {Id}; Order: {Order};")]
    public class Block : IMeasurable
    {
        [JsonMember, DataMember]
        [XmlAttribute]
        public string Id { get; set; }

        [JsonMember, DataMember]
        [XmlAttribute]
        public int Order { get; set; }

        [JsonMember, DataMember]
        [System.Xml.Serialization.XmlArray(ElementName = "Levels")]
        [System.Xml.Serialization.XmlArrayItem(ElementName = "Level")]
        public Lvl[] Levels { get; set; }

        /// <summary>
        /// HighRail and LowRail are ignored by every serializer here, so after loading they hold
        /// whatever code assigns, null by default.
        /// </summary>
        [JsonIgnore]
        [System.Xml.Serialization.XmlIgnore, IgnoreDataMember]
        public Rail HighRail { get; set; }

        [JsonIgnore]
        [System.Xml.Serialization.XmlIgnore, IgnoreDataMember]
        public Rail LowRail { get; set; }

        /// <summary>
        /// Defines if group is enabled
        /// </summary>
        [JsonMember, DataMember]
        [XmlAttribute()]
        public bool Enabled { get; set; } = true;

        [JsonIgnore]
        [System.Xml.Serialization.XmlIgnore, IgnoreDataMember]
        public Lvl this[int level]
        {
            get
            {
                // Returns null when no level has this number; SingleOrDefault throws when two
                // levels share it.
                return Levels.SingleOrDefault(l => l.Level == level);
            }
        }

        /// <summary>
        /// Explicit interface member, so it is reachable only through an IMeasurable reference.
        /// </summary>
        Vector3Size<IMeasurable> IMeasurable.Measure()
        {
            // The low corner takes the smallest span, 0 and the lowest level; the high corner
            // takes the largest span, the largest depth and the highest level. For example, levels
            // 1 and 2 with spans 3 to 7 and depths up to 4 give (3, 0, 1) and (7, 4, 2). An empty
            // Levels array, or a level with an empty Bins array, makes Min or Max throw.
            return new Vector3Size<IMeasurable>(
                this,
                new Vector3(
                    Levels.Min(
                        l => l.Bins.Min(b => b.Span)
                    ),
                    0,
                    Levels.Min(l => l.Level)
                ),
                new Vector3(
                    Levels.Max(
                        l => l.Bins.Max(b => b.Span)
                    ),
                    Levels.Max(l => l.Bins.Max(b => b.Depth)),
                    Levels.Max(l => l.Level)
                ));
        }
    }

    /// <summary>
    /// Lift in single storage
    /// </summary>
    [JsonObject, DataContract]
    [XmlType(Namespace = "https://schema.vendor.example/TPAMSettings.xsd")]
    [XmlRoot("Lift", Namespace = "https://schema.vendor.example/TPAMSettings.xsd", IsNullable = false)]
    [DebuggerDisplay("Lift: {Id}; Span: {Span}; Side: {Side}; Type: {Type}; Buffer: {Buffer};")]
    [Serializable]
    public class Lift
    {

        [JsonMember, DataMember]
        [XmlAttribute()]
        public string Id { get; set; }

        [JsonMember, DataMember]
        [XmlAttribute()]
        public int Span { get; set; }

        [JsonMember, DataMember]
        [XmlAttribute()]
        public int Buffer { get; set; }

        /// <summary>
        /// Gets or sets direction of lift usage.  Is defined in relation to warehouse
        /// </summary>
        [JsonMember, DataMember]
        [XmlAttribute()]
        public LiftType Type { get; set; }

        [JsonMember, DataMember]
        [XmlAttribute]
        public LiftSide Side { get; set; }

        /// <summary>
        /// Aliases are written as an Aliases element of Alias items.
        /// </summary>
        [JsonMember, DataMember]
        [System.Xml.Serialization.XmlArray(ElementName = "Aliases")]
        [System.Xml.Serialization.XmlArrayItem(ElementName = "Alias")]
        public Alias[] Aliases { get; set; }

        [JsonMember, DataMember]
        [XmlAttribute()]
        public bool Enabled { get; set; } = true;

        public Lift()
        {
            // Combines the LiftType flags so a new lift serves both directions until the data or
            // code says otherwise.
            Type = LiftType.In | LiftType.Out;
            Side = LiftSide.B;
        }
    }

    /// <summary>
    /// A level of bins; Level and Enabled are XML attributes, and the bins are a Bins element of
    /// Bin items.
    /// </summary>
    [Serializable]
    [XmlType(Namespace = "https://schema.vendor.example/TPAMSettings.xsd")]
    [XmlRoot("Level", Namespace = "https://schema.vendor.example/TPAMSettings.xsd", IsNullable = false)]
    [JsonObject, DataContract]
    [DebuggerDisplay("Level: {Level};")]
    public class Lvl
    {
        /// <summary>
        /// Virtual, like Level and Bins, so a subclass can change how bins are found.
        /// </summary>
        [JsonIgnore]
        [System.Xml.Serialization.XmlIgnore, IgnoreDataMember]
        public virtual Bin this[int span]
        {
            get
            {
                // Returns null when no bin has this span and throws when two share it, unlike
                // LevelState's bin lookup, which takes the first match.
                return Bins.SingleOrDefault(l => l.Span == span);
            }
        }

        /// <summary>
        /// Defines warehouse Level
        /// </summary>
        [JsonMember, DataMember]
        [XmlAttribute()]
        public virtual int Level { get; set; }

        /// <summary>
        /// Bins on warehouse Level
        /// </summary>
        [JsonMember, DataMember]
        [System.Xml.Serialization.XmlArray(ElementName = "Bins")]
        [System.Xml.Serialization.XmlArrayItem(ElementName = "Bin")]
        public virtual Bin[] Bins { get; set; }

        /// <summary>
        /// Defines if group is enabled
        /// </summary>
        [JsonMember, DataMember]
        [XmlAttribute()]
        public bool Enabled { get; set; } = true;
    }
}
