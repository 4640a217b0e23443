// Analytics replacement: no analytics service is reached. Each event is written to the console
// and kept in a list.
using System.Collections.Generic;

public class FlurryAnalytics
{
    static FlurryAnalytics instance = new FlurryAnalytics();
    public readonly List<KeyValuePair<string, Dictionary<string, string>>> events = new List<KeyValuePair<string, Dictionary<string, string>>>();
    public static FlurryAnalytics Instance() { return instance; }
    internal static void Reset() { instance = new FlurryAnalytics(); }

    public void LogEvent(string eventName) { LogEvent(eventName, new Dictionary<string, string>()); }
    public void LogEvent(string eventName, Dictionary<string, string> parameters)
    {
        events.Add(new KeyValuePair<string, Dictionary<string, string>>(eventName, parameters));
        var text = new List<string>();
        foreach (var p in parameters) text.Add(p.Key + ": " + p.Value);
        UnityEngine.Debug.Log("Analytics: " + eventName + (text.Count > 0 ? " (" + string.Join(", ", text) + ")" : ""));
    }
}
