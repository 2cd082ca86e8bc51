/*
 * Models a rack of blocks joined by rails and turns it into a flat map of cells.
 * ChainBlocksAndRails walks from the block with the lowest Order along the rails. On the way it
 * links each block to its low and high rail and each rail to its block definitions, then shares
 * each rail's levels among its movers. BuildVectorMap runs that chaining first, measures the
 * chained sections in order, stacks them along Y and emits one StructureElement per bin depth,
 * buffer, lift or rail cell. The chaining state lives on the Block and Rail objects themselves,
 * and a flag keeps it from running twice.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Xml.Serialization;
using Think.Json;
using Think.Renmedor.AutoMAG.API.Types.Structure.VectorMap;
using System.Runtime.Serialization;

namespace Think.Renmedor.AutoMAG.API.Types.Structure
{
    [Serializable]
    [JsonObject]
    [XmlType(Namespace = "https://schema.example/TPAMSettings.xsd")]
    [XmlRoot("Rack", Namespace = "https://schema.example/TPAMSettings.xsd", IsNullable = false)]
    [DataContract]
    [DebuggerDisplay("Rack: {Id};")]
    public class Rack
    {
        /// <summary>
        /// True once ChainBlocksAndRails has finished; it is only set false here and true at the
        /// end of chaining, so links built on the first run stay even if Blocks or Rails are
        /// replaced.
        /// </summary>
        private bool _matchedUp;

        /// <summary>
        /// Folded into the Enabled flag of every cell BuildVectorMap emits.
        /// </summary>
        [JsonMember]
        [DataMember]
        [XmlAttribute]
        public bool Enabled { get; set; } = true;

        /// <summary>
        /// Empty arrays keep the LINQ lookups from meeting null on a fresh rack, though
        /// ChainBlocksAndRails and BuildVectorMap still throw with no blocks because they call
        /// First.
        /// </summary>
        public Rack()
        {
            _matchedUp = false;
            this.Blocks = new Block[0];
            this.Rails = new Rail[0];
        }

        /// <summary>
        /// Returns the first block with the given id, or null when none matches.
        /// </summary>
        [JsonIgnore]
        [XmlIgnore]
        [IgnoreDataMember]
        public Block this[string id] => this.Blocks.FirstOrDefault(l => l.Id == id);

        /// <summary>
        /// SingleOrDefault gives null when no rail has the id and throws when two rails share it.
        /// </summary>
        public Rail GetRail(string id)
        {
            return this.Rails.SingleOrDefault(l => l.Id == id);
        }

        /// <summary>
        /// Example: blocks B1 (Order 0) and B2 (Order 1) and rail R1 with BlockA B1 and BlockB B2.
        /// R1 is found as both r and c, so it is not a low rail; the loop sets B1.HighRail and R1's
        /// A and B definitions, then B2.LowRail, finds no other rail on B2 and stops.
        /// </summary>
        public void ChainBlocksAndRails()
        {
            // Later calls return at once and keep the links from the first run.
            if (_matchedUp) return;

            // The walk starts at the block with the lowest Order; First throws when Blocks is
            // empty.
            var cb = this.Blocks.OrderBy(x => x.Order).First();
            // The first rail to walk prefers one whose BlockB is the start block, else one whose
            // BlockA is.
            var r = this.Rails.FirstOrDefault(x => x.BlockB == cb.Id) ?? this.Rails.FirstOrDefault(x => x.BlockA == cb.Id);
            var c = this.Rails.FirstOrDefault(x => x.BlockA == cb.Id);
            
            // A different rail naming the start block as BlockA sits below it as its low rail.
            // When r is null, c is null too, since the second lookup for r would have found c.
            if (c != null && (r == null || c != r))
            {
                cb.LowRail = c;
                c.BlockADefinition = cb;
            }

            // Each pass links the current block to rail r, crosses r to the block at its other end
            // and picks the next rail touching that block.
            while (r != null)
            {
                cb.HighRail = r;

                // Which end of r the current block sits on decides which definition is set before
                // stepping to the other end.
                if (cb.Id == r.BlockB)
                {
                    r.BlockBDefinition = cb;
                    cb = this.Blocks.FirstOrDefault(x => x.Id == r.BlockA);
                    r.BlockADefinition = cb;
                }
                else if (cb.Id == r.BlockA)
                {
                    r.BlockADefinition = cb;
                    cb = this.Blocks.FirstOrDefault(x => x.Id == r.BlockB);
                    r.BlockBDefinition = cb;
                }

                // A rail whose far block id is not in Blocks ends the chain there.
                if (cb != null)
                {
                    cb.LowRail = r;
                    // Excluding r's own id keeps the walk from turning back along the rail it just
                    // crossed; a rail naming the block as BlockB is again preferred.
                    r = this.Rails.FirstOrDefault(x => x.BlockB == cb.Id && x.Id != r.Id) ?? this.Rails.FirstOrDefault(x => x.BlockA == cb.Id && x.Id != r.Id);
                }
                else
                {
                    r = null;
                    break;
                }
            }

            // Level sharing runs for every rail in Rails, whether the walk reached it or not.
            foreach (var r2 in this.Rails)
            {
                // Null level lists become empty so the Length test below cannot fail.
                foreach (var m in r2.Movers.Where(x => x.Levels == null))
                {
                    m.Levels = new int[0];
                }
                // Once the default mover wins a level its list is rewritten below, so it would no
                // longer read as the default.
                var defMover = r2.Movers.FirstOrDefault(x => x.Levels.Length == 0); // default mover has been defined here

                // The loop below runs from the linked blocks' lowest level to their highest. A
                // rail with no linked block gives 0 for both, so only level 0 is assigned.
                int minLevelB = 0, maxLevelB = 0;

                if (r2.BlockADefinition != null)
                {
                    // Min and Max throw when a linked block has no levels.
                    minLevelB = r2.BlockADefinition.Levels.Min(x => x.Level);
                    maxLevelB = r2.BlockADefinition.Levels.Max(x => x.Level);
                }

                // Block B widens the range; when block A is not linked its values are taken as
                // they are.
                if (r2.BlockBDefinition != null)
                {
                    var minLvlb = r2.BlockBDefinition.Levels.Min(x => x.Level);
                    if (r2.BlockADefinition == null || minLvlb < minLevelB) minLevelB = minLvlb;

                    var maxLvlb = r2.BlockBDefinition.Levels.Max(x => x.Level);
                    if (r2.BlockADefinition == null || maxLvlb > maxLevelB) maxLevelB = maxLvlb;
                }

                // Keyed by Mover reference, as Mover does not override equality.
                var mSetup = new Dictionary<Mover, List<int>>();
                // Example: levels 1 to 3, mover M1 listing level 1, and a default mover D give M1
                // [1] and D [2,3]. A level listed by two movers goes to the first one.
                for (int level = minLevelB; level <= maxLevelB; level++)
                {
                    // With no mover listing the level and no default mover, the level is left
                    // unassigned.
                    var m = r2.Movers.FirstOrDefault(x => x.Levels.Contains(level)) ?? defMover;
                    if (m != null)
                    {
                        if (!mSetup.ContainsKey(m))
                            mSetup.Add(m, new List<int>());

                        mSetup[m].Add(level);
                    }
                }
                foreach (var kvp in mSetup)
                {
                    // Mover level lists are overwritten here. A mover that claims no level between
                    // the minimum and the maximum keeps its old list.
                    kvp.Key.Levels = kvp.Value.ToArray();
                }
            }

            // Set only at the end, so a call that throws part way leaves the flag false and the
            // next call walks again over links already set.
            _matchedUp = true;
        }
        

        /// <summary>
        /// Coordinates are X for span, Y for position across the stacked sections and Z for level.
        /// Measure gives a start and an end corner; the loops run from Position to Size inclusive
        /// on X and Z, while Size.Y serves as the section's width in Y.
        /// </summary>
        public List<Vector3<StructureElement>> BuildVectorMap()
        {
            // The walk below needs the LowRail, HighRail and block definitions set by chaining.
            this.ChainBlocksAndRails();

            // Sections are gathered in chain order: the start block's low rail if any, the start
            // block, then each high rail followed by the block whose LowRail is that rail.
            var lowestBlock = this.Blocks.OrderBy(x => x.Order).First();
            var blocks = new List<Vector3Size<IMeasurable>>();
            if (lowestBlock.LowRail != null)
                blocks.Add(((IMeasurable)lowestBlock.LowRail).Measure());
            blocks.Add(((IMeasurable)lowestBlock).Measure());

            var nextRail = lowestBlock.HighRail;
            while (nextRail != null)
            {
                blocks.Add(((IMeasurable)nextRail).Measure());
                // Found by reference to the rail; when no block has it as low rail, that rail is
                // the last section.
                lowestBlock = this.Blocks.FirstOrDefault(x => x.LowRail == nextRail);
                if (lowestBlock != null)
                {
                    blocks.Add(((IMeasurable)lowestBlock).Measure());
                    nextRail = lowestBlock.HighRail;
                }
                else
                {
                    nextRail = null;
                }
            }

            // Sections are laid side by side in Y, each starting where the previous one ended, and
            // the measured Y start is overwritten. Example: a rail of Y size 1 then a block of Y
            // size 3 start at 0 and 1, and a following rail at 4.
            var lShift = 0;

            foreach (var block in blocks)
            {
                block.Position.Y = lShift;
                lShift += block.Size.Y;
            }

            var r = new List<Vector3<StructureElement>>();
            foreach (var block in blocks)
            {
                // Bins are emitted for each level and span in range, skipping any the block's
                // indexers give null for.
                if (block.Element is Block)
                {
                    var b = (Block)block.Element;
                    for (var lvl = block.Position.Z; lvl <= block.Size.Z; lvl++)
                    {
                        var lb = b[lvl];
                        if (lb == null) continue;
                        for (var span = block.Position.X; span <= block.Size.X; span++)
                        {
                            var bin = lb[span];
                            if (bin == null) continue;
                            // Bins above a low rail count depth away from that rail, upward in Y.
                            // With no low rail, depth Depth sits at the top of the section (Y start
                            // + Size.Y - 1), next to the high rail.
                            if (b.LowRail != null)
                            {
                                // Example: with a low rail, a bin of Depth 3 in a section starting
                                // at Y 5 fills Y 5, 6 and 7 with positions 1, 2 and 3.
                                for (var depth = 1; depth <= bin.Depth; depth++)
                                {
                                    // A bin cell is enabled only when the bin, its level, its
                                    // block and the rack all are.
                                    r.Add(new Vector3<StructureElement>(
                                        new StructureElement()
                                        {
                                            Type = StructureType.Bin,
                                            BlockId = b.Id,
                                            Level = lb.Level,
                                            Span = bin.Span,
                                            Position = depth,
                                            Enabled = bin.Enabled && lb.Enabled & b.Enabled && Enabled
                                        },
                                        span,
                                        block.Position.Y + (depth - 1),
                                        lvl
                                    ));
                                }
                            }
                            else
                            {
                                for (var depth = bin.Depth; depth >= 1; depth--)
                                {
                                    // posDepth counts from the high rail side: with Depth 3,
                                    // section start 5 and Y size 3, position 3 lands at Y 7 and
                                    // position 1 at Y 5.
                                    int posDepth = (bin.Depth - depth) + 1;
                                    r.Add(new Vector3<StructureElement>(
                                        new StructureElement()
                                        {
                                            Type = StructureType.Bin,
                                            BlockId = b.Id,
                                            Level = lb.Level,
                                            Span = bin.Span,
                                            Position = depth,
                                            Enabled = bin.Enabled && lb.Enabled & b.Enabled && Enabled
                                        },
                                        span,
                                        block.Position.Y + block.Size.Y - posDepth,
                                        lvl
                                    ));
                                }
                            }
                        }
                    }
                }
                else if (block.Element is Rail)
                {
                    var rail = (Rail)block.Element;
                    bool tp = true;
                    // m and n are the Y steps for sides A and B, each pointing toward that side's
                    // block. A rail that is block A's high rail or block B's low rail lies after
                    // block A or before block B in the stacked order, so side A steps -1 and side
                    // B +1; otherwise the signs are reversed.
                    if (rail.BlockADefinition != null && rail.BlockADefinition.HighRail == rail)
                    {
                        tp = false;
                    }
                    else if (rail.BlockBDefinition != null && rail.BlockBDefinition.LowRail == rail)
                    {
                        tp = false;
                    }
                    int m = tp ? 1 : -1;
                    int n = tp ? -1 : 1;
                    // Lifts and rail cells repeat on every level of the rail's measured range.
                    for (var level = block.Position.Z; level <= block.Size.Z; level++)
                    {
                        for (var sp = block.Position.X; sp <= block.Size.X; sp++)
                        {
                            var lifts = rail.Lifts.Where(l => l.Span == sp);

                            foreach (var lift in lifts)
                            {
                                // A lift on the rail side sits on the rail's own Y.
                                if (lift.Side == Enums.LiftSide.Rail)
                                {
                                    r.Add(new Vector3<StructureElement>(
                                        new StructureElement()
                                        {
                                            Type = StructureType.Lift,
                                            BlockId = lift.Id,
                                            Level = level,
                                            Span = sp,
                                            Position = 0,
                                            Enabled = lift.Enabled && this.Enabled
                                        },
                                        sp,
                                        block.Position.Y + (lift.Side == Enums.LiftSide.Rail ? 0 : (lift.Side == Enums.LiftSide.A ? m : n)),
                                        level
                                    ));
                                }
                                else
                                {
                                    // A side lift puts Buffer buffer cells one step apart moving
                                    // away from the rail, then the lift one step beyond. Example:
                                    // Buffer 2 on side A with m 1 and the rail at Y 4 gives
                                    // buffers at 5 and 6 and the lift at 7.
                                    for (var buff = 0; buff < lift.Buffer; buff++)
                                    {
                                        // Buffer ids append the buffer's index, starting at 0, to
                                        // the lift id.
                                        r.Add(new Vector3<StructureElement>(
                                            new StructureElement()
                                            {
                                                Type = StructureType.Buffer,
                                                BlockId = $"{lift.Id}_{buff}",
                                                Level = level,
                                                Span = sp,
                                                Position = 0,
                                                Enabled = lift.Enabled && this.Enabled
                                            },
                                            sp,
                                            block.Position.Y + (1 + buff) * (lift.Side == Enums.LiftSide.A ? m : n),
                                            level
                                        ));
                                    }
                                    r.Add(new Vector3<StructureElement>(
                                        new StructureElement()
                                        {
                                            Type = StructureType.Lift,
                                            BlockId = lift.Id,
                                            Level = level,
                                            Span = sp,
                                            Position = 0,
                                            Enabled = lift.Enabled && this.Enabled
                                        },
                                        sp,
                                        block.Position.Y + (1 + lift.Buffer) * (lift.Side == Enums.LiftSide.A ? m : n),
                                        level
                                    ));
                                }
                            }

                            // The rail cell is left out where a rail-side lift already takes that
                            // place.
                            if (!lifts.Any(l => l.Side == Enums.LiftSide.Rail))
                            {
                                r.Add(new Vector3<StructureElement>(
                                    new StructureElement()
                                    {
                                        Type = StructureType.Rail,
                                        BlockId = rail.Id,
                                        Level = level,
                                        Span = sp,
                                        Position = 0,
                                        Enabled = rail.Enabled && this.Enabled
                                    },
                                    sp,
                                    block.Position.Y,
                                    level
                                ));
                            }
                        }
                    }
                }
            }

            return r;
        }

        [JsonMember] [DataMember] [XmlAttribute] public string Id { get; set; }

        [JsonMember]
        [DataMember]
        [XmlArray(ElementName = "Rails")]
        [XmlArrayItem(ElementName = "Rail")]
        public Rail[] Rails { get; set; }

        /// <summary>
        /// Chaining and mapping need at least one block, and the one with the lowest Order starts
        /// the chain.
        /// </summary>
        [JsonMember]
        [DataMember]
        [XmlArray(ElementName = "Blocks")]
        [XmlArrayItem(ElementName = "Block")]
        public Block[] Blocks { get; set; }
    }
}
