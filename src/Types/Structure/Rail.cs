/*
 * Describes a rail between two blocks named by id, with its movers and lifts.
 * Rack.ChainBlocksAndRails fills BlockADefinition and BlockBDefinition. Measure uses those links
 * plus the lifts' spans to give the rail's extent for Rack.BuildVectorMap. GetLift and GetMover
 * look up parts by id.
 */
using System.Linq;
using System.Xml.Serialization;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using Think.Json;
using Think.Renmedor.AutoMAG.API.Types.Structure.VectorMap;
using System.Runtime.Serialization;

namespace Think.Renmedor.AutoMAG.API.Types.Structure
{
    [Serializable]
    [JsonObject]
    [XmlType(Namespace = "https://schema.example/TPAMSettings.xsd")]
    [XmlRoot("Rail", Namespace = "https://schema.example/TPAMSettings.xsd", IsNullable = false)]
    [DataContract]
    [DebuggerDisplay("Rail: {Id}; BlockA: {BlockA}; BlockB: {BlockB};")]
    public class Rail : IMeasurable
    {
        [JsonMember]
        [DataMember]
        [XmlAttribute]
        public bool Enabled { get; set; } = true;

        /// <summary>
        /// Empty arrays let the lookups and Measure run on a rail with no movers or lifts.
        /// </summary>
        public Rail()
        {
            this.Movers = new Mover[0];
            this.Lifts = new Lift[0];
        }

        /// <summary>
        /// Aliases win over ids: the first lift with a matching alias is taken, and only then the
        /// first lift whose own Id matches. A type filter keeps lifts whose Type holds every
        /// requested flag bit, so a lift of In and Out matches a request for In. With tex true a
        /// miss throws AutoMAGException, otherwise null is returned.
        /// </summary>
        public Lift GetLift(string id, Enums.LiftType? type = null, bool tex = false)
        {
            var l = this.Lifts.FirstOrDefault(x => {
                if (x.Aliases != null)
                {
                    // A lift whose alias matches but whose type does not is passed over, not
                    // returned.
                    if (x.Aliases.Any(d => d.Id == id)) return (!type.HasValue || (x.Type & type.Value) == type.Value);
                }
                return false;
            });

            if(l == null)
            {
                l = this.Lifts.FirstOrDefault(x => x.Id == id && (!type.HasValue || (x.Type & type.Value) == type.Value));
            }                 

            if(l == null && tex == true)
            {
                throw new AutoMAGException($"Lift with id: '{id}' not found.");
            }
            return l;
        }

        /// <summary>
        /// SingleOrDefault gives null when no mover has the id and throws when two share it.
        /// </summary>
        public Mover GetMover(string id)
        {
            return this.Movers.SingleOrDefault(l => l.Id == id);
        }

        /// <summary>
        /// Spans run from the lowest to the highest bin span of the linked blocks, widened to cover
        /// every lift span; levels cover the linked blocks' levels; Y runs 0 to 1.
        /// Rack.BuildVectorMap reads the second vector as the end corner and rewrites Position.Y.
        /// </summary>
        Vector3Size<IMeasurable> IMeasurable.Measure()
        {
            var begSpans = new List<int>();
            var endSpans = new List<int>();
            var begLevels = new List<int>();
            var endLevels = new List<int>();

            if (this.BlockADefinition != null)
            {
                begSpans.Add(this.BlockADefinition.Levels.Min(l => l.Bins.Min(b => b.Span)));
                endSpans.Add(this.BlockADefinition.Levels.Max(l => l.Bins.Max(b => b.Span)));
                begLevels.Add(this.BlockADefinition.Levels.Min(l => l.Level));
                endLevels.Add(this.BlockADefinition.Levels.Max(l => l.Level));
            }

            if (this.BlockBDefinition != null)
            {
                begSpans.Add(this.BlockBDefinition.Levels.Min(l => l.Bins.Min(b => b.Span)));
                endSpans.Add(this.BlockBDefinition.Levels.Max(l => l.Bins.Max(b => b.Span)));
                begLevels.Add(this.BlockBDefinition.Levels.Min(l => l.Level));
                endLevels.Add(this.BlockBDefinition.Levels.Max(l => l.Level));
            }

            // begLevels.Min throws when neither block is linked. A block with no levels or bins
            // throws above.
            begSpans.AddRange(this.Lifts.Select(x => x.Span));
            endSpans.AddRange(this.Lifts.Select(x => x.Span));

            return new Vector3Size<IMeasurable>(this, new Vector3(begSpans.Min(), 0, begLevels.Min()), new Vector3(endSpans.Max(), 1, endLevels.Max()));
        }

        /// <summary>
        /// True when any lift carries the Out flag; CanStore does the same for In.
        /// </summary>
        public bool CanGet => this.Lifts.Any(l => (l.Type & Enums.LiftType.Out) == Enums.LiftType.Out);
        public bool CanStore => this.Lifts.Any(l => (l.Type & Enums.LiftType.In) == Enums.LiftType.In);

        [JsonMember]
        [DataMember]
        [XmlArray(ElementName = "Movers")]
        [XmlArrayItem(ElementName = "Mover")]
        public Mover[] Movers { get; set; }

        [JsonMember]
        [DataMember]
        [XmlArray(ElementName = "Lifts")]
        [XmlArrayItem(ElementName = "Lift")]
        public Lift[] Lifts { get; set; }

        [JsonMember] [DataMember] [XmlAttribute] public string Id { get; set; }

        [JsonMember] [DataMember] [XmlAttribute] public string BlockA { get; set; }

        [JsonMember] [DataMember] [XmlAttribute] public string BlockB { get; set; }

        /// <summary>
        /// Filled by Rack.ChainBlocksAndRails and excluded from serialisation, so a freshly loaded
        /// rail has null here until a rack chains it.
        /// </summary>
        [JsonIgnore]
        [XmlIgnore]
        [IgnoreDataMember]
        public Block BlockADefinition { get; set; }

        [JsonIgnore]
        [XmlIgnore]
        [IgnoreDataMember]
        public Block BlockBDefinition { get; set; }

        [JsonMember] [DataMember] [XmlAttribute] public string TableName { get; set; }

        [JsonMember] [DataMember] [XmlAttribute] public bool LoadingTaskIsNotBlocking { get; set; }
    }
}
