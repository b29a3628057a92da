/*
 * Declares enumerations shared across Common and the mobile app. PerkType, MedicalDiagnosticType,
 * QrCommands and BrameroMapShapeType number their members from 0 in declaration order, so
 * inserting or reordering members changes the numbers of every member after them. The other enums
 * here declare no members at all.
 */
namespace Common
{
    public enum PerkType
    {
        GoldenBar,
        Coin,
        Bill,
        CyberThief,
        UAV_Radius50,
        UAV_Radius500,
        UAV_Radius5000,
        EMP_Timer10,
        EMP_Timer20,
        EMP_Timer30,
        Bundle_1,
        Bundle_2,
        Bundle_3,
        Hint,
        MedicalDiagnostics,
        Respawn
    }

    public enum MedicalDiagnosticType
    {
        HeadShot,
        InternalBleed,
        Chest,
        Abdomen,
        UpperLeg,
        Knee,
        Arm,
        Shoulder
    }

    public enum QrCommands
    {
        /// <summary>
        /// ERROR is value 0, so a QrCommands left at its default counts as ERROR, never as JOIN.
        /// </summary>
        ERROR,
        JOIN
    }

    /// <summary>
    /// One member per shape class in BrameroMap.cs.
    /// </summary>
    public enum BrameroMapShapeType
    {
        Polygon,
        Grid,
        Polyline,
        Circle,
        CustomImage,
        Marker
    }

    public enum PlayerLevel { }

    public enum PlatformType { }

    public enum AssetType { }

    public enum GameType { }

    public enum SquadColorsType { }

    public enum MarkerType { }

    public enum ClubMemberType { }

    public enum ClubInvitationType { }

    public enum WeaponType { }

    public enum PaymentType { }

    public enum BalanceType { }

    public enum GameStageStatus { }
}
