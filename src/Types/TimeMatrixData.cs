/*
 * Pairs a time value with a predicted array of rack contents for JSON and data-contract
 * serialization.
 */
using Think.Json;
using System.Runtime.Serialization;

namespace Think.Renmedor.AutoMAG.API.Types
{
    [JsonObject, DataContract]
    [System.Diagnostics.DebuggerDisplay("Time: {Time};")]
    public class TimeMatrixData
    {
        [JsonMember, DataMember]
        public virtual double Time { get; set; }
        [JsonMember, DataMember]
        public virtual RackContent[] PredictedState { get; set; }

    }
}
