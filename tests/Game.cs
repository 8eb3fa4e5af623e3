using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Drives the example's start with typed lines, as a player would, and reads what it prints.</summary>
static class Game
{
    static StringWriter output;

    /// <summary>A fresh start at scene 0 with only these saved values.</summary>
    public static void New(params (string key, int value)[] prefs)
    {
        PlayerPrefs.file = null;
        PlayerPrefs.DeleteAll();
        foreach ((string key, int value) in prefs) PlayerPrefs.SetInt(key, value);
        GoogleMobileAds.Api.RewardedAd.available = true;
        Billing.Store.SetPaidForTest(false);
        UnityEngine.Random.InitState(7);
        Engine.Out = output = new StringWriter();
        Host.Start(null);
    }

    /// <summary>Runs the lines and returns what they printed.</summary>
    public static string Do(params string[] lines)
    {
        int from = output.GetStringBuilder().Length;
        foreach (string line in lines) Host.Run(line);
        return output.ToString().Substring(from);
    }

    /// <summary>From the menu through name, level and difficulty to the ground, 1 s after it opens.</summary>
    public static void Ground(int level, string difficulty = "Easy")
    {
        New(("unlocklevel", 10));
        Do("click Play", "click Career", "click Next", "click Level" + level, "click " + difficulty, "wait 1");
    }

    public static GameObject Find(string name) { return Engine.Objects.Last(go => go.name == name); }
    public static T Get<T>(string name) where T : Component { return Find(name).GetComponent<T>(); }
}
