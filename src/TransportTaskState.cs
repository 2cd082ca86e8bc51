/*
 * Task states numbered 0 to 4 in declared order, with Unknown set apart at 666.
 */
namespace Think.Renmedor.AutoMAG.API
{
    public enum TransportTaskState
    {
        Pending,
        InProgress,
        Done,
        Error,
        Cancel,
        Unknown = 666
    }
}
