// Test helper: a new run of the game through the start's scenes and commands, with its own
// PlayerPrefs file and the static values as a new run has them. What the game prints is kept.
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class Play
{
    static string prefsFile;

    public static StringWriter Output;

    /// <summary>A new run with these saved "key=value" prefs.</summary>
    public static void New(params string[] prefs)
    {
        prefsFile = Path.GetTempFileName();
        File.WriteAllLines(prefsFile, prefs);
        Restart();
    }

    /// <summary>The program starts again with what was saved: each static field of the game, the
    /// stand-ins and the start goes back to its default, then its initializer runs again.</summary>
    public static void Restart()
    {
        foreach (Type t in new[] { typeof(GameContants), typeof(Player), typeof(Scenes) }.SelectMany(a => a.Assembly.GetTypes()).Where(t => !t.ContainsGenericParameters))
        {
            foreach (FieldInfo f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly).Where(f => !f.IsLiteral && !f.IsInitOnly))
                f.SetValue(null, f.FieldType.IsValueType ? Activator.CreateInstance(f.FieldType) : null);
            if (t.TypeInitializer != null)
                unsafe
                {
                    ((delegate*<void>)t.TypeInitializer.MethodHandle.GetFunctionPointer())();
                }
        }
        Environment.SetEnvironmentVariable("PLAYERPREFS_FILE", prefsFile);
        Console.SetOut(Output = new StringWriter());
        Scenes.Start();
    }

    public static void Do(params string[] commands)
    {
        foreach (string command in commands)
            Commands.Run(command);
    }

    /// <summary>From the menu into the career level the menu opens on, the engine started.</summary>
    public static void Career(int weather = 0)
    {
        Do("PlayGame", "CarrierMode", "WeatherSet " + weather, "SelectLevel", "SelectVehicle", "wait 3.2", "StartVehicleEngine");
    }

    public static GameObject Find(string name)
    {
        return Commands.Find(name);
    }

    public static bool Shown(string name)
    {
        return Find(name).activeInHierarchy;
    }

    public static bool ChildShown(string name, int child)
    {
        return Find(name).transform.GetChild(child).gameObject.activeSelf;
    }

    public static string Text(string name)
    {
        return Find(name).GetComponent<Text>().text;
    }

    public static string Sprite(string name)
    {
        return Find(name).GetComponent<Image>().sprite.name;
    }

    public static T Get<T>() where T : Component
    {
        return UnityEngine.Object.FindObjectOfType<T>();
    }

    /// <summary>The value saved in the prefs file, 0 if none.</summary>
    public static int Saved(string key)
    {
        return File.ReadAllLines(prefsFile).Where(l => l.StartsWith(key + "=")).Select(l => int.Parse(l.Substring(key.Length + 1))).FirstOrDefault();
    }

    public static int Printed(string text)
    {
        return Regex.Matches(Output.ToString(), Regex.Escape(text)).Count;
    }
}
