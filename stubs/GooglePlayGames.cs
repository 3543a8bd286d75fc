// Stand-in for the Google Play games plug-in: sign-in that succeeds unless a test's call puts it
// offline, leaderboards that keep each board's best score, and unlocked achievements. Showing the
// leaderboards prints them.
using System;
using System.Collections.Generic;

public static class GPGManager {
    public static event Action<string> authenticationSucceededEvent;
    public static event Action<string> authenticationFailedEvent;

    /// <summary>Set by a test to make sign-in fail; a reset keeps it, so a scene can start offline.</summary>
    public static bool offline;

    private static bool signedIn;
    private static readonly SortedDictionary<string, long> leaderboards = new SortedDictionary<string, long>();
    private static readonly SortedSet<string> achievements = new SortedSet<string>();

    public static void authenticate() {
        signedIn = !offline;
        Console.WriteLine(signedIn ? "google play games: signed in" : "google play games: sign-in failed, no connection");
        if (signedIn) {
            authenticationSucceededEvent?.Invoke("player");
        }
        else {
            authenticationFailedEvent?.Invoke("no connection");
        }
    }

    public static bool isSignedIn() {
        return signedIn;
    }

    public static void submitScore(string leaderboardId, long score) {
        if (!leaderboards.TryGetValue(leaderboardId, out long best) || score > best) {
            leaderboards[leaderboardId] = score;
        }
        Console.WriteLine("google play games: score " + score + " submitted to " + leaderboardId);
    }

    public static void showLeaderboards() {
        Console.WriteLine("google play games: leaderboards" + (leaderboards.Count == 0 ? " (no scores)" : ""));
        foreach (KeyValuePair<string, long> board in leaderboards) {
            Console.WriteLine("  " + board.Key + ": " + board.Value);
        }
    }

    public static void unlockAchievement(string achievementId) {
        achievements.Add(achievementId);
        Console.WriteLine("google play games: achievement " + achievementId + " unlocked");
    }

    internal static void reset() {
        authenticationSucceededEvent = null;
        authenticationFailedEvent = null;
        signedIn = false;
        leaderboards.Clear();
        achievements.Clear();
    }
}
