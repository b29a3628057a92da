/*
 * Optional player and game ids together with a platform type.
 */
using System;

namespace Common
{
    public class PlayerAndGameAndPlatformType
    {
        public Guid? PlayerId { get; set; }
        public Guid? GameId { get; set; }
        public PlatformType PlatformType;
    }
}
