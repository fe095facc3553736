// The start: plays the game from its title with the commands read from standard input.
using System;
using System.IO;
using UnityEngine;

public static class Program
{
    public static void Main(string[] args)
    {
        string prefs = args.Length > 0 ? args[0] : Path.GetFullPath("game.prefs.json");
        Commands.Start(prefs);
        Console.WriteLine("Title screen (PlayerPrefs: " + prefs + "). Type commands; see README.md.");
        string line;
        while (!Host.Quit && (line = Console.ReadLine()) != null)
            if (!Commands.Run(line)) break;
        PlayerPrefs.Save();
    }
}
