// Stand-in for the Unity player: the host's part of the start. It loads the game assembly, creates
// the first scene's object carrying the game's Startup script, runs frames at
// Application.targetFrameRate (times --speed), delivers the application messages, prints the log,
// and applies the commands typed on standard input between frames:
//   tree [PATH] | click PATH | type PATH TEXT | wait SECONDS | key NAME | quit
// A PATH names objects from a root by '/', a step name#N the Nth active object of that name.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Text;
using System.Threading;
using UnityEngine;

static class Program
{
    static readonly ConcurrentQueue<string> s_Commands = new ConcurrentQueue<string>();
    static float s_WaitUntil;

    static int Main(string[] args)
    {
        string data = null, persistent = "./run/persistent", game = Path.Combine(AppContext.BaseDirectory, "Assembly-CSharp.dll");
        float speed = 1f;
        for (int i = 0; i + 1 < args.Length; i += 2)
        {
            switch (args[i])
            {
                case "--data": data = args[i + 1]; break;
                case "--persistent": persistent = args[i + 1]; break;
                case "--speed": speed = float.Parse(args[i + 1], System.Globalization.CultureInfo.InvariantCulture); break;
                case "--game": game = args[i + 1]; break;
                default: Console.Error.WriteLine("usage: Player [--data DIR] [--persistent DIR] [--speed N] [--game Assembly-CSharp.dll]"); return 2;
            }
        }
        data = data ?? FindDataFolder();
        if (data == null) { Console.Error.WriteLine("no src/Data found above " + AppContext.BaseDirectory + "; give --data"); return 2; }

        EngineHost.Configure(data, persistent);
        EngineHost.TimeScale = speed;
        Type startup = Assembly.LoadFrom(Path.GetFullPath(game)).GetType("Startup");
        if (startup == null) { Console.Error.WriteLine(game + " holds no Startup script"); return 2; }
        new GameObject("Startup", startup);

        var reader = new Thread(ReadCommands) { IsBackground = true };
        reader.Start();

        var clock = Stopwatch.StartNew();
        double next = 0;
        bool first = true;
        while (true)
        {
            EngineHost.RunFrame();
            if (first) { EngineHost.SendApplicationMessage("OnApplicationFocus", true); first = false; }
            if (RunCommands() || EngineHost.QuitRequested) break;
            int rate = Application.targetFrameRate > 0 ? Application.targetFrameRate : 60;
            next += 1.0 / rate;
            double ahead = next - clock.Elapsed.TotalSeconds;
            if (ahead > 0) Thread.Sleep(TimeSpan.FromSeconds(ahead));
            else next = clock.Elapsed.TotalSeconds;
        }
        EngineHost.SendApplicationMessage("OnApplicationQuit", null);
        return 0;
    }

    static string FindDataFolder()
    {
        for (var dir = new DirectoryInfo(AppContext.BaseDirectory); dir != null; dir = dir.Parent)
        {
            string candidate = Path.Combine(dir.FullName, "src", "Data");
            if (Directory.Exists(candidate)) return candidate;
        }
        return null;
    }

    static void ReadCommands()
    {
        string line;
        while ((line = Console.In.ReadLine()) != null) s_Commands.Enqueue(line.Trim());
        s_Commands.Enqueue("quit");
    }

    // Applies the commands waiting, up to a wait that is not over; tells whether to quit.
    static bool RunCommands()
    {
        while (Time.unscaledTime >= s_WaitUntil && s_Commands.TryDequeue(out string line))
        {
            if (line.Length == 0) continue;
            string[] p = line.Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
            string rest = p.Length > 1 ? p[1] : "";
            try
            {
                switch (p[0])
                {
                    case "quit": return true;
                    case "tree": Console.Write(Tree(rest)); break;
                    case "wait": s_WaitUntil = Time.unscaledTime + float.Parse(rest, System.Globalization.CultureInfo.InvariantCulture); break;
                    case "key": Input.PressKey(Enum.Parse<KeyCode>(rest, true)); break;
                    case "click": EngineHost.Tap(FindOrSay(rest)); break;
                    case "type": TypeInto(rest); break;
                    default: Console.WriteLine("commands: tree [PATH] | click PATH | type PATH TEXT | wait SECONDS | key NAME | quit"); break;
                }
            }
            catch (Exception e) when (e is ArgumentException || e is FormatException || e is NullReferenceException)
            {
                Console.WriteLine(line + ": " + e.Message);
            }
        }
        return false;
    }

    // The active object at a path of names from a root ("UI Root/Camera/LoginView/btnLogin"); a step
    // name#N is the Nth active object of that name there, a plain name the first.
    static GameObject FindOrSay(string path)
    {
        string[] parts = path.Split('/');
        GameObject at = Nth(EngineLoop.Roots.ToArray(), parts[0]);
        for (int i = 1; i < parts.Length && at != null; i++)
        {
            var children = new List<GameObject>();
            foreach (Transform child in at.transform) children.Add(child.gameObject);
            at = Nth(children, parts[i]);
        }
        if (at == null) throw new ArgumentException("no active object at " + path);
        return at;
    }

    static GameObject Nth(IEnumerable<GameObject> objects, string step)
    {
        int hash = step.LastIndexOf('#'), n = 1;
        if (hash > 0 && int.TryParse(step.Substring(hash + 1), out n)) step = step.Substring(0, hash);
        else n = 1;
        foreach (GameObject go in objects)
            if (go.name == step && go.activeInHierarchy && --n == 0) return go;
        return null;
    }

    static void TypeInto(string rest)
    {
        int space = rest.IndexOf(' ');
        GameObject go = FindOrSay(space < 0 ? rest : rest.Substring(0, space));
        Component input = Array.Find(go.GetComponents<Component>(), c => c.GetType().Name == "UIInput");
        if (input == null) throw new ArgumentException(go.name + " has no UIInput");
        input.GetType().GetProperty("value").SetValue(input, space < 0 ? "" : rest.Substring(space + 1));
        input.GetType().GetMethod("Submit", Type.EmptyTypes)?.Invoke(input, null);
    }

    // The active objects from the roots, or from the object at a path, each named as a path step
    // reaches it (name#N for the Nth of a name), with each label's text and the clip each audio
    // source plays.
    static string Tree(string path)
    {
        var sb = new StringBuilder();
        if (path.Length > 0) Tree(FindOrSay(path).transform, path.Substring(path.LastIndexOf('/') + 1), 0, sb);
        else Tree(EngineLoop.Roots.ToArray(), 0, sb);
        return sb.ToString();
    }

    static void Tree(IEnumerable<GameObject> objects, int depth, StringBuilder sb)
    {
        var seen = new Dictionary<string, int>();
        foreach (GameObject go in objects)
        {
            if (!go.activeInHierarchy) continue;
            seen[go.name] = seen.TryGetValue(go.name, out int n) ? n + 1 : 1;
            Tree(go.transform, seen[go.name] > 1 ? go.name + "#" + seen[go.name] : go.name, depth, sb);
        }
    }

    static void Tree(Transform t, string step, int depth, StringBuilder sb)
    {
        sb.Append(' ', depth * 2).Append(step);
        foreach (Component c in t.GetComponents<Component>())
            if (c.GetType().Name == "UILabel")
                sb.Append("  \"").Append(c.GetType().GetProperty("text")?.GetValue(c)).Append('"');
            else if (c is AudioSource audio && audio.isPlaying)
                sb.Append("  (playing ").Append(audio.clip.name).Append(')');
        sb.AppendLine();
        var children = new List<GameObject>();
        foreach (Transform child in t) children.Add(child.gameObject);
        Tree(children, depth + 1, sb);
    }
}
