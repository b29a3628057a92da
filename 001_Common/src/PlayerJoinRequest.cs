/*
 * Request for a player to join a game through a sponsor, with a level and platform, and optionally
 * to create a group named by GroupName with a squad color.
 */
using System;

namespace Common
{
    public class PlayerJoinRequest
    {
        public Guid PlayerId { get; set; }
        public Guid SponsorId { get; set; }
        public Guid GameId { get; set; }
        public PlayerLevel Level { get; set; }
        public PlatformType PlatformType { get; set; }
        public string GroupName { get; set; }
        public bool CreateGroup { get; set; }
        public string SquadColor { get; set; }
    }
}
