/*
 * Messages about player positions and points of interest. PlayerPacketToServer carries one
 * player's coordinates, asset type, game id and a list of POI items. POI.FromTrackingRecord builds
 * such an item from a TrackRecord and takes the game id from its caller.
 */
using System;
using System.Collections.Generic;

namespace Common
{
    public class PlayerPacketToServer
    {
        public Guid PlayerId { get; set; }
        public double Longitude { get; set; }
        public double Latitude { get; set; }
        public AssetType Type { get; set; }
        public List<POI> POIs { get; set; }
        public Guid GameId { get; set; }
        public bool ForceFullSend { get; set; }
        /// <summary>
        /// Team ids are Guids here, while POI.HiddenForTeams below holds team entries as strings.
        /// </summary>
        public List<Guid> BlockedTeams { get; set; }
    }

    public class POI
    {
        public Guid PlayerId { get; set; }
        public Guid GameId { get; set; }
        public Guid PoiId { get; set; }
        public AssetType Type { get; set; }
        public double Longitude { get; set; }
        public double Latitude { get; set; }
        public string Description { get; set; }
        public string Label { get; set; }
        public string IconName { get; set; }
        public string FillColor { get; set; }
        public List<string> HiddenForTeams { get; set; }
        public PlayerLevel Level { get; set; }

        /// <summary>
        /// Copies each field across one to one and maps the record's Id to PoiId. CreatorId is read
        /// through .Value, so the record must have a creator set or the conversion fails.
        /// </summary>
        public static POI FromTrackingRecord(TrackRecord trackRecord, Guid gameId)
        {
            return new POI()
            {
                Description = trackRecord.Description,
                FillColor = trackRecord.FillColor,
                GameId = gameId,
                HiddenForTeams = trackRecord.HiddenForTeams,
                IconName = trackRecord.IconName,
                Label = trackRecord.Label,
                Latitude = trackRecord.Latitude,
                Longitude = trackRecord.Longitude,
                Type = trackRecord.Type,
                PoiId = trackRecord.Id,
                PlayerId = trackRecord.CreatorId.Value,
                Level = trackRecord.Level
            };
        }
    }

    public class POIPlayerIdDetails
    {
        public string PlayerName { get; set; }
        public DateTime Timestamp { get; set; }
    }
}
