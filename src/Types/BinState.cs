using Think.Json;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;

namespace Think.Renmedor.AutoMAG.API.Types
{
    /// <summary>
    /// Repesents state of warehouse bin.
    /// </summary>
    [JsonObject, DataContract]
    [System.Diagnostics.DebuggerDisplay("Span: {Span}; Depth: {Depth};")]
    public class BinState
    {
        /// <summary>
		/// Span value for VectorMap mapping.
		/// </summary>
        [JsonMember(Name = "s")]
        public int Span { get; set; }
        /// <summary>
        /// Depth value for VectorMap mapping.
        /// </summary>
        [JsonMember(Name = "d")]
        public int Depth { get; set; }
        /// <summary>
        /// In-stock containers
        /// </summary>
        [JsonMember(Name = "c")]
        public List<Container> Containers { get; set; }



        /// <summary>
        /// Constructs bin state object
        /// </summary>
        public BinState()
        {
            // Starts with an empty list so a new bin can be filled without a null check.
            Containers = new List<Container>();
        }

        /// <summary>
        /// Container at the given position.
        /// </summary>
        [JsonIgnore]
        public Container this[int p]
        {
            get
            {
                // SingleOrDefault throws if two containers share the position, so each position
                // must hold at most one container.
                return Containers.SingleOrDefault(c => c.Position == p);
            }
        }

        /// <summary>
        /// Returns the container with the lowest position among those with an Id, or null when no
        /// container has an Id.
        /// </summary>
        public Container FirstContainer()
        {
            if (Containers == null)
            {
                Containers = new List<Container>();
            }
            if (!Containers.Any())
            {
                return null;
            }
            // A nullable Min gives null when no container has an Id, and no container sits at null.
            int? pos = Containers.Where(x => !string.IsNullOrEmpty(x.Id)).Min(x => (int?)x.Position);
            return Containers.FirstOrDefault(x => x.Position == pos);
        }

        /// <summary>
        /// Returns last container that was scanned in the bin 
        /// </summary>
        public Container LastContainer()
        {
            if (Containers == null)
            {
                Containers = new List<Container>();
            }
            if (!Containers.Any())
            {
                return null;
            }
            // Same rule as FirstContainer but takes the highest position: positions 2, 3 and 5
            // give the container at 5.
            int? pos = Containers.Where(x => !string.IsNullOrEmpty(x.Id) ).Max(x => (int?)x.Position);
            return Containers.FirstOrDefault(x=>x.Position == pos);
        }

		/// <summary>
		/// Adds container to binstate.
		/// </summary>
		/// <param name="container">Container to add</param>
		/// <param name="position">Position in bin</param>
		public bool Add(Container container, int position)
        {
            if (Containers == null)
            {
                Containers = new List<Container>();
            }
            // The bin counts as full when the number of containers equals Depth, whatever their
            // positions.
            if (Containers.Count == Depth)
	        {
                throw new AutoMAGException("Bin is full.");
	        }
            // Position is not checked against the range 1..Depth; only occupancy is checked.
            if (this[position] != null)
	        {
                throw new AutoMAGException("There is something in stock at this position.");
	        }
            container.Position = position;

            Containers.Add(container);

            return true;
        }

		/// <summary>
		/// Adds container as a first container at the top of the bin
		/// </summary>
		/// <param name="container">Container to add</param>
		public bool AddFirst(Container container)
        {
            if (Containers == null)
            {
                Containers = new List<Container>();
            }
            if (Containers.Count == Depth)
	        {
                throw new AutoMAGException("Bin is full.");
	        }

            // Goes one place below the lowest occupied position, with or without an Id, or starts at
            // Depth when the bin is empty. For example, containers at 3 and 4 put the new one at 2.
            int pos = Containers.Any() ? Containers.Min(x => x.Position) - 1 : Depth;
            // Position 0 or below is out of the bin, so a container already at 1 blocks AddFirst
            // even when other places are free.
            if (pos <= 0)
            {
                throw new AutoMAGException("Bin overflow.");
            }
            container.Position = pos;

            Containers.Add(container);

            return true;
        }

        /// <summary>
        /// Adds container as a last container at the bottom of the bin
        /// </summary>
        /// <param name="container">Container to add</param>
        public bool AddLast(Container container)
        {
            if (Containers == null)
            {
                Containers = new List<Container>();
            }
            if (Containers.Count == Depth)
            {
                throw new AutoMAGException("Bin is full.");
            }
            // Goes one place above the highest occupied position, with or without an Id, or starts at
            // 1 when the bin is empty. With Depth 5 and containers at 4 and 5, this gives 6 and throws.
            int pos = Containers.Any() ? Containers.Max(x => x.Position) + 1 : 1;
            if (pos > Depth)
            {
                throw new AutoMAGException("Bin overflow.");
            }
            container.Position = pos;

            Containers.Add(container);

            return true;
        }

		/// <summary>
		/// Removes container from given position
		/// </summary>
		/// <param name="position">Position of container</param>
		public bool Remove(int position)
        {
            // Returns false instead of throwing when nothing sits at the position.
            Container c = this[position];
            if (c == null)
            {
                return false;
            }

            Containers.Remove(c);
            return true;
        }

		/// <summary>
		/// Removes the container with the lowest position. Returns false when the bin is empty.
		/// </summary>
		public bool RemoveFirst()
		{
            Container c = FirstContainer();
            if (c == null)
            {
                return false;
            }

            Containers.Remove(c);
            return true;
		}

        /// <summary>
        /// Removes the container with the highest position. Returns false when the bin is empty.
        /// </summary>
        public bool RemoveLast()
        {
            Container c = LastContainer();
            if (c == null)
            {
                return false;
            }

            Containers.Remove(c);
            return true;
        }

        /// <summary>
        /// Mixed means the bin holds more than one distinct container Id, with null counted as an
        /// Id. An empty bin is not mixed.
        /// </summary>
        public bool IsMixed()
		{
            if (Containers == null || !Containers.Any())
            {
                return false;
            }

            return Containers.Select(x => x.Id).Distinct().Count() != 1;
		}
	}
}
