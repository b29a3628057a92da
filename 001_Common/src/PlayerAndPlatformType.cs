/*
 * Request data with a game type, player, platform and map, plus untyped game parameters whose
 * shape the receiver must know.
 */
using System;

namespace Common
{
    public class PlayerAndPlatformType
    {
        public GameType GameType { get; set; }
        public Guid PlayerId { get; set; }
        public PlatformType PlatformType { get; set; }
        public Guid MapId { get; set; }
        public object GameParameters { get; set; }
    }
}
