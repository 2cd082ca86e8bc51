/*
 * Holds a block's runtime state as an array of levels, finds a level by its number, and reports
 * whether any level has a bin whose containers do not all share one Id.
 */
using Think.Json;
using System.Linq;
using System.Runtime.Serialization;

namespace Think.Renmedor.AutoMAG.API.Types
{
    /// <summary>
    /// Repesents state of warehouse group.
    /// </summary>
    [JsonObject, DataContract]
    [System.Diagnostics.DebuggerDisplay("Block: {Id};")]
    public class BlockState
    {
        /// <summary>
		/// Identifies bins group
		/// </summary>
        [JsonMember(Name = "i")]
        public string Id { get; set; }
        /// <summary>
        /// Levels of group
        /// </summary>
        [JsonMember(Name = "l")]
        public LevelState[] Levels { get; set; }


        /// <summary>
        /// Levels of group
        /// </summary>
        [JsonIgnore]
        public LevelState this[int l, bool tex = true]
        {
            get
            {
                // When several levels share a number the first one wins; with tex false a missing
                // level gives null instead of throwing.
                LevelState lvl = Levels.FirstOrDefault(ls => ls.Level == l);
                if (lvl == null && tex)
                {
                    throw new AutoMAGException("Level {0} does not exist in block {1}", l, Id);
                }

                if (lvl != null)
                {
                    // Stamps the block Id on the level so the level's own bin lookup can name the
                    // block in its error.
                    lvl.BlockId = Id;
                }
                return lvl;
            }
        }

		internal bool IsMixed()
		{
            return Levels.Any(x => x.IsMixed());
		}
	}
}
