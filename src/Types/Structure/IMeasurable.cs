/*
 * Internal contract whose implementers report their size from Measure as Vector3Size<IMeasurable>.
 */
namespace Think.Renmedor.AutoMAG.API.Types.Structure
{
    using VectorMap;

    internal interface IMeasurable
    {
        Vector3Size<IMeasurable> Measure();
    }
}
