/*
 * Defines a weapon class with a name, description, minimum and maximum speed, a Med value and a
 * unit string.
 */
namespace Common
{
    public class WeaponClass
    {
        public string Name { get; set; }
        public string Description { get; set; }
        public int MinSpeed { get; set; }
        public int MaxSpeed { get; set; }
        public int Med { get; set; }
        public string Unit { get; set; }
    }

}
