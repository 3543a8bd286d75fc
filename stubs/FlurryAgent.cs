// Stand-in for the analytics service: each recorded event is printed.
using System;

public static class FlurryAgent {
    public static void logEvent(string eventName) {
        Console.WriteLine("analytics: " + eventName);
    }
}
