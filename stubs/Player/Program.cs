// Stand-in for the Unity player: it makes the first scene's one object with the project's start class on it (GameStart,
// or the class named as its argument), runs frames at the engine's pace, and takes typed lines on standard input as a
// person's hands and eyes:
//   click PATH        press and release the object at that hierarchy path, as NGUI's camera does
//   drag PATH TARGET  press the object at PATH, drag it and release it over the object at TARGET, as NGUI's camera
//                     sends it: OnPress(true) and OnDrag to the pressed object, OnDrop(pressed) to the target,
//                     OnPress(false) to the pressed object
//   type PATH TEXT    set the text of the input field there
//   wait N            run N frames
//   show [PATH]       print the active hierarchy (under PATH, or all of it) with the labels' and inputs' text
//   quit              end (Application.Quit ends it too, and so does the end of the input)
using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.Reflection;
using System.Text;
using System.Threading;
using UnityEngine;

static class Program
{
    static readonly BlockingCollection<string> lines = new BlockingCollection<string>();
    static readonly Stopwatch clock = Stopwatch.StartNew();
    static double nextFrame;

    static int Main(string[] args)
    {
        Console.OutputEncoding = Encoding.UTF8;
        string start = args.Length < 1 ? "GameStart" : args[0];
        Assembly.Load("Game");
        var first = new GameObject(start);
        if (first.AddComponent(start) == null) return 2;

        var reader = new Thread(() =>
        {
            string line;
            while ((line = Console.ReadLine()) != null) lines.Add(line);
            lines.CompleteAdding();
        }) { IsBackground = true };
        reader.Start();

        while (!EngineHost.QuitRequested)
        {
            Tick();
            if (lines.TryTake(out string line)) Run(line.Trim());
            else if (lines.IsCompleted) break;
        }
        return 0;
    }

    /// <summary>One frame, at most one per engine step of real time.</summary>
    static void Tick()
    {
        double wait = nextFrame - clock.Elapsed.TotalSeconds;
        if (wait > 0) Thread.Sleep(TimeSpan.FromSeconds(wait));
        nextFrame = Math.Max(nextFrame, clock.Elapsed.TotalSeconds - EngineHost.FrameStep) + EngineHost.FrameStep;
        EngineHost.Frame();
    }

    static void Run(string line)
    {
        int space = line.IndexOf(' ');
        string command = space < 0 ? line : line.Substring(0, space);
        string rest = space < 0 ? "" : line.Substring(space + 1).Trim();
        switch (command)
        {
            case "":
                return;
            case "click":
                Click(rest);
                return;
            case "drag":
                Drag(rest);
                return;
            case "type":
                Type(rest);
                return;
            case "wait":
                if (!int.TryParse(rest, out int n) || n < 0) Console.WriteLine("error: wait takes a number of frames");
                for (int i = 0; i < n && !EngineHost.QuitRequested; i++) Tick();
                return;
            case "show":
                Show(rest);
                return;
            case "quit":
                EngineHost.QuitRequested = true;
                return;
            default:
                Console.WriteLine("error: unknown command '" + command + "' (click, drag, type, wait, show, quit)");
                return;
        }
    }

    /// <summary>What NGUI's camera sends to the object under a touch: OnPress(true), OnPress(false), OnClick.
    /// An object whose collider is switched off can't be touched.</summary>
    static void Click(string path)
    {
        GameObject go = Touchable(path);
        if (go == null) return;
        go.SendMessage("OnPress", true, SendMessageOptions.DontRequireReceiver);
        go.SendMessage("OnPress", false, SendMessageOptions.DontRequireReceiver);
        go.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
    }

    /// <summary>What NGUI's camera sends for a drag and drop: OnPress(true), then OnDrag with the move to the pressed
    /// object, OnDrop(pressed) to the object under the release, OnPress(false) to the pressed object. The line is
    /// cut at the first space where both sides name an object.</summary>
    static void Drag(string rest)
    {
        for (int cut = rest.IndexOf(' '); cut > 0; cut = rest.IndexOf(' ', cut + 1))
        {
            if (Find(rest.Substring(0, cut)) == null || Find(rest.Substring(cut + 1).Trim()) == null) continue;
            GameObject go = Touchable(rest.Substring(0, cut));
            GameObject target = go == null ? null : Touchable(rest.Substring(cut + 1).Trim());
            if (target == null) return;
            Vector3 move = target.transform.position - go.transform.position;
            go.SendMessage("OnPress", true, SendMessageOptions.DontRequireReceiver);
            go.SendMessage("OnDrag", new Vector2(move.x, move.y), SendMessageOptions.DontRequireReceiver);
            target.SendMessage("OnDrop", go, SendMessageOptions.DontRequireReceiver);
            go.SendMessage("OnPress", false, SendMessageOptions.DontRequireReceiver);
            return;
        }
        Console.WriteLine("error: drag takes two paths of objects (drag PATH TARGET)");
    }

    /// <summary>An active object at that path that a touch can reach (its colliders on), or an error line.</summary>
    static GameObject Touchable(string path)
    {
        GameObject go = Lookup(path);
        if (go == null) return null;
        foreach (Collider c in go.GetComponents<Collider>())
            if (!c.enabled)
            {
                Console.WriteLine("error: '" + path + "' can't be touched now (its collider is off)");
                return null;
            }
        return go;
    }

    /// <summary>The path is the longest start of the line that names an input field; the rest is the text.</summary>
    static void Type(string rest)
    {
        for (int cut = rest.Length; cut > 0; cut = rest.LastIndexOf(' ', cut - 1))
        {
            GameObject go = Find(rest.Substring(0, cut));
            UIInput[] inputs = go != null ? go.GetComponents<UIInput>() : new UIInput[0];
            if (inputs.Length == 0) continue;
            if (!go.activeInHierarchy)
            {
                Console.WriteLine("error: '" + rest.Substring(0, cut) + "' is not active");
                return;
            }
            inputs[0].text = rest.Substring(cut).Trim();
            return;
        }
        Console.WriteLine("error: no input field at the start of '" + rest + "'");
    }

    static void Show(string path)
    {
        if (path.Length > 0)
        {
            GameObject go = Lookup(path);
            if (go != null) Print(go.transform, 0);
            return;
        }
        foreach (GameObject root in EngineHost.Roots())
            if (root.activeInHierarchy) Print(root.transform, 0);
    }

    static void Print(Transform t, int depth)
    {
        var sb = new StringBuilder(new string(' ', depth * 2)).Append(t.name);
        foreach (UILabel label in t.gameObject.GetComponents<UILabel>()) sb.Append("  label: \"").Append(label.text).Append('"');
        foreach (UIInput input in t.gameObject.GetComponents<UIInput>()) sb.Append("  input: \"").Append(input.text).Append('"');
        Console.WriteLine(sb);
        for (int i = 0; i < t.childCount; i++)
            if (t.GetChild(i).gameObject.activeInHierarchy) Print(t.GetChild(i), depth + 1);
    }

    /// <summary>An active object at that path, or an error line.</summary>
    static GameObject Lookup(string path)
    {
        GameObject go = Find(path);
        if (go == null) Console.WriteLine("error: nothing at '" + path + "'");
        else if (!go.activeInHierarchy) Console.WriteLine("error: '" + path + "' is not active");
        else return go;
        return null;
    }

    /// <summary>The object at a path of names from the roots, preferring active ones where names repeat. Unlike
    /// Transform.Find, this never makes a blank child under a placeholder.</summary>
    static GameObject Find(string path)
    {
        Transform found = null;
        foreach (GameObject root in EngineHost.Roots())
            found = Better(found, Walk(root.transform, path.Split('/'), 0));
        return found == null ? null : found.gameObject;
    }

    static Transform Walk(Transform t, string[] names, int i)
    {
        if (t.name != names[i]) return null;
        if (i == names.Length - 1) return t;
        Transform found = null;
        for (int c = 0; c < t.childCount; c++) found = Better(found, Walk(t.GetChild(c), names, i + 1));
        return found;
    }

    static Transform Better(Transform a, Transform b)
    {
        if (a == null) return b;
        return b != null && b.gameObject.activeInHierarchy && !a.gameObject.activeInHierarchy ? b : a;
    }
}
