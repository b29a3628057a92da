/*
 * Holds a player account's profile as plain properties with no behaviour: identity and login data,
 * names and location, admin, activity and event-creation flags, privacy options, display
 * preferences and a credit count.
 */
using System;

namespace Common
{
    public class Player
    {
        public Guid Id { get; set; }
        public string Username { get; set; }
        /// <summary>
        /// Kept next to Salt; this class neither hashes nor checks either value.
        /// </summary>
        public string Password { get; set; }
        public string Salt { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string Club { get; set; }
        public string Nickname { get; set; }
        public string Country { get; set; }
        public bool IsAdmin { get; set; }
        public bool IsActive { get; set; }
        public bool CanCreateEvents { get; set; }
        public string City { get; set; }
        /// <summary>
        /// Nullable, so a player record may carry no timestamp.
        /// </summary>
        public DateTime? Timestamp { get; set; }
        public int KeepDataPeriod { get; set; }
        public bool PrivacyOptionA { get; set; }
        public bool PrivacyOptionB { get; set; }
        public bool PrivacyOptionC { get; set; }
        public string CreatedOnPlatform { get; set; }
        public bool MetricSystem { get; set; }
        public bool CenterMap { get; set; }
        public int Credits { get; set; }

    }

}
