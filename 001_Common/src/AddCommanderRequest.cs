/*
 * Request data naming the player, game, group, level and platform used to add a commander; it has
 * no logic.
 */
using System;

namespace Common
{
    public class AddCommanderRequest
    {
        public Guid PlayerId { get; set; }
        public Guid GameId { get; set; }
        public Guid GroupId { get; set; }
        public PlayerLevel Level { get; set; }
        public PlatformType PlatformType { get; set; }
    }
}
