/*
 * Rating holds the stars one player gives to a target id; AverageRating holds a nullable average
 * of stars and a count.
 */
using System;

namespace Common
{
    public class Rating
    {
        public Guid FromPlayerId { get; set; }
        public string ToId { get; set; }
        public int Stars { get; set; }

    }

    public class AverageRating
    {
        public int? AverageStars { get; set; }
        public int Count { get; set; }
    }
}
