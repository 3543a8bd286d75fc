using UnityEngine;

/// <summary>
/// Google Play games achievements, one per difficulty.
/// </summary>
public static class Achievement {

    public static void UnlockAchievement (string difficult) {
        GPGManager.unlockAchievement(difficult);
    }
}
