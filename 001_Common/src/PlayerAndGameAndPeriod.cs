/*
 * Pairs a player and a game with a single timestamp.
 */
using System;

namespace Common
{
    public class PlayerAndGameAndPeriod
    {
        public Guid PlayerId { get; set; }
        public Guid GameId { get; set; }
        public DateTime Timestamp { get; set; }

    }
}
