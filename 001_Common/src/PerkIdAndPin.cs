/*
 * Pairs a perk identifier with its pin, both held as Guid values.
 */
using System;

namespace Common
{
    public class PerkIdAndPin
    {
        public Guid PerkId { get; set; }
        public Guid Pin { get; set; }
    }
}
