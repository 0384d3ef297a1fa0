using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts the game as the example does, with PlayerPrefs in memory and the scripts'
/// statics reset, and drives it with the example's commands.
/// </summary>
public abstract class GameTest : IDisposable
{
    readonly StringWriter output = new StringWriter();
    readonly TextWriter console = Console.Out;

    protected GameTest()
    {
        Console.SetOut(output);
        PlayerPrefs.DeleteAll();
        Time.timeScale = 1;
        Physics.gravity = new Vector3(0, -9.81f, 0);
        mainmenu.currentmode = 2;
        mainmenu.currentenv = 0;
        mainmenu.currentTruck = 0;
        mainmenu.currentlevel = 0;
        mainmenu.levleselect = false;
        Host.Start();
    }

    public void Dispose() { Console.SetOut(console); }

    protected string Out { get { return output.ToString(); } }

    protected static void Do(params string[] commands)
    {
        foreach (string c in commands) Host.Command(c);
    }

    protected static GameObject Find(string name) { return Host.Find(name); }
    protected static bool Active(string name) { return Host.Find(name).activeSelf; }
    protected static T Get<T>(string name) where T : Component { return Host.Find(name).GetComponent<T>(); }
    protected static float Fill(string name) { return Get<Image>(name).fillAmount; }
    protected static float Drag { get { return Host.Player.GetComponent<Rigidbody>().drag; } }

    /// <summary>Scene 2 for a level, as the menu's levelselection hands it over, after its first frame.</summary>
    protected static void Level(int level, int mode = 0, int truck = 0)
    {
        mainmenu.currentlevel = level;
        mainmenu.currentmode = mode;
        mainmenu.currentTruck = truck;
        EngineHost.LoadScene(2);
        EngineHost.Step(Host.Frame);
    }
}
