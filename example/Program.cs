// The game's start: it does Unity's part for the scripts in src/. It loads the menu, then reads commands from
// standard input, one a line, and prints what they show; the scripts' own prints go to standard error.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using StandIn;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Each handler returns the one line Main prints, and the scene and Host hold all state between
/// commands, so each command acts on whatever the last load, click or wait left.
/// </summary>
public static class Program
{
    /// <summary>
    /// Length of one simulated frame in seconds: "wait 1" runs Math.Round(1 / 0.02) = 50 frames.
    /// </summary>
    public const float FrameTime = 0.02f;

    public static void Main()
    {
        // Start has to come first: it gives Host the scene list and the layout hook that every
        // later load needs.
        Start();
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            line = line.Trim();
            if (line.Length == 0) continue;
            try
            {
                Console.WriteLine(Run(line));
            }
            catch (Exception e)
            {
                // Script exceptions thrown through Click's reflective Invoke arrive wrapped in
                // TargetInvocationException, so the inner message is shown; parse errors print as
                // they are.
                Console.WriteLine("error: " + (e is TargetInvocationException ? e.InnerException : e).Message);
            }
        }
    }

    public static void Start()
    {
        Host.buildScenes = Scenes.Build;
        Host.layOut = Scenes.LayOut;
        SceneManager.LoadScene(0);
    }

    static string Run(string line)
    {
        int space = line.IndexOf(' ');
        string command = space < 0 ? line : line.Substring(0, space);
        string rest = space < 0 ? "" : line.Substring(space + 1).Trim();
        // Click splits the rest at its last space so object names may hold spaces: "click Main
        // Camera Foo" finds "Main Camera" and calls Foo.
        int last = rest.LastIndexOf(' ');
        switch (command)
        {
            case "load": return Load(rest);
            case "click": return last < 0 ? "usage: click OBJECT METHOD" : Click(rest.Substring(0, last), rest.Substring(last + 1));
            case "wait": return Wait(float.Parse(rest, CultureInfo.InvariantCulture));
            case "touch": return Touch(rest);
            case "key": return Key(float.Parse(rest, CultureInfo.InvariantCulture));
            case "show": return Show(rest);
            case "prefs": return Prefs(rest);
            default: return "unknown command: " + command;
        }
    }

    public static string Load(string scene)
    {
        // A number loads by build index, so "load 3" gives Scenes.Build[3], "Level3"; anything
        // else is taken as a scene name.
        if (int.TryParse(scene, out int index)) SceneManager.LoadScene(index);
        else SceneManager.LoadScene(scene);
        return "loaded " + SceneManager.GetActiveScene().name;
    }

    // 按钮的 On Click：调用物体上脚本的公有方法
    public static string Click(string objectName, string method)
    {
        GameObject target = GameObject.Find(objectName);
        // As with a Unity button, an inactive object or a disabled Button gets no call;
        // GameObject.Find sees only active objects.
        if (target == null) return objectName + ": not found or not active, nothing called";
        Button button = target.GetComponent<Button>();
        if (button != null && !button.enabled) return objectName + ": button disabled, nothing called";
        // GetMethod without binding flags finds only public methods, and Type.EmptyTypes limits it
        // to ones with no parameters; every script that has such a method is called.
        var calls = target.GetComponents<MonoBehaviour>().Select(script => (script, method: script.GetType().GetMethod(method, Type.EmptyTypes)))
            .Where(call => call.method != null).ToList();
        if (calls.Count == 0) return objectName + ": no script has " + method;
        // Scripts added since the last frame get Start before the click reaches them.
        Host.StartAll();
        foreach (var call in calls) call.method.Invoke(call.script, null);
        // The scene is read after the calls, since a click may have loaded another one.
        return "clicked " + objectName + " " + method + "; scene " + SceneManager.GetActiveScene().name;
    }

    public static string Wait(float seconds)
    {
        // Negative or tiny waits run no frames: 0.01 s gives 0.5, which Math.Round rounds to even,
        // 0.
        for (int i = 0; i < Math.Round(seconds / FrameTime); i++) Host.Frame(FrameTime);
        return "waited " + seconds.ToString(CultureInfo.InvariantCulture) + " s";
    }

    public static string Touch(string objectName)
    {
        GameObject player = GameObject.FindGameObjectWithTag("Player"), target = GameObject.Find(objectName);
        if (player == null || target == null) return (player == null ? "Player" : objectName) + ": not found or not active";
        // Neither side gets OnTriggerEnter unless both have a Collider.
        return Host.Touch(player, target) ? "Player touched " + objectName : objectName + ": no collider";
    }

    public static string Key(float horizontal)
    {
        // The value holds for every later frame until the next key command; "key 3" becomes 1.
        Host.horizontal = Math.Clamp(horizontal, -1, 1);
        return "horizontal input " + Host.horizontal.ToString(CultureInfo.InvariantCulture);
    }

    public static string Show(string objectName)
    {
        // Inactive objects are included so hidden panels such as GameOver can be inspected, by
        // name or by a parent/child path.
        GameObject o = Host.Find(objectName, true);
        if (o == null) return objectName + ": not found";
        var parts = new List<string> { o.name + ": " + (o.activeInHierarchy ? "active" : "inactive"),
            "position " + o.transform.position, "rotation " + o.transform.eulerAngles, "scale " + o.transform.localScale };
        if (o.GetComponent<Text>() is Text text) parts.Add("Text " + OnOff(text.enabled) + " \"" + text.text + "\" " + text.color);
        if (o.GetComponent<Image>() is Image image) parts.Add("Image " + OnOff(image.enabled) + " sprite " + (image.sprite?.name ?? "none") + " " + image.color);
        if (o.GetComponent<Canvas>() is Canvas canvas) parts.Add("Canvas " + OnOff(canvas.enabled));
        if (o.GetComponent<Button>() is Button button) parts.Add("Button " + OnOff(button.enabled));
        if (o.GetComponent<Rigidbody>() is Rigidbody body) parts.Add(string.Format(CultureInfo.InvariantCulture, "Rigidbody gravity {0} mass {1:0.##}", OnOff(body.useGravity), body.mass));
        if (o.GetComponent<TrailRenderer>() is TrailRenderer trail) parts.Add(string.Format(CultureInfo.InvariantCulture, "Trail width {0:0.##} time {1:0.##}", trail.widthMultiplier, trail.time));
        return string.Join("; ", parts);
    }

    static string OnOff(bool on) => on ? "on" : "off";

    public static string Prefs(string key)
    {
        // An empty key lists every saved preference.
        var saved = Host.Prefs.Where(pref => key.Length == 0 || pref.Key == key).Select(pref => pref.Key + " = " + pref.Value).ToList();
        return saved.Count > 0 ? string.Join(Environment.NewLine, saved) : key + ": not saved";
    }
}
