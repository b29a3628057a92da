/*
 * Request to scan a perk in a game by its id and pin, with a validity window and untyped perk
 * parameters.
 */
using System;

namespace Common
{
    public class ScanPerkRequest
    {
        public Guid GameId { get; set; }
        public Guid PerkId { get; set; }
        public Guid Pin { get; set; }
        public DateTime ValidFrom { get; set; }
        public DateTime ValidTo { get; set; }
        public object PerkParameters { get; set; }
    }
}
