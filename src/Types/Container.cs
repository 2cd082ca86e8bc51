using Think.Json;
using System;
using System.Runtime.Serialization;

namespace Think.Renmedor.AutoMAG.API.Types
{
    /// <summary>
    /// Repesents state of single container in the bin.
    /// </summary>
    [JsonObject, DataContract]
    [System.Diagnostics.DebuggerDisplay("Position: {Position}; Container: {Id}; Code: {Code};")]
    public class Container : ICloneable
    {
        /// <summary>
		/// Container identifier.
		/// </summary>
        [JsonMember(Name = "i")]
        public string Id { get; set; }
        /// <summary>
        /// Container position. Corresponds to Depth value.
        /// </summary>
        [JsonMember(Name = "p")]
        public int Position { get; set; }
        /// <summary>
        /// Barcode value or StateCode.
        /// </summary>
        [JsonMember(Name = "b")]
        public string Code { get; set; }
        /// <summary>
        /// Searchable human readable description.
        /// </summary>
        [JsonMember(Name = "d")]
        public string Description { get; set; }
        /// <summary>
        /// Arbitrary custom data.
        /// </summary>
        [JsonMember(Name = "v")]
        public string Data { get; set; }



		/// <summary>
		/// MemberwiseClone makes a shallow copy. All fields are strings or int, so the copy shares
		/// only immutable strings.
		/// </summary>
		public object Clone()
		{
            return MemberwiseClone();
		}
	}
}
