using System;

namespace Think.Renmedor.AutoMAG.API.Enums
{
    /// <summary>
    /// Flags allow combined roles, e.g. In | Out gives 0x3; Internal is 0x10, leaving 0x4 and 0x8
    /// unused.
    /// </summary>
    [Flags]
    public enum LiftType
    {
        In = 0x1,
        Out = 0x2,
        // Внутренний(перемещение между рядами), в стационаре 
        Internal = 0x10
    }
}
