/*
 * Records one player's membership in a game: team, company, squad and platoon links, level, medic
 * and referee roles, platform and active flag, with a start time and an optional end time.
 */
using System;

namespace Common
{
    public class PlayerJoin
    {
        public Guid PlayerId { get; set; }
        public Guid GameId { get; set; }
        public Guid? TeamId { get; set; }
        public Guid? CompanyId { get; set; }
        public Guid? SquadId { get; set; }
        public Guid? PlatoonId { get; set; }
        public PlayerLevel Level { get; set; }
        public DateTime StartTimestamp { get; set; }
        /// <summary>
        /// Null when no end time is set.
        /// </summary>
        public DateTime? EndTimestamp { get; set; }
        public bool IsMedic { get; set; }
        public bool IsReferee { get; set; }
        public PlatformType PlatformType { get; set; }
        public bool IsActive { get; set; }
    }
}
