// Test helper: runs a player's commands through the example's scenes and keeps what was printed.
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class Play : IDisposable
{
    readonly StringWriter output = new StringWriter();
    readonly TextWriter console = Console.Out;

    protected Play()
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

    /// <summary>The lines `show` prints now, after the scene's name.</summary>
    protected string Show() { return Do("show"); }

    protected static GameObject Obj(string name) { return Host.Objects.First(g => g.name == name); }
    protected static T Get<T>(string name) where T : class { return Obj(name).GetComponent<T>(); }

    protected string ToMainMenu() { return Do("touch\nwait 1"); }
}
