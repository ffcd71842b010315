using System.Collections.Generic;

public static class FluryUtils
{
    /// <summary>
    /// Logs one Flurry event with one parameter.
    /// </summary>
    public static void CallEvent(string eventName, string paramName, string paramValue)
    {
        FlurryAndroid.logEvent(eventName, new Dictionary<string, string> { { paramName, paramValue } });
    }
}
