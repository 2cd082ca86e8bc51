/*
 * Integer 3D points for the rack vector map, with Vector3<T> attaching an element such as a
 * StructureElement to a point.
 */
using System.Diagnostics;

namespace Think.Renmedor.AutoMAG.API.Types.Structure.VectorMap
{
    [DebuggerDisplay("{X}x{Y}x{Z} {Element}")]
    public class Vector3<T> : Vector3
    {
        public T Element { get; set; }

        public Vector3()
        {

        }

        public Vector3(T e)
        {
            this.Element = e;
        }

        /// <summary>
        /// Copies the coordinates of v; the element comes from e only.
        /// </summary>
        public Vector3(T e, Vector3 v) : base(v)
        {
            this.Element = e;
        }

        public Vector3(T e, Vector3<T> v) : base(v)
        {
            this.Element = e;
        }

        public Vector3(T e, int s) : base(s)
        {
            this.Element = e;
        }

        public Vector3(T e, int x, int y, int z) : base(x, y, z)
        {
            this.Element = e;
        }
    }

    [DebuggerDisplay("{X}x{Y}x{Z}")]
    public class Vector3
    {
        /// <summary>
        /// One shared instance with settable coordinates, so a change to it shows through every use
        /// of Zero.
        /// </summary>
        public static Vector3 Zero = new Vector3(0);

        /// <summary>
        /// Gives the origin.
        /// </summary>
        public Vector3() : this(0)
        {
        }

        public Vector3(int s) : this(s, s, s)
        {
        }

        public Vector3(Vector3 v) : this(v.X, v.Y, v.Z)
        {
        }

        public Vector3(int x, int y, int z)
        {
            this.X = x;
            this.Y = y;
            this.Z = z;
        }

        public virtual int X { get; set; }

        public virtual int Y { get; set; }

        public virtual int Z { get; set; }
    }
}
