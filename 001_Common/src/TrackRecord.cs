/*
 * Carries one tracked asset as plain settable properties: its identity, type, optional creator,
 * level, display text and styling, the teams it is hidden from, and its latitude and longitude.
 */
using System;
using System.Collections.Generic;

namespace Common
{
    /// <summary>
    /// A tracked asset with its position, read by POI.FromTrackingRecord.
    /// </summary>
    public class TrackRecord
    {
        public Guid Id { get; set; }
        public AssetType Type { get; set; }
        public Guid? CreatorId { get; set; }
        public PlayerLevel Level { get; set; }
        public string Label { get; set; }
        public string Description { get; set; }
        public string IconName { get; set; }
        public string FillColor { get; set; }
        public List<string> HiddenForTeams { get; set; }
        public double Latitude { get; set; }
        public double Longitude { get; set; }
    }
}
