/*
 * Reports a player in a game by nickname, with a float longitude and latitude and a timestamp.
 */
using System;

namespace Common
{
    public class RealInjuredPlayer
    {
        public Guid PlayerId { get; set; }
        public Guid GameId { get; set; }
        public string Nickname { get; set; }
        public float Lng { get; set; }
        public float Lat { get; set; }
        public DateTime Timestamp { get; set; }
    }
}
