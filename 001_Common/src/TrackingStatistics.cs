/*
 * Computes the distance between two latitude/longitude points with the spherical law of cosines,
 * then converts the result from statute miles to the unit chosen by a character code. The
 * statistics types group a player's event summary with team points.
 */
using System;
using System.Collections.Generic;

namespace Common
{
    public class DistanceCalculator
    {
        /// <summary>
        /// The unit code is case-sensitive: 'm' gives meters, 'K' kilometers and 'N' nautical
        /// miles, and any other character leaves the result in statute miles.
        /// </summary>
        public static double GetDistance(double lat1, double lon1, double lat2, double lon2, char unit)
        {
            if ((lat1 == lat2) && (lon1 == lon2))
            {
                return 0;
            }
            else
            {
                double theta = lon1 - lon2;
                double dist = System.Math.Sin(deg2rad(lat1)) * System.Math.Sin(deg2rad(lat2)) + System.Math.Cos(deg2rad(lat1)) * System.Math.Cos(deg2rad(lat2)) * System.Math.Cos(deg2rad(theta));
                // Rounding can push the cosine just past ±1, where Acos would return NaN, so the
                // value is clamped first.
                dist = System.Math.Max(-1.0, System.Math.Min(1.0, dist));
                dist = System.Math.Acos(dist);
                dist = rad2deg(dist);
                // Degrees of arc times 60 gives nautical miles, and times 1.1515 gives statute
                // miles. For example, one degree yields 69.09 miles, or 111.19 km with 'K'.
                dist = dist * 60 * 1.1515;
                if (unit == 'm')
                {
                    dist = dist * 1.609344 * 1000;
                }
                else if (unit == 'K')
                {
                    dist = dist * 1.609344;
                }
                else if (unit == 'N')
                {
                    dist = dist * 0.8684;
                }
                return dist;
            }
        }

        private static double deg2rad(double deg)
        {
            return (deg * System.Math.PI / 180.0);
        }
        private static double rad2deg(double rad)
        {
            return (rad / System.Math.PI * 180.0);
        }
    }

    public class EventStatisticsForPlayer
    {
        public GameInfoShort GameInfoShort { get; set; }
        public double DistanceInKm { get; set; }
        public int PeriodInMinutes { get; set; }
        public int BurnedCalories { get; set; }
        public List<PointsStatistics> PointsStatistics { get; set; }
        public Location FirstLocation { get; set; }
        public Location LastLocation { get; set; }
        public List<PlayerForReplay> Players { get; set; }


    }

    public class PointsStatistics
    {
        public Guid TeamId { get; set; }
        public string TeamName { get; set; }
        public int Points { get; set; }
        public string Color { get; set; }
    }

}
