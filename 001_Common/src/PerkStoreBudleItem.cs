/*
 * One store bundle entry: a perk type and how many of it.
 */
using System;

namespace Common
{
    public class PerkStoreBudleItem
    {
        public PerkType Type { get; set; }
        public int Quantity { get; set; }

    }

}
