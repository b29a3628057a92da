using System;
using System.Collections.Generic;

namespace Common
{
    public class SquadInfo
    {
        public Guid Id { get; set; }
        public string Name { get; set; }
        public DateTime Timestamp { get; set; }
        public bool IsActive { get; set; }
        public Guid CreatorId { get; set; }
        public Guid GameId { get; set; }
        public string Color { get; set; }
    }

    public class PlatoonInfo
    {
        public Guid Id { get; set; }
        public string Name { get; set; }
        public DateTime Timestamp { get; set; }
        public bool IsActive { get; set; }
        public Guid CreatorId { get; set; }
        public Guid GameId { get; set; }
    }

    public class CompanyInfo
    {
        public Guid Id { get; set; }
        public string Name { get; set; }
        public DateTime Timestamp { get; set; }
        public bool IsActive { get; set; }
        public Guid CreatorId { get; set; }
        public Guid GameId { get; set; }
    }

    public class TeamInfo
    {
        public Guid Id { get; set; }
        public string Name { get; set; }
        public string Color { get; set; }
        public DateTime Timestamp { get; set; }
        public bool IsActive { get; set; }
        public Guid CreatorId { get; set; }
        public Guid GameId { get; set; }
        public int HintStep { get; set; }

#if !FIRESTORE
        public string CompressToShort()
        {
            return string.Format("{0},{1},{2}", this.Id, this.Name, this.Color);
        }

        public static TeamInfo DecompressShort(string compress)
        {
            string[] split = compress.Split(new char[] { ',' });

            if (split.Length < 3)
                throw new Exception("Invalid compressed TeamInfo");

            // The name sits between the id and the color and may itself hold commas.
            return new TeamInfo()
            {
                Id = Guid.Parse(split[0]),
                Name = string.Join(",", split, 1, split.Length - 2),
                Color = split[split.Length - 1]
            };
        }
#endif
    }

    public class MedicalDiagnostic
    {
        public MedicalDiagnosticType Type { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        // time in seconds needed to heal
        public int HealTimeInSeconds { get; set; }
        // number of diagnostics that can exist in the game
        public int Quantity { get; set; }

        public static List<MedicalDiagnostic> GetAllDiagnostics()
        {
            return new List<MedicalDiagnostic>()
            {
                new MedicalDiagnostic()
                {
                    Type = MedicalDiagnosticType.HeadShot,
                    Name = "Head shot",
                    Description = "You have been hit in the head. Nothing to do, you are DEAD",
                    // no healing available for this diagnostic
                    HealTimeInSeconds = -1,
                    Quantity = 5,
                },
                new MedicalDiagnostic()
                {
                    Type = MedicalDiagnosticType.InternalBleed,
                    Name = "Internal bleed",
                    Description = "You have internal bleeding. Nothing to do, you are DEAD",
                    // no healing available for this diagnostic
                    HealTimeInSeconds = -1,
                    Quantity = 5
                },
                new MedicalDiagnostic()
                {
                    Type = MedicalDiagnosticType.Chest,
                    Name = "Chest",
                    Description = "You have been hit in the chest.",
                    HealTimeInSeconds = 2 * 60,
                    Quantity = 3,
                },
                new MedicalDiagnostic()
                {
                    Type = MedicalDiagnosticType.Abdomen,
                    Name = "Abdomen",
                    Description = "You have been hit in the abdomen.",
                    HealTimeInSeconds = 2 * 60,
                    Quantity = 3,
                },
                new MedicalDiagnostic()
                {
                    Type = MedicalDiagnosticType.UpperLeg,
                    Name = "Upper leg",
                    Description = "You have been hit in the upper leg.",
                    HealTimeInSeconds = 1 * 60,
                    Quantity = 5,
                },
                new MedicalDiagnostic()
                {
                    Type = MedicalDiagnosticType.Knee,
                    Name = "Knee",
                    Description = "You have been hit in the knee.",
                    HealTimeInSeconds = 1 * 30,
                    Quantity = 5,
                },
                new MedicalDiagnostic()
                {
                    Type = MedicalDiagnosticType.Arm,
                    Name = "Arm",
                    Description = "You have been hit in the arm.",
                    HealTimeInSeconds = 30,
                    Quantity = 5,
                },
                new MedicalDiagnostic()
                {
                    Type = MedicalDiagnosticType.Shoulder,
                    Name = "Shoulder",
                    Description = "You have been hit in the shoulder",
                    HealTimeInSeconds = 15,
                    Quantity = 5,
                }
            };
        }
    }

    public class MedicalDiagnosticShort
    {
        public MedicalDiagnosticType Type { get; set; }

        public int Quantity { get; set; }
    }

    public class GameInfoShortByDate
    {
        public string Year { get; set; }
        public string Month { get; set; }
        public List<GameInfoShort> Games { get; set; }
    }

    public class CommandNode
    {
        public Guid Id { get; set; }
        public PlayerLevel Level { get; set; }
        public string Name { get; set; }
        public List<PlayerNode> Commanders { get; set; }
        public List<PlayerNode> Soldiers { get; set; }
        public List<CommandNode> SubNodes { get; set; }
        public CommandNode UpperNode { get; set; }
        public string Color { get; set; }
    }

    public class HierarchyNodeIds
    {
        public Guid? TeamId = null;
        public Guid? CompanyId = null;
        public Guid? PlatoonId = null;
        public Guid? SquadId = null;
    }

    public class Asset
    {
        public Guid Id { get; set; }
        public AssetType Type { get; set; }
        public Guid? CreatorId { get; set; }
        public Guid GameId { get; set; }
        public PlayerLevel Level { get; set; }
        public string Label { get; set; }
        public bool IsActive { get; set; }
        public string Description { get; set; }
        public string IconName { get; set; }
        public string FillColor { get; set; }
        public string HiddenForTeams { get; set; }
    }

    public class PlayerForReplay
    {
        public Guid PlayerId { get; set; }
        public string Nickname { get; set; }
        public string Squad { get; set; }
        public PlayerLevel Level { get; set; }
        public string Color { get; set; }
    }

    public class GameStage
    {
        public Guid Gameid { get; set; }
        public GameStageStatus StageStatus { get; set; }
        public DateTime Timestamp { get; set; }
    }

    public class StartStopRequest
    {
        public Guid GameId { get; set; }
        public bool ResetPoints { get; set; }
    }

    public class UpdateAllResponse
    {
        public string[] Perks { get; set; }
        public string[] Teams { get; set; }
        public string[] Tracks { get; set; }
        public List<Props.PropsPacketToClients> Props { get; set; }
        public GameStageStatus Status { get; set; }
        public DateTime LastMapUpdate { get; set; }
        public bool IsPlayerActive { get; set; }
        public BRParameters BRParameters { get; set; }
        public CountdownParameters CountdownParameters { get; set; }
        public List<RealInjuredPlayer> RealInjuredPlayers { get; set; }
    }

    public class PageSizeFilter
    {
        public int Page { get; set; }
        public int PageSize { get; set; }
    }

    public static class AvailableColors
    {
        public static List<string> Teams = new List<string>()
        {
            "Red", "Blue", "Green", "Yellow", "Chartreuse", "Teal", "SteelBlue", "Olive"
        };
    }
}
