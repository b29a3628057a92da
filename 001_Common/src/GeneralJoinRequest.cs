/*
 * Request data for a player joining a game on a given team and platform; it has no logic.
 */
using System;

namespace Common
{
    public class GeneralJoinRequest
    {
        public Guid PlayerId { get; set; }
        public Guid GameId { get; set; }
        public Guid TeamId { get; set; }
        public PlatformType PlatformType { get; set; }

    }
}
