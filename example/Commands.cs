// The player's typed commands (../shared/JOBS.md), played on the engine stand-in's host.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;

/// <summary>
/// Turns each typed line into engine input. Run strips a # comment and splits the command word, its
/// first argument and the rest. It then steps frames on Host, sends a touch, key or drag, or finds
/// an active object by name and acts on one of its components before running one more frame. Start
/// must run first: it resets Host, clears what a previous game left in the toggle handlers and the
/// rate popup, sizes the screen and registers the scenes. Find and Number print why they failed,
/// and Run then skips that command.
/// </summary>
public static class Commands
{
    /// <summary>Resets the engine, keeps PlayerPrefs in the file at prefsPath (none: in memory),
    /// registers the scenes and loads the title.</summary>
    public static void Start(string prefsPath)
    {
        Host.Reset();
        // Scenes adds entries here each time a level scene is built, so handlers from a previous
        // game would otherwise stay.
        Scenes.ToggleHandlers.Clear();
        IOSRateUsPopUp.Open = null;
        if (prefsPath != null) PlayerPrefs.Load(prefsPath);
        // Set before any scene loads, so touch and drag land at the screen centre, (640, 360).
        Screen.width = 1280;
        Screen.height = 720;
        Scenes.Register();
        Host.Start();
    }

    /// <summary>Echoes and runs one command line; false once the game has quit.</summary>
    public static bool Run(string line)
    {
        Console.WriteLine("> " + line);
        // With a limit of three parts, words[2] keeps everything after the second word, inner
        // spaces included. A blank or comment-only line returns before any frame runs.
        string[] words = line.Split('#')[0].Split(new[] { ' ', '\t' }, 3, StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0) return !Host.Quit;
        string arg = words.Length > 1 ? words[1] : null, rest = words.Length > 2 ? words[2].Trim() : null;
        switch (words[0])
        {
            case "wait":
                if (!Number("wait", arg, out float seconds)) break;
                // Math.Round rounds half to even. A time shorter than half a frame, or a negative
                // one, runs no frame, and the loop stops early if the game quits during the wait.
                int frames = (int)Math.Round(seconds / Host.FrameTime);
                for (int i = 0; i < frames && !Host.Quit; i++) Host.Frame();
                break;
            case "touch":
                Host.Frame(touches: new[] { new Touch { phase = TouchPhase.Began, position = new Vector2(Screen.width / 2, Screen.height / 2) } });
                break;
            case "key":
                KeyCode key;
                // Enum.TryParse is case-sensitive here and also accepts a number; a missing
                // argument fails.
                if (!Enum.TryParse(arg, out key)) { Console.WriteLine("no key " + arg); break; }
                // Down and up go in separate frames, so the key is held for exactly one frame.
                Host.Frame(keysDown: new[] { key });
                Host.Frame(keysUp: new[] { key });
                break;
            case "drag":
                if (!Number("drag", arg, out float dx) || !Number("drag", rest, out float dy)) break;
                var delta = new Vector2(dx, dy);
                Host.Frame(touches: new[] { new Touch { phase = TouchPhase.Moved, deltaPosition = delta, position = new Vector2(Screen.width / 2, Screen.height / 2) } });
                break;
            case "click":
                GameObject target = Find(arg);
                if (target == null) break;
                // Any instance method of any component on the object counts, public or not and
                // whatever its parameters. A name that none has is reported and no message is
                // sent.
                if (!target.GetComponents<Component>().Any(c => c.GetType().GetMethods(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic).Any(m => m.Name == rest)))
                { Console.WriteLine(arg + " has no " + rest); break; }
                target.SendMessage(rest);
                Host.Frame();
                break;
            case "press":
            case "release":
                EasyButton button = Find(arg)?.GetComponent<EasyButton>();
                if (button == null) break;
                button.Press(words[0] == "press");
                Host.Frame();
                break;
            case "slide":
                UISlider slider = Find(arg)?.GetComponent<UISlider>();
                if (slider == null || !Number("slide", rest, out float value)) break;
                slider.value = value;
                // Setting value notifies nothing by itself; the drag-finished callback is the only
                // notice, and it is skipped when none is set.
                slider.onDragFinished?.Invoke();
                Host.Frame();
                break;
            case "toggle":
                UIToggle toggle = Find(arg)?.GetComponent<UIToggle>();
                if (toggle == null) break;
                toggle.value = !toggle.value;
                // A toggle with no registered handler just flips its value.
                if (Scenes.ToggleHandlers.TryGetValue(toggle, out Action changed)) changed();
                Host.Frame();
                break;
            case "answer":
                if (IOSRateUsPopUp.Open == null) { Console.WriteLine("no rate popup is open"); break; }
                // Joining the words after the first rebuilds the typed answer with its inner
                // spaces; for example, answer REMIND reaches the listeners as REMIND.
                IOSRateUsPopUp.Open.Answer(string.Join(" ", words.Skip(1)));
                Host.Frame();
                break;
            case "show":
                Console.WriteLine(Application.loadedLevelName);
                foreach (UILabel label in Active().SelectMany(g => g.GetComponents<Component>()).OfType<UILabel>())
                    Console.WriteLine(label.name + ": " + label.text.Replace("\n", "\\n"));
                break;
            case "list":
                foreach (GameObject g in Active())
                    Console.WriteLine(new string(' ', 2 * Depth(g.transform)) + g.name);
                break;
            default:
                Console.WriteLine("unknown command: " + words[0]);
                break;
        }
        return !Host.Quit;
    }

    /// <summary>The number in text; says that the command needs one when it is not.</summary>
    static bool Number(string command, string text, out float value)
    {
        // The invariant culture makes 0.5 parse the same under any system locale; null text fails.
        if (float.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out value)) return true;
        Console.WriteLine(command + " needs a number");
        return false;
    }

    static int Depth(Transform t) { return t.parent == null ? 0 : 1 + Depth(t.parent); }

    /// <summary>The scene's active objects, each root followed by its children.</summary>
    static IEnumerable<GameObject> Active()
    {
        IEnumerable<GameObject> Walk(GameObject g)
        {
            yield return g;
            foreach (Transform child in g.transform)
                if (child.gameObject.activeInHierarchy)
                    foreach (GameObject below in Walk(child.gameObject)) yield return below;
        }
        // Only active roots start a walk, and a child is entered only when it is active in
        // hierarchy. ToList takes the list once, so show and list print the scene as it stood at
        // that moment.
        return Host.Objects.Where(g => g.transform.parent == null && g.activeInHierarchy).SelectMany(Walk).ToList();
    }

    /// <summary>The active object of that name; says so when it is hidden or missing.</summary>
    static GameObject Find(string name)
    {
        // The first active match in Host.Objects wins. Names that repeat across pages, such as
        // ButtonMainMenu or Title, therefore reach whichever copy is showing.
        GameObject found = Host.Objects.FirstOrDefault(g => g.name == name && g.activeInHierarchy);
        if (found == null)
            Console.WriteLine(Host.Objects.Any(g => g.name == name) ? name + " is hidden" : "no object " + name);
        return found;
    }
}
