/*
 * Holds a callsign, a counter and a color for respawn data.
 */
namespace Common
{
    public class Respawn
    {
        public string Callsign { get; set; }
        public int Counter { get; set; }
        public string Color { get; set; }
    }
}
