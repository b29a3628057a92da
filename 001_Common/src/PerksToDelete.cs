/*
 * Carries a list of perk identifiers marked for deletion.
 */
using System;
using System.Collections.Generic;

namespace Common
{
    public class PerksToDelete
    {
        public List<Guid> IdsToDelete { get; set; }
    }
}
