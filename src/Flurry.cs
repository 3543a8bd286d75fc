/*
 * Each method sends one fixed event name through FlurryAgent.logEvent; the methods share no state,
 * take no arguments and need no call order.
 */
using UnityEngine;

/// <summary>
/// Analytics events of the menus and the tutorial.
/// </summary>
public static class Flurry {

    public static void EventOpenOption () {
        // The literal is the event name the analytics service records, so changing it changes what
        // is reported.
        FlurryAgent.logEvent("OpenOption");
    }

    public static void EventOpenStatistic () {
        FlurryAgent.logEvent("OpenStatistic");
    }

    public static void EventOpenLeaderboard () {
        FlurryAgent.logEvent("OpenLeaderboard");
    }

    public static void EventOpenTutorial () {
        FlurryAgent.logEvent("OpenTutorial");
    }

    public static void EventEndTutorial () {
        FlurryAgent.logEvent("EndTutorial");
    }
}
