// Test helper: runs a player's commands through the example's scenes and keeps what was printed.
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class Game : IDisposable
{
    readonly StringWriter output = new StringWriter();
    readonly TextWriter console = Console.Out;

    protected Game()
    {
        Console.SetOut(output);
        Commands.Start(null);
    }

    public void Dispose() { Console.SetOut(console); }

    /// <summary>Runs the commands, one a line; returns what they printed.</summary>
    protected string Do(string commands)
    {
        int from = output.GetStringBuilder().Length;
        foreach (string line in commands.Split('\n')) Commands.Run(line.Trim());
        return output.ToString().Substring(from);
    }

    protected static GameObject Obj(string name) { return Host.Objects.First(g => g.name == name); }
    protected static T Get<T>(string name) where T : class { return Obj(name).GetComponent<T>(); }

    protected string ToMainMenu() { return Do("touch\nwait 1"); }

    /// <summary>From the title to a level: a mode's button, then a difficulty where it asks.</summary>
    protected void StartGame(string mode, string difficulty = null)
    {
        ToMainMenu();
        Do("click MainMenu " + mode + (difficulty == null ? "" : "\nclick MainMenu " + difficulty) + "\nwait 1");
    }

    /// <summary>Plays until the condition holds, at most that long; says whether it came.</summary>
    protected bool WaitFor(System.Func<bool> condition, float seconds)
    {
        for (float t = 0; t < seconds && !condition(); t += 0.1f) Do("wait 0.1");
        return condition();
    }

    /// <summary>Auto-aims at the next wolf and fires, with the breath held, that many times.</summary>
    protected void Hunt(int rounds)
    {
        Do("press BTHoldBreath");
        for (int i = 0; i < rounds && GameManager.gameState == GAMESTATE.GAMERUNNING; i++)
            Do("release BTAutoAim\npress BTAutoAim\npress BTFire\nwait 0.5");
    }

    protected static GameObject[] Wolves { get { return AnimalPool.Instance.wolvespool; } }
    protected static GameObject[] Sheep { get { return AnimalPool.Instance.sheeppool; } }
    protected static string Text(string label) { return Get<UILabel>(label).text; }
    protected static bool Shown(string name) { return Host.Objects.Any(g => g.name == name && g.activeInHierarchy); }

    static (bool on, bool chasing, Vector3 last, Vector3 aim) Aim(GameObject animal)
    {
        WolfBehavior wolf = animal.GetComponent<WolfBehavior>();
        if (wolf) return (wolf.enabled, wolf.isSheepTarget, wolf.lastTargetPos, wolf.currentTargetPos);
        SheepBehavior sheep = animal.GetComponent<SheepBehavior>();
        return (sheep.enabled, false, sheep.lastTargetPos, sheep.currentTargetPos);
    }

    /// <summary>Plays that long; says whether each animal re-picked its aim point on a waypoint at
    /// most once every three seconds.</summary>
    protected bool AimsRepickedEveryThreeSeconds(GameObject[] animals, float seconds)
    {
        var seen = animals.Select(Aim).ToArray();
        var picked = new float?[animals.Length];
        for (float t = 0; t < seconds; t += 0.1f)
        {
            Do("wait 0.1");
            var now = animals.Select(Aim).ToArray();
            for (int i = 0; i < now.Length; i++)
                if (!now[i].on || now[i].chasing) picked[i] = null;
                else if (now[i].aim != seen[i].aim && now[i].last != now[i].aim)
                {
                    if (now[i].last != seen[i].aim || t - picked[i] < 2.9f) return false;
                    picked[i] = t;
                }
            seen = now;
        }
        return true;
    }
}

public static class Find
{
    public static GameObject Child(string parent, string child)
    {
        return Host.Objects.First(g => g.name == parent).transform.Find(child).gameObject;
    }

    public static string Text(string parent, string child) { return Child(parent, child).GetComponent<UILabel>().text; }
}
