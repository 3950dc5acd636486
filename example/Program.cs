// The start: does the Unity player's part. It loads the main menu and turns each typed line into
// a button press, a key press, time passing or the bus driving onto a trigger (see README.md).
using System;
using UnityEngine;

public static class Program
{
    public static void Main()
    {
        Scenes.Start();
        Console.WriteLine("Commands: <Method> [args], wait <seconds>, key Escape, drive <object>, leave, show [<object>], prefs, quit");
        string line;
        while (!Player.Quitting && (line = Console.ReadLine()) != null && line.Trim() != "quit")
            Commands.Run(line);
        PlayerPrefs.Save();
    }
}
