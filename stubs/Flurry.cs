// Stand-in for the Flurry analytics plugin: keeps each event in a list that a caller can read, and logs it.
using System.Collections.Generic;
using UnityEngine;

public static class FlurryAndroid
{
    public static readonly List<KeyValuePair<string, Dictionary<string, string>>> events =
        new List<KeyValuePair<string, Dictionary<string, string>>>();

    public static void logEvent(string eventName, Dictionary<string, string> parameters)
    {
        events.Add(new KeyValuePair<string, Dictionary<string, string>>(eventName, parameters));
        Debug.Log("Flurry event " + eventName + ": " + string.Join(", ", parameters));
    }
}
