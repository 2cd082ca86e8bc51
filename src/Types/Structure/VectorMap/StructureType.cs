/*
 * Structure kinds, with Empty first so it is the default zero value.
 */
using System;

namespace Think.Renmedor.AutoMAG.API.Types.Structure.VectorMap
{
    public enum StructureType
    {
        Empty,

        Rail,
        Bin,
        Lift,
        Buffer
    }

}
