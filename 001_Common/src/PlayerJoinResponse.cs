/*
 * Returned after a join: the player's squad, team, platoon and company with their names and
 * colors, plus game settings such as asset lifespan, location refresh period, whether medics and
 * referees exist, the map, the minimum POI level, the squad color scheme and the game type. The
 * hierarchy ids are nullable, so any level may be absent.
 */
using System;

namespace Common
{
    public class PlayerJoinResponse
    {
        public Guid? SquadId { get; set; }
        public string SquadName { get; set; }
        public string SquadColor { get; set; }
        public Guid? TeamId { get; set; }
        public string TeamName { get; set; }
        public string TeamColor { get; set; }
        public Guid? PlatoonId { get; set; }
        public string PlatoonName { get; set; }
        public Guid? CompanyId { get; set; }
        public string CompanyName { get; set; }
        public Guid GameId { get; set; }
        public string GameName { get; set; }
        public int AssetLifespan { get; set; }
        public int RefreshLocationPeriod { get; set; }
        public bool HaveMedics { get; set; }
        public bool HaveReferees { get; set; }
        public Guid? MapId { get; set; }
        public Guid CreatorGameId { get; set; }
        public PlayerLevel POIMinLevel { get; set; }
        public SquadColorsType SquadColorsType { get; set; }
        public GameType GameType { get; set; }
    }
}
