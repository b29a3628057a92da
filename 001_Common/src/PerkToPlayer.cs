/*
 * Describes a perk active for a player, with its type, validity time, activating team and a
 * circular area given by latitude, longitude and radius. It also turns the perk into a single
 * comma-separated line and back. Compress and Decompress must agree on field order: id, type,
 * ValidUntil ticks, ServerTime ticks, latitude, longitude, radius, then team id.
 */
using System;
using System.Globalization;

namespace Common
{
    public class PerkToPlayer
    {
        public Guid Id { get; set; }
        public PerkType Type { get; set; }
        public DateTime ServerTime { get; set; }
        public DateTime ValidUntil { get; set; }
        public Guid ActivatedByTeamId { get; set; }
        public double Latitude { get; set; }
        public double Longitude { get; set; }
        public double Radius { get; set; }

        public static char comma = '|';

        /// <summary>
        /// Numbers are written with the invariant culture, so decimals use a dot and never a comma
        /// that would split a field. Times are stored as raw ticks, so their DateTimeKind is not
        /// kept.
        /// </summary>
        public string Compress()
        {
            return FormattableString.Invariant($"{Id},{(int)Type},{ValidUntil.Ticks},{ServerTime.Ticks},{Latitude},{Longitude},{Radius},{ActivatedByTeamId}");
        }

        /// <summary>
        /// Reads the eight fields by position and rebuilds both times as UTC, whatever kind they
        /// had before Compress; for example, Type text "3" is cast back to the PerkType with value
        /// 3.
        /// </summary>
        public static PerkToPlayer Decompress(string compress)
        {
            var split = compress.Split(new[] { ',' });
            return new PerkToPlayer()
            {
                Id = Guid.Parse(split[0]),
                Type = (PerkType)int.Parse(split[1]),
                ValidUntil = new DateTime(long.Parse(split[2]), DateTimeKind.Utc),
                ServerTime = new DateTime(long.Parse(split[3]), DateTimeKind.Utc),
                Latitude = double.Parse(split[4], CultureInfo.InvariantCulture),
                Longitude = double.Parse(split[5], CultureInfo.InvariantCulture),
                Radius = double.Parse(split[6], CultureInfo.InvariantCulture),
                ActivatedByTeamId = Guid.Parse(split[7])
            };
        }
    }
}
