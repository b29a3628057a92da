using System;
using System.Collections.Generic;

namespace Common
{
    /// <summary>
    /// Aggregate result of a game: team totals, top players, top medics and respawns.
    /// </summary>
    public class PointsResult
    {
        public List<PointsStatistics> TeamPoints { get; set; }
        public List<UserPointsStatistics> BestPlayers { get; set; }
        public List<MedicRank> BestMedics { get; set; }
        public List<Respawn> Respawns { get; set; }
    }

    public class UserPointsStatistics
    {
        public Guid PlayerId { get; set; }
        public string Nickname { get; set; }
        public string Color { get; set; }
        public int Points { get; set; }
    }

    /// <summary>
    /// Per-game traffic counters; long so long-running games do not overflow.
    /// </summary>
    public class GameCounters
    {
        public Guid Id { get; set; }
        public long FullSentPackets { get; set; }
        public long ShortSentPackets { get; set; }
        public long ReceivedPackets { get; set; }
        public long SentNotifications { get; set; }
    }

    public class MarkersSet
    {
        public string Name { get; set; }
        public List<string> Markers { get; set; }
    }

    public class MedicalDiagnosticLog
    {
        public long Id { get; set; }
        public Guid GameId { get; set; }
        public Guid MedicId { get; set; }
        /// <summary>
        /// Nullable: a healing can be logged without knowing the patient.
        /// </summary>
        public Guid? PacientId { get; set; }
        public DateTime Timestamp { get; set; }
        public MedicalDiagnosticType Type { get; set; }
    }

    public class MedicRank
    {
        public Guid MedicId { get; set; }
        public string MedicCallsign { get; set; }
        public string Color { get; set; }
        public int HealingCounterWithoutScanningThePacient { get; set; }
        public int HealingCounterByScanningThePacient { get; set; }
        /// <summary>
        /// Total of the two counters above when both kinds of healing are counted.
        /// </summary>
        public int TotalHealings { get; set; }
    }

    /// <summary>
    /// A money item that can be scanned in a game, valid only between StartValidity and
    /// EndValidity.
    /// </summary>
    public class Money
    {
        public Guid Id { get; set; }
        public Guid GameId { get; set; }
        public int Value { get; set; }
        /// <summary>
        /// With IsTeamMoney the value goes to TeamId rather than to OwnerId.
        /// </summary>
        public Guid? TeamId { get; set; }
        public Guid? OwnerId { get; set; }
        public DateTime? Timestamp { get; set; }
        public bool IsActive { get; set; }
        public bool IsUnique { get; set; }
        /// <summary>
        /// Teams allowed to scan this item; other teams get nothing from it.
        /// </summary>
        public List<Guid> TeamsThatCanScan { get; set; }
        public DateTime StartValidity { get; set; }
        public DateTime EndValidity { get; set; }
        public string CustomField1 { get; set; }
        public string CustomField2 { get; set; }
        public bool IsTeamMoney { get; set; }
    }

    public class TeamWallet
    {
        public string TeamName { get; set; }
        public string Color { get; set; }
        public Guid TeamId { get; set; }
        public int Value { get; set; }
    }

    public class PlayerWallet
    {
        public string Nickname { get; set; }
        public Guid PlayerId { get; set; }
        public int Value { get; set; }
    }

    public class GameWallet
    {
        public List<PlayerWallet> PlayerWallets { get; set; }
        public List<TeamWallet> TeamWallets { get; set; }
        /// <summary>
        /// Sum of all wallets in the game, kept alongside the per-player and per-team lists.
        /// </summary>
        public int TotalValue { get; set; }
    }

    public class PlayerAndGameAndMoney
    {
        public Guid PlayerId { get; set; }
        public Guid GameId { get; set; }
        public Guid MoneyId { get; set; }
    }

    /// <summary>
    /// Value is decimal so currency amounts keep exact cents.
    /// </summary>
    public class Payment
    {
        public Guid Id { get; set; }
        public PaymentType Type { get; set; }
        /// <summary>
        /// Both ends are nullable, so a payment can come from or go to outside the system.
        /// </summary>
        public Guid? FromId { get; set; }
        public Guid? ToId { get; set; }
        public DateTime Timestamp { get; set; }
        public DateTime? StartPeriod { get; set; }
        public DateTime? EndPeriod { get; set; }
        public string ReferenceId { get; set; }
        public decimal Value { get; set; }
        public string Detail { get; set; }
        public BalanceType BalanceType { get; set; }
    }

    /// <summary>
    /// A bought perk; GameId and TimestampUse stay null until it is used in a game.
    /// </summary>
    public class Perk
    {
        public Guid Id { get; set; }

        /// <summary>
        /// Player who owns the perk
        /// </summary>
        public Guid OwnerId { get; set; }

        /// <summary>
        /// game where perk was used or null if not used
        /// </summary>
        public Guid? GameId { get; set; }

        /// <summary>
        /// The time when the perk was used in a game (null if not used)
        /// </summary>
        public DateTime? TimestampUse { get; set; }

        /// <summary>
        /// Timestamp when the perk was bought
        /// </summary>
        public DateTime TimestampBuy { get; set; }


        /// <summary>
        /// Perk type
        /// </summary>
        public PerkType Type { get; set; }

        /// <summary>
        /// Points the owner team had when the perk was used in a game
        /// Used for DeathPunishment perk
        /// </summary>
        public int PointsWhenUsed { get; set; }

        /// <summary>
        /// Used for Deathpunishment perk
        /// </summary>
        public string TeamOwnerColor { get; set; }

        /// <summary>
        /// used for unique points and double points
        /// </summary>
        public string WhatTeamsCanScan { get; set; }

        /// <summary>
        /// Pin needed to use the perk
        /// </summary>
        public Guid Pin { get; set; }

        /// <summary>
        /// Valid from for this perk. Perk cannot be activated before this date
        /// </summary>
        public DateTime ValidFrom { get; set; }

        /// <summary>
        /// Valid to for this perk. Perk cannot be activated after this date
        /// </summary>
        public DateTime ValidTo { get; set; }

        /// <summary>
        /// Flag form of use, which readers may check alongside TimestampUse.
        /// </summary>
        public bool WasUsed { get; set; }

        public string Name { get; set; }

        public DateTime ExpirationDate { get; set; }

        public string Description { get; set; }

        public string UsedBy { get; set; }

        public bool GivePoints { get; set; }

        public bool MultipleScans { get; set; }

        public int Step { get; set; }

        /// <summary>
        /// Respawn limit that applies when the perk's type uses one.
        /// </summary>
        public int MaxRespawns { get; set; }

        public string GameName { get; set; }

        /// <summary>
        /// When set, the perk can be used in a game at any time, not only between ValidFrom and
        /// ValidTo.
        /// </summary>
        public bool ValidInGameAllTheTime { get; set; }
    }

    /// <summary>
    /// Joins a game using several perks at once, each with the pin it needs.
    /// </summary>
    public class JoinMultiplePerksRequest
    {
        public Guid GameId { get; set; }
        public List<PerkIdAndPin> PerksAndPins { get; set; }
    }
}
