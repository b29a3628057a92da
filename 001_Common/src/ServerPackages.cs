using System;

namespace Common
{
    /// <summary>
    /// Timed game settings. ServerTime is sent so the client can measure time left against the
    /// server's clock, not its own.
    /// </summary>
    public class CountdownParameters
    {
        /// <summary>
        /// current Server Time
        /// </summary>
        public DateTime ServerTime { get; set; }

        /// <summary>
        /// start time of Countdown
        /// </summary>
        public DateTime StartTime { get; set; }

        // in minutes
        public int GameLength { get; set; }

        /// <summary>
        /// number of teams until it stops closing in
        /// </summary>
        public int Teams { get; set; }
    }

    /// <summary>
    /// Countdown settings tied to the game, player and map they apply to.
    /// </summary>
    public class CountdownParametersAndGame
    {
        public CountdownParameters CountdownParameters { get; set; }
        public Guid GameId { get; set; }
        public Guid PlayerId { get; set; }
        public Guid MapId { get; set; }
    }
}
