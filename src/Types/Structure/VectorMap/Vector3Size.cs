/*
 * Pairs a Position vector with a Size vector, and Vector3Size<T> adds the measured element. In
 * Rack.BuildVectorMap, Size holds end coordinates for X and Z and a width for Y.
 */
using System.Diagnostics;

namespace Think.Renmedor.AutoMAG.API.Types.Structure.VectorMap
{
    [DebuggerDisplay("{Position.X}x{Position.Y}x{Position.Z} => {Size.X}x{Size.Y}x{Size.Z} {Element}")]
    public class Vector3Size<T> : Vector3Size
    {
        public T Element { get; set; }

        /// <summary>
        /// Leaves Position and Size null.
        /// </summary>
        public Vector3Size()
        {

        }
        public Vector3Size(T e)
        {
            this.Element = e;
        }
        public Vector3Size(T e, Vector3 p, Vector3 s) : base(p, s)
        {
            this.Element = e;
        }
    }

    [DebuggerDisplay("{Position.X}x{Position.Y}x{Position.Z} => {Size.X}x{Size.Y}x{Size.Z}")]
    public class Vector3Size
    {
        public Vector3Size()
        {

        }
        public Vector3Size(Vector3 p, Vector3 s)
        {
            this.Position = p;
            this.Size = s;
        }

        public virtual Vector3 Position { get; set; }

        public virtual Vector3 Size { get; set; }
    }
}
