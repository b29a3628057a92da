using System;
using Common;

namespace Mobile
{
    /// <summary>
    /// The game that the player has joined; PlayerJoinResponse stays null until a join succeeds.
    /// </summary>
    public class GameStatus
    {
        public Guid? PlayerId { get; set; }
        public PlayerJoinResponse PlayerJoinResponse { get; set; }
    }
}
