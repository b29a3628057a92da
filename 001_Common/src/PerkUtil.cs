/*
 * Maps perk types to user-facing text in two forms: one for buying or setting up a perk and one
 * for using it in play. Both methods use the same switch shape, where several enum members share
 * one case and a local variable then picks the number shown in the text. Any type not listed
 * reaches the default and yields an empty string, so a new perk type shows no text until it is
 * added to both switches.
 */
namespace Common
{
    public class PerkUtil
    {
        /// <summary>
        /// Returns the buy-time text; the three point perks share one text, and the bundles return
        /// only a short label.
        /// </summary>
        public static string GetBuyDescription(PerkType type)
        {
            switch (type)
            {
                case PerkType.GoldenBar:
                case PerkType.Coin:
                case PerkType.Bill:
                    return $"Players scan the perk QR code to gather points for them and their team. You can setup the points value of each perk invidualy.";
                case PerkType.CyberThief:
                    return $"Players scan the perk QR code to hack enemy vault and steal points for them and their team.";
                case PerkType.UAV_Radius50:
                case PerkType.UAV_Radius500:
                case PerkType.UAV_Radius5000:
                    // Starts at 50 for UAV_Radius50 and is changed only for the other two; for
                    // example, UAV_Radius500 yields "a radius of 500 meters". The 10-minute
                    // duration is fixed in the text for all three.
                    var radius = 50;
                    if (type == PerkType.UAV_Radius500)
                    {
                        radius = 500;
                    }
                    else if (type == PerkType.UAV_Radius5000)
                    {
                        radius = 5000;
                    }
                    return $"Show enemy positions on Bramero Alpha App in a radius of {radius} meters, for 10 minutes.";
                case PerkType.EMP_Timer10:
                case PerkType.EMP_Timer20:
                case PerkType.EMP_Timer30:
                    // Same pattern for EMP: 10 by default, or 20 or 30 for the matching type, so
                    // EMP_Timer30 gives "for 30 minutes".
                    var timer = 10;
                    if (type == PerkType.EMP_Timer20)
                    {
                        timer = 20;
                    }
                    else if (type == PerkType.EMP_Timer30)
                    {
                        timer = 30;
                    }
                    return $"Jam enemy communications for {timer} minutes. The enemy won't be able to use Bramero Alpha App as long as the EMP is active.";
                case PerkType.Bundle_1:
                    return $"Starter bundle";
                case PerkType.Bundle_2:
                    return $"Vault bundle";
                case PerkType.Bundle_3:
                    return $"Warfare bundle";
                case PerkType.Hint:
                    return $"Game hints for players";
                case PerkType.MedicalDiagnostics:
                    return $"Medical diagnostics for medics";
                case PerkType.Respawn:
                    return $"Player respawn";
                // Unlisted types return an empty string instead of throwing, so callers get no
                // text for them.
                default:
                    return "";
            }
        }

        /// <summary>
        /// Returns the text shown during play; its cases match GetBuyDescription, but the wording
        /// differs for the point, cyber thief, UAV, hint and medical perks. The EMP, bundle and
        /// respawn texts are identical to the buy-time ones.
        /// </summary>
        public static string GetPlayDescription(PerkType type)
        {
            switch (type)
            {
                case PerkType.GoldenBar:
                case PerkType.Coin:
                case PerkType.Bill:
                    return $"Scan the perk QR code to gather points for them and their team. Everybody cand check the score in real-time in Bramero Alpha App.";
                case PerkType.CyberThief:
                    return $"Activate cyber thief to hack enemy vault and steal points.";
                case PerkType.UAV_Radius50:
                case PerkType.UAV_Radius500:
                case PerkType.UAV_Radius5000:
                    // Radius is picked as in GetBuyDescription: 50, unless the type is the 500 or
                    // 5000 variant.
                    var radius = 50;
                    if (type == PerkType.UAV_Radius500)
                    {
                        radius = 500;
                    }
                    else if (type == PerkType.UAV_Radius5000)
                    {
                        radius = 5000;
                    }
                    return $"Show enemy positions on the map in a radius of {radius} meters, for 10 minutes.";
                case PerkType.EMP_Timer10:
                case PerkType.EMP_Timer20:
                case PerkType.EMP_Timer30:
                    var timer = 10;
                    if (type == PerkType.EMP_Timer20)
                    {
                        timer = 20;
                    }
                    else if (type == PerkType.EMP_Timer30)
                    {
                        timer = 30;
                    }
                    return $"Jam enemy communications for {timer} minutes. The enemy won't be able to use Bramero Alpha App as long as the EMP is active.";
                case PerkType.Bundle_1:
                    return $"Starter bundle";
                case PerkType.Bundle_2:
                    return $"Vault bundle";
                case PerkType.Bundle_3:
                    return $"Warfare bundle";
                case PerkType.Hint:
                    return $"Scan the perk to get game hints";
                case PerkType.MedicalDiagnostics:
                    return $"Scan the perk to get game medical diagnostics. Available only for medics.";
                case PerkType.Respawn:
                    return $"Player respawn";
                default:
                    return "";
            }
        }
    }
}
