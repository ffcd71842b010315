/*
 * Runs one Facebook login at a time and hands the caller a FacebookRegistration, or null, through
 * its callback. Execute stores the callback, subscribes to the session-opened and login-failed
 * events, and starts the login. Whichever event fires first unsubscribes both handlers. On success
 * a graph request for the user's fields is issued, and its reply is logged and parsed into a
 * registration.
 */
using System;
using System.Collections;
using System.Text;
using UnityEngine;

public static class FacebookLoginHelper
{
    /// <summary>
    /// Holds the pending caller's callback. While it is non-null a login is in progress, so it also
    /// serves as the busy flag.
    /// </summary>
    static Action<FacebookRegistration> _callback;

    static void SendResult(FacebookRegistration registration)
    {
        // Cleared after the call so that Execute accepts a new login once this one has reported.
        _callback(registration);
        _callback = null;
    }

    public static bool Execute(Action<FacebookRegistration> callback)
    {
        // Returns false without subscribing while an earlier login has not yet reported.
        if (_callback != null)
            return false;
        _callback = callback;

        Debug.Log("Facebook login coroutine...");
        FacebookManager.sessionOpenedEvent += OnLoginSucceed;
        FacebookManager.loginFailedEvent += OnLoginFailed;
        FacebookAndroid.login();
        return true;
    }

    static void OnLoginSucceed()
    {
        Debug.Log("OnLoginSucceed()");
        // Both handlers are removed so that a later event cannot report to another login's
        // callback.
        RemoveLoginListeners();
        Facebook.instance.graphRequest("me?fields=installed,first_name,last_name,picture",
            (url, obj) => OnMeInfo("me?fields=installed,first_name,last_name,picture", url, obj));
    }

    static void OnMeInfo(string url, string str, object obj)
    {
        Debug.Log(string.Format("Url:{0} str:{1} : obj:{2}", url, str, obj));

        StringBuilder builder = new StringBuilder(1000);

        // At most one of these two calls writes anything, because obj cannot be both a Hashtable
        // and an ArrayList; any other type leaves the builder empty.
        FacebookLoginHelper.LogContent(obj as Hashtable, 0, builder);
        FacebookLoginHelper.LogContent(obj as ArrayList, 0, builder);

        Debug.Log(builder.ToString());

        // Create returns null for a missing or malformed table, so the callback can receive null
        // here too.
        FacebookRegistration reg = FacebookRegistration.Create(obj as Hashtable);
        SendResult(reg);
    }

    static void OnLoginFailed(string error)
    {
        Debug.Log("OnLoginFailed()");
        RemoveLoginListeners();
        SendResult(null);
    }

    static void RemoveLoginListeners()
    {
        FacebookManager.sessionOpenedEvent -= OnLoginSucceed;
        FacebookManager.loginFailedEvent -= OnLoginFailed;
    }

    public static void LogContent(Hashtable table, int offset, StringBuilder builder)
    {
        if (table == null)
            return;

        string tab = Space(offset);

        builder.Append(tab + "table.Count:" + table.Count + "\n");

        foreach (DictionaryEntry entry in table)
        {
            object obj = entry.Value;
            builder.Append(tab + "entry.key:" + entry.Key + "  entry.value:" + obj + "\n");
            // Each nesting level adds two spaces of indent, so a table inside a top-level table
            // prints its lines with a two-space prefix.
            LogContent(obj as Hashtable, offset + 2, builder);
            LogContent(obj as ArrayList, offset + 2, builder);
        }
    }

    public static void LogContent(ICollection list, int offset, StringBuilder builder)
    {
        if (list == null)
            return;

        string tab = Space(offset);
        builder.Append(tab + "list.Count:" + list.Count + "\n");
        foreach (var item in list)
        {
            builder.Append(tab + "item:" + item + "\n");
            LogContent(item as Hashtable, offset + 2, builder);
            LogContent(item as ArrayList, offset + 2, builder);
        }
    }

    static string Space(int length)
    {
        // Zero or a negative length gives an empty string.
        string tab = string.Empty;
        for (int i = 0; i < length; i++)
        {
            tab += " ";
        }

        return tab;
    }
}
