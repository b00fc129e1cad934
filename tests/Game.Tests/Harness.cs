using System;
using System.IO;
using System.Text;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// One launch of the game through the start's own host (example/GameHost), as a player runs it:
/// typed commands in, the game's log out. Launches made with the same Harness share one prefs
/// file, so a test can quit and start the game again.
/// </summary>
public class Harness
{
    public readonly string Folder = Path.Combine(Path.GetTempPath(), "game-tests-" + Guid.NewGuid().ToString("N"));
    public string Log = "";

    public Harness()
    {
        Directory.CreateDirectory(Folder);
    }

    /// <summary>Starts the game (settings as on the command line) and returns what it printed.</summary>
    public string Launch(params string[] settings)
    {
        StringBuilder log = new StringBuilder();
        EngineHost.Log = s => log.AppendLine(s);
        string[] all = new string[settings.Length + 1];
        all[0] = "prefs=" + Path.Combine(Folder, "prefs.txt");
        settings.CopyTo(all, 1);
        GameHost.Init(all);
        Log = log.ToString();
        Assert.DoesNotContain("xception", Log);
        return Log;
    }

    /// <summary>Runs commands separated by ';' and returns what they printed; a script error fails the test.</summary>
    public string Do(string commands)
    {
        StringBuilder all = new StringBuilder();
        foreach (string line in commands.Split(';'))
        {
            string output = GameHost.Execute(line);
            Assert.DoesNotContain("error:", output);
            Assert.DoesNotContain("no object", output);
            Assert.DoesNotContain("off screen", output);
            all.AppendLine(output);
        }
        Log = all.ToString();
        return Log;
    }

    /// <summary>Quits as the player would: the game saves on quit.</summary>
    public void Quit()
    {
        GameHost.Execute("quit");
    }

    /// <summary>Writes prefs before a launch, as an earlier run would have left them.</summary>
    public void Prefs(Action write)
    {
        EngineHost.PrefsPath = Path.Combine(Folder, "prefs.txt");
        EngineHost.LoadPrefs();
        write();
        PlayerPrefs.Save();
    }

    /// <summary>Whether an object of that name is active (in the hierarchy).</summary>
    public static bool Shown(string name)
    {
        return GameObject.Find(name) != null;
    }

    /// <summary>What a text or sprite mesh shows (the start's look prints the same).</summary>
    public static string Mesh(string name)
    {
        return GameObject.Find(name).GetComponent<MeshFilter>().mesh.name;
    }

    /// <summary>Closes the daily bonus and buys the full version on the Moon's popup, the billing
    /// stand-in answering paid for this call only; ends on the main menu.</summary>
    public void BuyFullVersion()
    {
        Do("tap Button63;tap Open5;tap Open7");
        try { Billing.AnswerPaid = true; Do("tap Button62"); }
        finally { Billing.AnswerPaid = false; }
        Assert.True(MenuManager.Version);
        Do("tap Open1");
    }

    /// <summary>The menu, then level 1 of the first location, opened from the main menu's Play.</summary>
    public void OpenFirstLevel(params string[] settings)
    {
        Launch(settings);
        Do("tap Button63;tap Button501;wait 30");
        Assert.Contains("Level built", Log);
    }
}
