/*
 * Two-valued side selector, where A is the default zero value.
 */
namespace Think.Renmedor.AutoMAG.API.Enums
{
    public enum BlockSide
    {
        A,
        B
    }
}
