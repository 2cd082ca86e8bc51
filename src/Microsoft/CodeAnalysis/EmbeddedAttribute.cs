namespace Microsoft.CodeAnalysis
{
    #pragma warning disable
    /// <summary>
    /// Marked internal and sealed, so it is visible only inside this assembly.
    /// </summary>
    internal sealed class EmbeddedAttribute : System.Attribute
    {
    }
}
