using System.Collections;
using System.Reflection;
using System.Text;
using UnityEngine;
using Xunit;

// One class: the scripts and stand-ins keep static state, so the tests run one after another.
public class FacebookTests
{
    /// <summary>
    /// The closing brace is left off so tests can append more fields; Me + "}" is a complete user
    /// with id 42.
    /// </summary>
    const string Me = "{\"id\":\"42\",\"first_name\":\"A\",\"last_name\":\"B\"";

    static FacebookRegistration Login(string user)
    {
        FacebookAndroid.user = user;
        FacebookRegistration result = null;
        Assert.True(FacebookLoginHelper.Execute(reg => result = reg));
        return result;
    }

    /// <summary>
    /// Logs in first, so the session is already valid or invalid before the panel exists, then
    /// fills the non-public label field by reflection, as the scene would.
    /// </summary>
    static (GameObject, FacebookSharing, tk2dTextMesh) Panel(string user)
    {
        FacebookAndroid.user = user;
        FacebookAndroid.login();
        GameObject panel = new GameObject();
        FacebookSharing sharing = panel.AddComponent<FacebookSharing>();
        tk2dTextMesh label = panel.AddComponent<tk2dTextMesh>();
        typeof(FacebookSharing).GetField("label", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(sharing, label);
        return (panel, sharing, label);
    }

    [Fact]
    public void LoginGivesRegistration()
    {
        // The string id "42" comes back as the long 42, and the URL comes from picture.data.url.
        FacebookRegistration reg = Login(Me + ",\"picture\":{\"data\":{\"url\":\"u\"}}}");
        Assert.Equal((42L, "A", "B", "u"), (reg.Id, reg.FirstName, reg.LastName, reg.PictureUrl));
    }

    /// <summary>
    /// Null means no session opens; "x" is an id that is not a number; the last user has no
    /// first_name.
    /// </summary>
    [Theory]
    [InlineData(null)]
    [InlineData("{\"id\":\"x\",\"first_name\":\"A\",\"last_name\":\"B\"}")]
    [InlineData("{\"id\":\"1\",\"last_name\":\"B\"}")]
    public void FailedLoginOrBadReplyGivesNull(string user)
    {
        Assert.Null(Login(user));
    }

    /// <summary>
    /// No picture field, or picture data without a url, both give an empty URL.
    /// </summary>
    [Theory]
    [InlineData("}")]
    [InlineData(",\"picture\":{\"data\":{}}}")]
    public void MissingPictureGivesEmptyUrl(string rest)
    {
        Assert.Equal("", Login(Me + rest).PictureUrl);
    }

    /// <summary>
    /// The nested Execute runs while the first call is still in its callback and is refused; once
    /// that call returns, a new one is accepted.
    /// </summary>
    [Fact]
    public void ExecuteRefusedUntilTheRunningOneEnds()
    {
        bool? second = null;
        FacebookAndroid.user = Me + "}";
        FacebookLoginHelper.Execute(reg => second = FacebookLoginHelper.Execute(other => { }));
        Assert.False(second);
        Assert.True(FacebookLoginHelper.Execute(reg => { }));
    }

    [Fact]
    public void LogContentIndentsEachLevel()
    {
        StringBuilder builder = new StringBuilder();
        // Each nesting level adds two spaces of indent, and container values print their type name
        // before their contents.
        FacebookLoginHelper.LogContent(new Hashtable { ["a"] = new Hashtable { ["b"] = new ArrayList { 1 } } }, 0, builder);
        Assert.Equal("table.Count:1\nentry.key:a  entry.value:System.Collections.Hashtable\n" +
            "  table.Count:1\n  entry.key:b  entry.value:System.Collections.ArrayList\n" +
            "    list.Count:1\n    item:1\n", builder.ToString());
    }

    [Theory]
    [InlineData(FacebookLocation.OncePerRun, "о JellyRace")]
    [InlineData(FacebookLocation.TournamentBegin, "участии")]
    [InlineData(FacebookLocation.TournamentEnd, "закончился")]
    public void ShowCommitsPrompt(FacebookLocation location, string prompt)
    {
        // No session is needed to show the prompt, and Show reactivates the hidden panel.
        var (panel, sharing, label) = Panel(null);
        panel.SetActive(false);
        sharing.loaction = location;
        sharing.Show();
        Assert.Contains(prompt, label.shownText);
        Assert.True(panel.activeSelf);
    }

    [Fact]
    public void ShareImmediatelyPostsResults()
    {
        var (panel, sharing, _) = Panel(Me + "}");
        Winners.myPlace = 3;
        Winners.myScore = 777;
        sharing.ShareImmediately(FacebookLocation.TournamentEnd);
        // The lists are shared across tests, so only the newest post and event are checked.
        Assert.EndsWith("3, очки : 777", Facebook.instance.posts[^1][0]);
        Assert.Equal(("Facebook_sharing", "onwin"), (FlurryAndroid.events[^1].Key, FlurryAndroid.events[^1].Value["location"]));
        Assert.False(panel.activeSelf);
    }

    [Fact]
    public void ShareWithoutSessionPostsNothing()
    {
        var (panel, _, _) = Panel(null);
        // The true is the panel's open state, which Share must leave unchanged when there is no
        // session.
        var before = (Facebook.instance.posts.Count, FlurryAndroid.events.Count, true);
        panel.SendMessage("Share");
        Assert.Equal(before, (Facebook.instance.posts.Count, FlurryAndroid.events.Count, panel.activeSelf));
    }

    [Fact]
    public void LaterAndNeverClosePanel()
    {
        var (panel, _, _) = Panel(null);
        panel.SendMessage("Later");
        Assert.Equal((false, 0), (panel.activeSelf, PlayerPrefs.GetInt("FacebookLater")));
        panel.SetActive(true);
        panel.SendMessage("Never");
        Assert.Equal((false, int.MinValue), (panel.activeSelf, PlayerPrefs.GetInt("FacebookLater")));
    }
}
