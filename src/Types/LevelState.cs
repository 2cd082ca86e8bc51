using Think.Json;
using System.Linq;
using System.Runtime.Serialization;

namespace Think.Renmedor.AutoMAG.API.Types
{
    /// <summary>
    /// Repesents state of warehouse Level.
    /// </summary>
    [JsonObject, DataContract]
    [System.Diagnostics.DebuggerDisplay("Level: {Level};")]
    public class LevelState
    {
        /// <summary>
		/// Identifies warehouse Level
		/// </summary>
        [JsonMember(Name = "l")]
        public int Level { get; set; }
        /// <summary>
        /// Bins on Level
        /// </summary>
        [JsonMember(Name = "b")]
        public BinState[] Bins { get; set; }

        /// <summary>
        /// Identifier of the block the level belongs to
        /// </summary>
        [JsonIgnore]
        internal string BlockId { get; set; }

        /// <summary>
        /// Bins on Level
        /// </summary>
        [JsonIgnore]
        public BinState this[int b, bool tex = true]
        {
            // Finds the bin by Span, not by array index. With tex false a missing bin returns null
            // instead of throwing.
            get
            {
                BinState bin = Bins.FirstOrDefault(bs => bs.Span == b);
                if (bin == null && tex)
                {
                    // BlockId is only set when the level was reached through the block indexer;
                    // otherwise this message shows it empty.
                    throw new AutoMAGException("Bin {0} does not exist on level {1} of block {2}", b, Level, BlockId);
                }

                return bin;
            }
        }

		public bool IsMixed()
		{
            return Bins.Any(x => x.IsMixed());
		}
	}
}
