using System;
using System.Collections.Generic;

namespace Common
{
    /// <summary>
    /// One circle of the shrinking zone, centred on Lat and Lng with an integer Radius.
    /// </summary>
    public class BRCircle
    {
        public double Lat { get; set; }
        public double Lng { get; set; }
        public int Radius { get; set; }
    }

    public class BRParameters
    {
        /// <summary>
        /// Circle1, Circle2, Circle3
        /// </summary>
        public List<BRCircle> Circles { get; set; }

        /// <summary>
        /// number of teams until it stops closing in
        /// </summary>
        public int Teams { get; set; }

        /// <summary>
        /// period before Circle reduces in size
        /// </summary>
        public int PeriodToStay { get; set; }

        /// <summary>
        /// elapsed time when Circle reduces in size
        /// </summary>
        public int PeriodToMove { get; set; }

        /// <summary>
        /// current Server Time
        /// </summary>
        public DateTime ServerTime { get; set; }

        /// <summary>
        /// start time of BR
        /// </summary>
        public DateTime StartTime { get; set; }
    }

    /// <summary>
    /// Shrinking-zone settings tied to the game, player and map they are sent for.
    /// </summary>
    public class BRParametersAndGame
    {
        public BRParameters BRParameters { get; set; }
        public Guid GameId { get; set; }
        public Guid PlayerId { get; set; }
        public Guid MapId { get; set; }
    }

}
