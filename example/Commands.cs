// The commands of the start, one a line (see README.md): a press of a shown button calls a public
// method of an active behaviour of the game; the others let time pass, press a key, drive the bus
// onto a trigger and off it again, or print what is on screen, an object of the world and what is
// saved.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Commands
{
    /// <summary>
    /// The trigger the bus was last driven into; Drive sets it and Leave sends it an exit for each
    /// collider in contacts.
    /// </summary>
    static Collider trigger;
    /// <summary>
    /// Starts empty, so a leave before any drive sends no exits. After a drive it holds the bus
    /// colliders that were sent into trigger.
    /// </summary>
    static Collider[] contacts = new Collider[0];

    public static void Run(string line)
    {
        // Empty entries are dropped, so repeated spaces do no harm: "wait  2.5" gives ["wait",
        // "2.5"]. A blank line gives no words and does nothing.
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0)
            return;
        // A missing argument (words[1] out of range), a number that won't parse, or an unknown key
        // or object name is caught below and printed, so the input loop keeps running. Other
        // exceptions pass on.
        try
        {
            // Any first word that is not one of these commands is taken as a method name,
            // optionally written as Type.Method, and the remaining words as its arguments.
            switch (words[0])
            {
                // The invariant culture makes "0.5" parse with a dot whatever the machine's
                // locale.
                case "wait": Player.Wait(float.Parse(words[1], CultureInfo.InvariantCulture)); break;
                case "key": Player.PressKey(Enum.Parse<KeyCode>(words[1])); break;
                case "drive": Drive(words[1]); break;
                case "leave": Leave(); break;
                // Any words after the object's name are ignored, so show can't reach a name that
                // contains a space.
                case "show": if (words.Length > 1) Show(words[1]); else Show(); break;
                case "prefs": Console.WriteLine(string.Join(Environment.NewLine, Player.Prefs())); break;
                default: Press(words[0], words.Skip(1).ToArray()); break;
            }
        }
        catch (Exception e) when (e is FormatException || e is ArgumentException || e is IndexOutOfRangeException)
        {
            Console.WriteLine("Can't do \"" + line.Trim() + "\": " + e.Message);
        }
    }

    /// <summary>An object of the loaded scenes by name, an active one first.</summary>
    public static GameObject Find(string name)
    {
        // Ordering by !activeInHierarchy puts active objects (false) before inactive ones (true).
        // OrderBy is stable, so among equals the order of Player.Live decides. The result is null
        // when no object has the name.
        return Player.Live().Where(g => g.name == name).OrderBy(g => !g.activeInHierarchy).FirstOrDefault();
    }

    static void Press(string name, string[] args)
    {
        // "HUD.gameRestart" gives type "HUD" and method "gameRestart", while "gameRestart" alone
        // gives type null, meaning any type.
        string[] parts = name.Split('.');
        string type = parts.Length > 1 ? parts[0] : null, method = parts.Last();
        // The button's name is the method followed by its arguments, as Scenes names them.
        // "WeatherSet 1" looks for a button named "WeatherSet 1", and a Type. prefix is not part
        // of the name.
        string shown = string.Join(" ", args.Prepend(method));
        GameObject button = Find(shown);
        // Find prefers an active object, so an inactive result means no active button has this
        // name.
        if (button == null || !button.activeInHierarchy)
        {
            Console.WriteLine("No " + shown + " button is shown here");
            return;
        }
        // Each (behaviour, method) pair comes from an enabled behaviour on an active object whose
        // type comes from outside Player's assembly. The method is a public one with this name and
        // as many parameters as there are arguments. Overloads with the same parameter count add
        // more than one pair for a type.
        var buttons = Player.Live().Where(g => g.activeInHierarchy).SelectMany(g => g.GetComponents<MonoBehaviour>())
            .Where(b => b.enabled && b.GetType().Assembly != typeof(Player).Assembly && (type == null || b.GetType().Name == type))
            .SelectMany(b => b.GetType().GetMethods().Where(m => m.Name == method && m.DeclaringType.Assembly != typeof(Player).Assembly && m.GetParameters().Length == args.Length)
            .Select(m => new { b, m })).ToArray();
        // Several pairs of one type don't count as ambiguous: the first pair is used. Pairs from
        // two or more types print the types and ask for Type.Method.
        if (buttons.Length == 0)
            Console.WriteLine("No button calls " + name + " with " + args.Length + " argument(s) here");
        else if (buttons.Select(x => x.b.GetType()).Distinct().Count() > 1)
            Console.WriteLine(name + " is on " + string.Join(" and ", buttons.Select(x => x.b.GetType().Name).Distinct()) + ": say which, as Type." + method);
        else
        {
            ParameterInfo[] parameters = buttons[0].m.GetParameters();
            // Each argument is converted to its parameter's type: "WeatherSet 2" against an int
            // parameter passes 2.
            object[] values = args.Select((a, i) => Value(a, parameters[i].ParameterType)).ToArray();
            Player.Frame(() => buttons[0].m.Invoke(buttons[0].b, values));
            // The player's next touch comes frames later: what the press scheduled for the next
            // frame has happened by then.
            Player.Frame();
        }
    }

    static object Value(string arg, Type type)
    {
        // Non-object types go through Convert.ChangeType with the invariant culture: "true"
        // becomes a bool and "1.5" a float. Text that won't convert throws FormatException, which
        // Run catches.
        if (type != typeof(GameObject))
            return Convert.ChangeType(arg, type, CultureInfo.InvariantCulture);
        GameObject g = Find(arg);
        // A GameObject parameter is given by the object's name, and an unknown name throws here
        // for Run to print.
        if (g == null)
            throw new ArgumentException("no object is named " + arg);
        return g;
    }

    /// <summary>The bus's four colliders enter the object's trigger and stay there.</summary>
    static void Drive(string name)
    {
        GameObject target = Find(name);
        // FindGameObjectWithTag returns only an active object, so a bus that is still inactive
        // counts as no bus.
        GameObject bus = GameObject.FindGameObjectWithTag("Player");
        if (target == null || !target.activeInHierarchy || target.GetComponent<Collider>() == null)
            Console.WriteLine("No trigger here is named " + name);
        else if (bus == null)
            Console.WriteLine("No bus here");
        else if (!bus.GetComponent<RCC_CarControllerV3>().enabled || bus.GetComponent<Rigidbody>().isKinematic)
            Console.WriteLine("The bus can't move: its engine is off or it is held");
        else
        {
            // Leaving first sends exits for the old trigger. Without it, contacts would be
            // overwritten and the old trigger would never see the bus go.
            Leave();
            Vector3 p = target.transform.position;
            // Only x and z come from the target, so the bus keeps its own height.
            bus.transform.position = new Vector3(p.x, bus.transform.position.y, p.z);
            trigger = target.GetComponent<Collider>();
            // Only grandchildren are searched, matching Scenes.Bus's bus → Colliders →
            // Collider1..4, and only colliders tagged "Vehicle" count.
            contacts = bus.transform.Cast<Transform>().SelectMany(child => child.Cast<Transform>())
                .Select(t => t.GetComponent<Collider>()).Where(c => c != null && c.tag == "Vehicle").ToArray();
            foreach (Collider c in contacts)
                Player.Enter(trigger, c);
        }
    }

    static void Leave()
    {
        foreach (Collider c in contacts)
            Player.Exit(trigger, c);
        // trigger is kept, but with contacts empty a second leave sends nothing.
        contacts = new Collider[0];
    }

    static void Show()
    {
        Console.WriteLine("Scene " + Player.SceneName);
        Color light = RenderSettings.ambientLight;
        Console.WriteLine(string.Format(CultureInfo.InvariantCulture, "  Sky {0}, fog {1}, ambient light ({2:F1}, {3:F1}, {4:F1})",
            RenderSettings.skybox != null ? RenderSettings.skybox.name : "none", RenderSettings.fog ? "on" : "off", light.r, light.g, light.b));
        // Only active objects named "Canvas" are walked, each as a tree indented by two spaces a
        // level.
        foreach (GameObject canvas in Player.Live().Where(g => g.name == "Canvas" && g.activeInHierarchy))
            Show(canvas.transform, "  ");
    }

    static void Show(Transform t, string indent)
    {
        Text text = t.GetComponent<Text>();
        Image image = t.GetComponent<Image>();
        // A disabled Image hides the line but not its children. A line shows the sprite in
        // brackets and any label text after a colon, as in "Coins: 0".
        if (image == null || image.enabled)
            Console.WriteLine(indent + t.name + (image != null && image.sprite != null ? " [" + image.sprite.name + "]" : "") + (text != null ? ": " + text.text : ""));
        // A child with activeSelf false is skipped together with everything under it.
        foreach (Transform child in t)
            if (child.gameObject.activeSelf)
                Show(child, indent + "  ");
    }

    /// <summary>An object of the world: whether it is shown, where it stands and heads, its parent
    /// and the material it is drawn with.</summary>
    static void Show(string name)
    {
        // Unlike Press, a hidden object is printed too, marked "hidden".
        GameObject g = Find(name);
        if (g == null)
        {
            Console.WriteLine("No object here is named " + name);
            return;
        }
        Transform t = g.transform;
        Renderer renderer = g.GetComponent<Renderer>();
        // The heading is the y Euler angle rounded to whole degrees.
        Console.WriteLine(name + (g.activeInHierarchy ? " shown" : " hidden") + " at " + t.position + " heading "
            + t.eulerAngles.y.ToString("0", CultureInfo.InvariantCulture) + ", parent " + (t.parent != null ? t.parent.name : "none")
            + (renderer != null ? ", material " + renderer.material.name : ""));
    }
}
