// The engine's part: signs the user in, loads the sharing panel as a scene would and presses its buttons.
// Arguments: the user's `me` JSON file, the tournament place and score; with none, nobody is signed in.
using System;
using System.IO;
using System.Reflection;
using UnityEngine;

if (args.Length == 3)
{
    FacebookAndroid.user = File.ReadAllText(args[0]);
    Winners.myPlace = int.Parse(args[1]);
    Winners.myScore = int.Parse(args[2]);
}

FacebookLoginHelper.Execute(reg => Console.WriteLine(reg == null ? "Login failed"
    : $"Registered: {reg.Id} {reg.FirstName} {reg.LastName} {reg.PictureUrl}"));

GameObject panel = new GameObject();
FacebookSharing sharing = panel.AddComponent<FacebookSharing>();
tk2dTextMesh label = panel.AddComponent<tk2dTextMesh>();
typeof(FacebookSharing).GetField("label", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(sharing, label);

foreach (FacebookLocation location in Enum.GetValues<FacebookLocation>())
{
    sharing.loaction = location;
    sharing.Show();
    Console.WriteLine($"{location}: {label.shownText}");
    panel.SendMessage("Share");
    Console.WriteLine($"After Share, panel open: {panel.activeSelf}");
}

panel.SetActive(true);
sharing.ShareImmediately(FacebookLocation.TournamentEnd);
Console.WriteLine($"After ShareImmediately, panel open: {panel.activeSelf}");

foreach (string button in new[] { "Later", "Never" })
{
    sharing.Show();
    panel.SendMessage(button);
    Console.WriteLine($"After {button}, panel open: {panel.activeSelf}, FacebookLater: {PlayerPrefs.GetInt("FacebookLater")}");
}

foreach (string[] post in Facebook.instance.posts)
    Console.WriteLine("Post: " + string.Join(" | ", post));
foreach (var e in FlurryAndroid.events)
    Console.WriteLine($"Flurry: {e.Key} {string.Join(", ", e.Value)}");
