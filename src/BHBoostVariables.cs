/*
 * Static boost state that outlives scene loads: two boost flags, one free power-up, and per-pick
 * offer states keyed by the pick names.
 */
using System.Collections.Generic;

/// <summary>
/// The boosts and power-ups the player holds. A powerUpsList entry at 0 may be offered, at 1 it is
/// given or being given, at -1 it is not offered.
/// </summary>
public static class BHBoostVariables
{
    public static bool ExtraSwitchBallsBoost = false;
    public static bool ColorBallBoost = false;
    public static Powerups freePowerup = Powerups.NONE;

    public static Dictionary<string, int> powerUpsList = new Dictionary<string, int>
    {
        { "extra", 0 },
        { "color", 0 },
        { "leaf", 0 },
        { "water", 0 },
        { "fire", 0 },
        { "triple", 0 }
    };

    /// <summary>
    /// Returns a new dictionary of the entries still at 0, so the caller can change powerUpsList
    /// while holding it; it is empty when no entry is at 0.
    /// </summary>
    public static Dictionary<string, int> CheckAvailablePowerups()
    {
        Dictionary<string, int> available = new Dictionary<string, int>();
        foreach (KeyValuePair<string, int> kvp in powerUpsList)
        {
            if (kvp.Value == 0) available.Add(kvp.Key, kvp.Value);
        }
        return available;
    }

    public static void ResetBoosts()
    {
        // Clears both boost flags but leaves freePowerup.
        ExtraSwitchBallsBoost = false;
        ColorBallBoost = false;
    }

    public static void ResetColorBoost()
    {
        ColorBallBoost = false;
    }

    public static void ResetMovesBoost()
    {
        ExtraSwitchBallsBoost = false;
    }

    public static void ResetPowerup()
    {
        freePowerup = Powerups.NONE;
    }

    public static void ResetAssignedPowerups()
    {
        // The keys are copied first so values can be assigned without enumerating the dictionary
        // being changed; only 1 goes back to 0, and -1 stays.
        foreach (string key in new List<string>(powerUpsList.Keys))
        {
            if (powerUpsList[key] == 1) powerUpsList[key] = 0;
        }
    }
}
