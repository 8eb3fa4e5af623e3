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

    /// <summary>The menu started again with the saved values kept.</summary>
    public static void Relaunch() { Host.Start(null); }

    /// <summary>From the menu through country, level and Easy to the ground, 1 s after it opens.</summary>
    public static void Ground(int level, params (string key, int value)[] prefs)
    {
        New(prefs.Append(("unlocklevel", 10)).ToArray());
        Do("click Play", "click Career", "click SelectPAK", "click Next", "click Level" + level, "click Easy", "wait 1");
    }

    /// <summary>On the ground: the objective's OK, after the dialog has shown.</summary>
    public static string Start() { return Do("wait 2.4", "click OK"); }

    /// <summary>Runs until the next ball is thrown; returns what was printed.</summary>
    public static string Throw()
    {
        string printed = "";
        while (!printed.Contains("rmng balls")) printed += Do("wait 0.05");
        return printed;
    }

    public static GameObject Find(string name) { return Engine.Objects.Last(go => go.name == name); }
    public static T Get<T>(string name) where T : Component { return Find(name).GetComponent<T>(); }
}
