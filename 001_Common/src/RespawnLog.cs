/*
 * One logged respawn of a player in a game, keyed by a long Id.
 */
using System;

namespace Common
{
    public class RespawnLog
    {
        public long Id { get; set; }
        public Guid PlayerId { get; set; }
        public DateTime Timestamp { get; set; }
        public Guid GameId { get; set; }
    }
}
