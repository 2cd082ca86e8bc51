/*
 * Transport task kinds with fixed values: Load 0, Unload 1, Reorganize 2, MoveToPoint 4.
 */
namespace Think.Renmedor.AutoMAG.API.Enums
{
    public enum TransportTaskType
    {
        Load = 0,
        Unload = 1,
        Reorganize = 2,
        MoveToPoint = 4
    }
}
