// Stand-in for the Facebook plugin and Facebook's sign-in and Graph service behind it.
// The signed-in user is set by the caller as the JSON that the Graph API gives for `me`; replies come at once.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text.Json;

public static class FacebookManager
{
    public static event Action sessionOpenedEvent;
    public static event Action<string> loginFailedEvent;

    internal static void OnLogin(bool opened)
    {
        if (opened)
            sessionOpenedEvent?.Invoke();
        else
            loginFailedEvent?.Invoke("Nobody is signed in");
    }
}

public static class FacebookAndroid
{
    /// <summary>The signed-in user's `me` JSON; null when nobody is signed in.</summary>
    public static string user;

    static string accessToken;

    public static void login()
    {
        loginWithPublishPermissions(null);
    }

    public static void loginWithPublishPermissions(string[] permissions)
    {
        accessToken = user == null ? null : Guid.NewGuid().ToString("N");
        FacebookManager.OnLogin(accessToken != null);
    }

    public static bool isSessionValid()
    {
        return accessToken != null;
    }

    public static string getAccessToken()
    {
        return accessToken;
    }
}

public class Facebook
{
    public static readonly Facebook instance = new Facebook();

    /// <summary>Each post's message, link, link name, image link and caption.</summary>
    public readonly List<string[]> posts = new List<string[]>();

    /// <summary>For `me?fields=a,b`: the user's id and those of the named fields that the user has.</summary>
    public void graphRequest(string path, Action<string, object> completionHandler)
    {
        if (!FacebookAndroid.isSessionValid())
        {
            completionHandler("No session", null);
            return;
        }

        Hashtable me = (Hashtable)Parse(JsonDocument.Parse(FacebookAndroid.user).RootElement);
        Hashtable reply = new Hashtable { ["id"] = me["id"] };
        foreach (string field in path.Substring(path.IndexOf("fields=") + 7).Split(','))
        {
            if (me.ContainsKey(field))
                reply[field] = me[field];
        }

        completionHandler(null, reply);
    }

    public void postMessageWithLinkAndLinkToImage(string message, string link, string linkName, string linkToImage,
        string caption, Action<string, object> completionHandler)
    {
        if (!FacebookAndroid.isSessionValid())
        {
            completionHandler("No session", null);
            return;
        }

        posts.Add(new[] { message, link, linkName, linkToImage, caption });
        completionHandler(null, new Hashtable { ["id"] = posts.Count.ToString() });
    }

    /// <summary>Objects as Hashtable and arrays as ArrayList, as the plugin hands parsed JSON.</summary>
    static object Parse(JsonElement element)
    {
        switch (element.ValueKind)
        {
            case JsonValueKind.Object:
                Hashtable table = new Hashtable();
                foreach (JsonProperty property in element.EnumerateObject())
                    table[property.Name] = Parse(property.Value);
                return table;
            case JsonValueKind.Array:
                ArrayList list = new ArrayList();
                foreach (JsonElement item in element.EnumerateArray())
                    list.Add(Parse(item));
                return list;
            case JsonValueKind.String:
                return element.GetString();
            case JsonValueKind.Number:
                return element.TryGetInt64(out long number) ? (object)number : element.GetDouble();
            case JsonValueKind.True:
            case JsonValueKind.False:
                return element.GetBoolean();
            default:
                return null;
        }
    }
}
