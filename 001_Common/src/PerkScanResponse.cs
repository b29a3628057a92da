/*
 * Result of scanning a perk: a message, the perk type and untyped parameters.
 */
using System;

namespace Common
{
    public class PerkScanResponse
    {
        public string Message { get; set; }
        public PerkType Type { get; set; }
        public object Parameters { get; set; }
    }
}
