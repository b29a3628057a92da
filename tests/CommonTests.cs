/*
 * Tests for the shared library: QR join-text decoding, the comma-separated compact forms of perks
 * and teams, distance unit conversion, perk description text, the medical diagnostic list and
 * building a POI from a tracking record. Each test builds its own inputs. The only process-wide
 * state touched is the current culture, which one test changes and then restores.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Common;
using Xunit;

namespace Tests
{
    public class CommonTests
    {
        [Fact]
        public void DecodeQr_ReadsCommandAndParameters()
        {
            // The prefix is dropped, but the command word stays as the first parameter, so a JOIN
            // link carries player then game at indexes 1 and 2.
            var result = QrCodeUtility.DecodeQr("BRAMERO/JOIN/p1/g1");

            Assert.Equal(QrCommands.JOIN, result.Command);
            Assert.Equal(new[] { "JOIN", "p1", "g1" }, result.Parameters);
        }

        /// <summary>
        /// Rejected inputs are null, empty, a prefix with a command but nothing after it, a
        /// different prefix, and a lowercase prefix, so the prefix match is case-sensitive.
        /// </summary>
        [Theory]
        [InlineData(null)]
        [InlineData("")]
        [InlineData("BRAMERO/JOIN")]
        [InlineData("OTHER/JOIN/1")]
        [InlineData("bramero/JOIN/1")]
        public void DecodeQr_RejectedTextIsErrorWithoutParameters(string text)
        {
            var result = QrCodeUtility.DecodeQr(text);

            Assert.Equal(QrCommands.ERROR, result.Command);
            Assert.Null(result.Parameters);
        }

        /// <summary>
        /// An unrecognised command still yields ERROR, but unlike malformed text the split
        /// parameters are kept.
        /// </summary>
        [Fact]
        public void DecodeQr_UnknownCommandIsErrorWithParameters()
        {
            var result = QrCodeUtility.DecodeQr("BRAMERO/DANCE/1");

            Assert.Equal(QrCommands.ERROR, result.Command);
            Assert.Equal(new[] { "DANCE", "1" }, result.Parameters);
        }

        [Fact]
        public void PerkToPlayer_RoundTripsEveryFieldUnderCommaCulture()
        {
            // Saved first so the finally block can put it back even when an assertion fails.
            var saved = CultureInfo.CurrentCulture;
            // German formats 45.5 as "45,5", so any number written with the current culture would
            // split into extra comma fields and fail to parse back.
            CultureInfo.CurrentCulture = new CultureInfo("de-DE");
            try
            {
                var perk = new PerkToPlayer()
                {
                    Id = Guid.NewGuid(),
                    Type = PerkType.EMP_Timer20,
                    ServerTime = new DateTime(2026, 1, 2, 3, 4, 5, DateTimeKind.Utc),
                    ValidUntil = new DateTime(2026, 1, 2, 4, 4, 5, DateTimeKind.Utc),
                    ActivatedByTeamId = Guid.NewGuid(),
                    Latitude = 45.5,
                    Longitude = 9.25,
                    Radius = 100.75
                };

                var line = perk.Compress();
                var back = PerkToPlayer.Decompress(line);

                // Eight fields, one per property, which also shows that no decimal comma leaked
                // into the line.
                Assert.Equal(8, line.Split(',').Length);
                Assert.Equal(perk.Id, back.Id);
                Assert.Equal(perk.Type, back.Type);
                Assert.Equal(perk.ServerTime, back.ServerTime);
                Assert.Equal(perk.ValidUntil, back.ValidUntil);
                Assert.Equal(perk.ActivatedByTeamId, back.ActivatedByTeamId);
                Assert.Equal(45.5, back.Latitude);
                Assert.Equal(9.25, back.Longitude);
                Assert.Equal(100.75, back.Radius);
            }
            finally
            {
                // Restored so later tests in the same process do not run under the German culture.
                CultureInfo.CurrentCulture = saved;
            }
        }

        [Fact]
        public void TeamInfo_ShortFormRoundTripsAndRejectsBadLine()
        {
            var team = new TeamInfo() { Id = Guid.NewGuid(), Name = "Wolves", Color = "Red" };

            var back = TeamInfo.DecompressShort(team.CompressToShort());

            Assert.Equal(team.Id, back.Id);
            Assert.Equal("Wolves", back.Name);
            Assert.Equal("Red", back.Color);
            // A name containing a comma must survive the short form without shifting the colour
            // into another field.
            var commaName = TeamInfo.DecompressShort(new TeamInfo() { Id = team.Id, Name = "Wolves, North", Color = "Blue" }.CompressToShort());
            Assert.Equal("Wolves, North", commaName.Name);
            Assert.Equal("Blue", commaName.Color);
            // Assert.Throws needs the exact type, so DecompressShort must throw a plain Exception,
            // not a subclass, for a line with too few fields.
            var error = Assert.Throws<Exception>(() => TeamInfo.DecompressShort("only,two"));
            Assert.Equal("Invalid compressed TeamInfo", error.Message);
        }

        [Fact]
        public void GetDistance_UnitsScaleStatuteMiles()
        {
            // One degree of latitude is about 69.09 statute miles.
            var miles = DistanceCalculator.GetDistance(45, 9, 46, 9, 'M');

            // The third argument rounds both values to 2 decimal places before comparing.
            Assert.Equal(69.09, miles, 2);
            // 'm' gives metres, miles × 1609.344; 'K' below gives kilometres, miles × 1.609344;
            // 'N' gives nautical miles, miles × 0.8684.
            Assert.Equal(miles * 1609.344, DistanceCalculator.GetDistance(45, 9, 46, 9, 'm'), 6);
            Assert.Equal(miles * 1.609344, DistanceCalculator.GetDistance(45, 9, 46, 9, 'K'), 9);
            Assert.Equal(miles * 0.8684, DistanceCalculator.GetDistance(45, 9, 46, 9, 'N'), 9);
            // Identical points must give exactly zero, since no precision argument is passed.
            Assert.Equal(0, DistanceCalculator.GetDistance(45.1, 9.2, 45.1, 9.2, 'm'));
        }

        [Theory]
        [InlineData(PerkType.UAV_Radius50, "radius of 50 meters")]
        [InlineData(PerkType.UAV_Radius500, "radius of 500 meters")]
        [InlineData(PerkType.UAV_Radius5000, "radius of 5000 meters")]
        [InlineData(PerkType.EMP_Timer10, "for 10 minutes")]
        [InlineData(PerkType.EMP_Timer20, "for 20 minutes")]
        [InlineData(PerkType.EMP_Timer30, "for 30 minutes")]
        public void PerkDescriptions_MapRadiusAndTimerFromType(PerkType type, string expected)
        {
            // Both the buy and the play text must carry the radius or duration implied by the perk
            // type.
            Assert.Contains(expected, PerkUtil.GetBuyDescription(type));
            Assert.Contains(expected, PerkUtil.GetPlayDescription(type));
        }

        [Fact]
        public void PerkDescriptions_UnlistedTypeIsEmpty()
        {
            Assert.Equal("Starter bundle", PerkUtil.GetBuyDescription(PerkType.Bundle_1));
            // A value outside the enum gives an empty string from both methods instead of
            // throwing.
            Assert.Equal("", PerkUtil.GetBuyDescription((PerkType)999));
            Assert.Equal("", PerkUtil.GetPlayDescription((PerkType)999));
        }

        [Fact]
        public void GetAllDiagnostics_ListsEachTypeOnce()
        {
            var diagnostics = MedicalDiagnostic.GetAllDiagnostics();

            // Compares the sequences in order, so the list must follow the enum's declaration
            // order with each value exactly once.
            Assert.Equal(Enum.GetValues(typeof(MedicalDiagnosticType)).Cast<MedicalDiagnosticType>(), diagnostics.Select(d => d.Type));
            Assert.Equal(-1, diagnostics.Single(d => d.Type == MedicalDiagnosticType.HeadShot).HealTimeInSeconds);
        }

        [Fact]
        public void FromTrackingRecord_CopiesRecordAndNeedsCreator()
        {
            var gameId = Guid.NewGuid();
            var record = new TrackRecord()
            {
                Id = Guid.NewGuid(),
                CreatorId = Guid.NewGuid(),
                Label = "Base",
                FillColor = "Blue",
                HiddenForTeams = new List<string>() { "Red" },
                Latitude = 45.5,
                Longitude = 9.25
            };

            var poi = POI.FromTrackingRecord(record, gameId);

            Assert.Equal(record.Id, poi.PoiId);
            Assert.Equal(record.CreatorId, poi.PlayerId);
            Assert.Equal(gameId, poi.GameId);
            Assert.Equal("Base", poi.Label);
            Assert.Equal(record.HiddenForTeams, poi.HiddenForTeams);
            Assert.Equal(45.5, poi.Latitude);
            Assert.Equal(9.25, poi.Longitude);
            // Without a creator there is no player to copy, and the conversion must throw
            // InvalidOperationException.
            record.CreatorId = null;
            Assert.Throws<InvalidOperationException>(() => POI.FromTrackingRecord(record, gameId));
        }
    }
}
