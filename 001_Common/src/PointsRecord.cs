/*
 * One points entry linking a source, game, team and player, with a timestamp and a point amount.
 */
using System;

namespace Common
{
    public class PointsRecord
    {

        public Guid SourceId { get; set; }
        public Guid GameId { get; set; }

        public Guid TeamId { get; set; }

        public Guid PlayerId { get; set; }
        public DateTime Timestamp { get; set; }
        public int Points { get; set; }
    }
}
