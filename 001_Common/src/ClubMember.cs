/*
 * Data types for clubs, their members and their invitations. ClubMember and ClubInvitation each
 * link a player to a club by id, with a type. ClubProfile holds the full club record, including
 * files, rating and field. ClubBriefProfile trims this to id, name, avatar and uri alongside the
 * member type, and ClubProfileAndUserRights pairs a full profile with a ClubMemberType.
 */
using System;
using System.Collections.Generic;

namespace Common
{
    public class ClubMember
    {
        public Guid ClubId { get; set; }
        public Guid PlayerId { get; set; }
        public ClubMemberType Type { get; set; }
        public string Rank { get; set; }
        public int SerialNumber { get; set; }
    }

    public class ClubInvitation
    {
        public Guid PlayerId { get; set; }
        public Guid ClubId { get; set; }
        public ClubInvitationType Type { get; set; }
    }

    public class UniversalFileName
    {
        public string Name { get; set; }
        public string Uri { get; set; }
    }

    public class ClubProfile
    {
        public Guid Id { get; set; }
        public string Name { get; set; }
        public string Address { get; set; }
        public string Website { get; set; }
        public string Uri { get; set; }
        public string WelcomePage { get; set; }

        /// <summary>
        /// ISO 4217 code
        /// </summary>
        public string MainCurrency { get; set; }
        /// <summary>
        /// Membership prices are decimal, which keeps money amounts in exact base-ten form instead
        /// of binary floating point.
        /// </summary>
        public decimal MonthlyMembership { get; set; }
        public decimal YearlyMembership { get; set; }

        public string AvatarId { get; set; }

        public List<UniversalFileName> Files { get; set; }
        /// <summary>
        /// This is a stored count; nothing in this class computes it from a list.
        /// </summary>
        public int MembersCount { get; set; }
        public AverageRating Rating { get; set; }
        public Field Field { get; set; }
    }

    public class ClubProfileAndUserRights
    {
        public ClubProfile Profile { get; set; }
        public ClubMemberType Type { get; set; }
    }

    public class ClubBriefProfile
    {
        public Guid ClubId { get; set; }
        public string Name { get; set; }
        public ClubMemberType MemberType { get; set; }

        public string AvatarId { get; set; }
        public string Uri { get; set; }
    }

    public class IdAndUri
    {
        public Guid Id { get; set; }
        public string Uri { get; set; }
    }

    public class PermalinkAndName
    {
        public string Name { get; set; }
        public string Uri { get; set; }
    }
}
