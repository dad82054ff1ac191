/*
 * Drives the game from standard input. Main registers the level builders, passes PlayerPrefs.txt
 * to Host.UsePrefsFile, loads level 0 and then hands each line to Run. Run turns a command into
 * changes of Host's input state, messages sent to active objects or printed views, and most
 * commands then advance time through Wait, which steps Host one sixtieth of a second at a time.
 * Find and Active walk the hierarchy by object names starting from Host's roots.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

/// <summary>
/// The start: does what Unity's player did for the game, and no more. It loads level 0, then runs
/// one command a line from standard input until the input ends or the game quits.
/// </summary>
public static class Program
{
    /// <summary>
    /// Wait rounds every duration to a whole number of these frames.
    /// </summary>
    const float FrameSeconds = 1f / 60;

    public static void Main()
    {
        Levels.Register();
        Host.UsePrefsFile("PlayerPrefs.txt");
        Host.Load(0);
        string line;
        while (!Host.quitting && (line = Console.ReadLine()) != null) Run(line);
        // Printed only when the loop ended because the game quit, not at the end of input.
        if (Host.quitting) Console.WriteLine("quit");
    }

    /// <summary>Runs one command: click, key, hold, tilt, touch, untouch, remote, stick, wait, drag or show.</summary>
    public static void Run(string line)
    {
        // Runs of spaces collapse, so extra spacing still gives the same words; a blank line does
        // nothing.
        string[] words = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0) return;
        switch (words[0])
        {
            case "click":
                // Only an object active in the hierarchy with an enabled collider gets OnClick;
                // one frame passes either way, so the click's effects show to the next command.
                GameObject target = FindActive(words[1]);
                if (target == null || target.collider == null || !target.collider.enabled)
                    Console.WriteLine("nothing to click at " + words[1]);
                else
                    target.SendMessage("OnClick");
                Wait(FrameSeconds);
                break;
            case "key":
                // The key is held for one frame: keysHeld and keysDown get it, Wait runs one
                // frame, then only keysHeld loses it.
                Hold(Enum.Parse<KeyCode>(words[1]), FrameSeconds);
                break;
            case "hold":
                Hold(Enum.Parse<KeyCode>(words[1]), Number(words[2]));
                break;
            case "tilt":
                // Sets only x, which stays for every later frame until the next tilt.
                Host.acceleration = new Vector3(Number(words[1]), 0, 0);
                break;
            case "touch":
                // A single touch at the given x stays until untouch empties the list.
                Host.touches = new[] { new Touch { position = new Vector2(Number(words[1]), 0) } };
                break;
            case "untouch":
                Host.touches = new Touch[0];
                break;
            case "remote":
                // Down and up go to every active object one frame apart, so the button counts as
                // pressed for exactly one frame.
                SendAll("onControllerKeyDown", "0 " + words[1] + " 1");
                Wait(FrameSeconds);
                SendAll("onControllerKeyUp", "0 " + words[1] + " 2");
                break;
            case "stick":
                // No frame passes here; the stick value takes effect when a later command waits.
                SendAll("onControllerStickEvent", words[1] + " " + words[2]);
                break;
            case "wait":
                Wait(Number(words[1]));
                break;
            case "drag":
                GameObject knob = FindActive(words[1]);
                UISlider slider = knob?.GetComponent<UISlider>();
                UIScrollBar bar = knob?.GetComponent<UIScrollBar>();
                // If an object has both, the slider is set and the scroll bar is left alone.
                if (slider != null) slider.value = Number(words[2]);
                else if (bar != null) bar.value = Number(words[2]);
                else Console.WriteLine("nothing to drag at " + words[1]);
                Wait(FrameSeconds);
                break;
            case "show":
                if (words.Length > 1) Show(words[1]);
                else Show();
                break;
            default:
                Console.WriteLine("unknown command: " + words[0]);
                break;
        }
    }

    /// <summary>
    /// Invariant culture, so 0.5 parses as one half under any locale.
    /// </summary>
    static float Number(string word) { return float.Parse(word, CultureInfo.InvariantCulture); }

    static void Wait(float seconds)
    {
        // Wait 0.5 gives 30 frames; wait 0.001 rounds to 0 and is raised to 1. The loop also stops
        // as soon as the game quits.
        for (int i = 0; i < Math.Max(1, (int)Math.Round(seconds / FrameSeconds)) && !Host.quitting; i++) Host.Frame(FrameSeconds);
    }

    static void Hold(KeyCode key, float seconds)
    {
        Host.keysHeld.Add(key);
        Host.keysDown.Add(key);
        Wait(seconds);
        Host.keysHeld.Remove(key);
    }

    /// <summary>The object at a '/'-path of names from a root.</summary>
    public static GameObject Find(string path)
    {
        // Each segment takes the first object of that name among the current level; a missing
        // segment returns null. UI/Run/Items/0 goes from the UI root through Run and Items to
        // button 0.
        GameObject[] level = Host.Roots();
        GameObject found = null;
        foreach (string name in path.Split('/'))
        {
            found = Array.Find(level, go => go.name == name);
            if (found == null) return null;
            level = Host.Children(found);
        }
        return found;
    }

    /// <summary>The object at the path if it is active in the hierarchy, else null.</summary>
    static GameObject FindActive(string path)
    {
        GameObject found = Find(path);
        return found != null && found.active ? found : null;
    }

    /// <summary>Every object active in the hierarchy, each after its parent, with its path.</summary>
    static IEnumerable<KeyValuePair<string, GameObject>> Active(GameObject[] level, string prefix)
    {
        // Depth-first, parent before children; an inactive object's whole subtree is skipped, so
        // starting from roots yields only objects active in the hierarchy.
        foreach (GameObject go in level)
        {
            if (!go.activeSelf) continue;
            yield return new KeyValuePair<string, GameObject>(prefix + go.name, go);
            foreach (var child in Active(Host.Children(go), prefix + go.name + "/")) yield return child;
        }
    }

    static void SendAll(string message, string value)
    {
        // The walk is copied into a list first, so handlers that activate or deactivate objects do
        // not change which objects receive this message.
        foreach (var pair in new List<KeyValuePair<string, GameObject>>(Active(Host.Roots(), ""))) pair.Value.SendMessage(message, value);
    }

    /// <summary>The screen: level, each active label, the active objects under each root, the runner, fog, music and volume.</summary>
    static void Show()
    {
        Console.WriteLine("level " + Application.loadedLevel);
        string music = "none";
        foreach (var pair in Active(Host.Roots(), ""))
        {
            UILabel label = pair.Value.GetComponent<UILabel>();
            if (label != null) Console.WriteLine("  " + pair.Key + ": " + label.text);
            AudioSource source = pair.Value.GetComponent<AudioSource>();
            // If several looping sources play, the last one in walk order names the music.
            if (source != null && source.loop && source.isPlaying) music = source.clip.name;
        }
        var counts = new Dictionary<string, int>();
        var under = new Dictionary<string, string>();
        foreach (GameObject root in Host.Roots())
        {
            if (!root.activeSelf) continue;
            // Active roots sharing a name are counted together and printed once with xN; under
            // keeps the child list of the last such root.
            counts[root.name] = counts.GetValueOrDefault(root.name) + 1;
            var names = new List<string>();
            foreach (GameObject child in Host.Children(root))
                if (child.activeSelf) names.Add(child.name);
            under[root.name] = names.Count == 0 ? "" : " [" + string.Join(", ", names) + "]";
        }
        foreach (var pair in counts)
            Console.WriteLine("  " + pair.Key + (pair.Value > 1 ? " x" + pair.Value : "") + under[pair.Key]);
        GameObject runner = GameObject.FindWithTag("PlayerRun");
        if (runner != null) Console.WriteLine("  runner at " + runner.transform.position);
        Console.WriteLine("  fog " + (RenderSettings.fog ? "on" : "off") + ", music " + music + ", volume " + AudioListener.volume);
    }

    /// <summary>Every active object under the path, with its label's text, sprite and colour, slider's or scroll bar's value.</summary>
    static void Show(string path)
    {
        GameObject top = FindActive(path);
        if (top == null)
        {
            Console.WriteLine("nothing to show at " + path);
            return;
        }
        // The prefix is the path up to its last '/', so keys repeat the full path: UI/Run gives
        // prefix UI/ and first key UI/Run, and a root such as UI gives an empty prefix.
        foreach (var pair in Active(new[] { top }, path.Substring(0, path.LastIndexOf('/') + 1)))
        {
            string line = "  " + pair.Key;
            UILabel label = pair.Value.GetComponent<UILabel>();
            UISprite sprite = pair.Value.GetComponent<UISprite>();
            UISlider slider = pair.Value.GetComponent<UISlider>();
            UIScrollBar bar = pair.Value.GetComponent<UIScrollBar>();
            if (label != null) line += ": " + label.text;
            if (sprite != null) line += ", sprite " + sprite.spriteName + " " + sprite.color;
            if (slider != null) line += ", value " + slider.value;
            if (bar != null) line += ", value " + bar.value;
            Console.WriteLine(line);
        }
    }
}
