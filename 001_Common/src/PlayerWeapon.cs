/*
 * Describes a player's weapon: a name, a list of images, a description, a weapon type and its
 * power in joules as a decimal.
 */
using System;
using System.Collections.Generic;

namespace Common
{
    public class PlayerWeapon
    {
        public string Name { get; set; }
        public List<string> Images { get; set; }
        public string Description { get; set; }
        public WeaponType Type { get; set; }
        public decimal PowerInJoules { get; set; }
    }

}
