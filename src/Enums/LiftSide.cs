/*
 * Lift side as A, B or Rail, numbered 0 through 2 in order.
 */
namespace Think.Renmedor.AutoMAG.API.Enums
{
    public enum LiftSide
    {
        A,
        B,
        Rail
    }
}
