// Stand-in for the Unity player: the host's part of the start. It loads the game assembly, creates
// the first scene's object carrying the game's Startup script, runs frames at
// Application.targetFrameRate (times --speed), delivers the application messages, prints the log,
// and applies the commands typed on standard input between frames:
//   tree | click PATH | type PATH TEXT | wait SECONDS | key NAME | quit
using System;
using System.Collections.Concurrent;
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
                    case "tree": Console.Write(Tree()); break;
                    case "wait": s_WaitUntil = Time.unscaledTime + float.Parse(rest, System.Globalization.CultureInfo.InvariantCulture); break;
                    case "key": Input.PressKey(Enum.Parse<KeyCode>(rest, true)); break;
                    case "click": EngineHost.Tap(FindOrSay(rest)); break;
                    case "type": TypeInto(rest); break;
                    default: Console.WriteLine("commands: tree | click PATH | type PATH TEXT | wait SECONDS | key NAME | quit"); break;
                }
            }
            catch (Exception e) when (e is ArgumentException || e is FormatException || e is NullReferenceException)
            {
                Console.WriteLine(line + ": " + e.Message);
            }
        }
        return false;
    }

    // The active object at a path of names from a root ("UI Root/Camera/LoginView/btnLogin").
    static GameObject FindOrSay(string path)
    {
        string[] parts = path.Split('/', 2);
        foreach (GameObject root in EngineLoop.Roots)
        {
            if (root.name != parts[0] || !root.activeInHierarchy) continue;
            Transform t = parts.Length > 1 ? root.transform.Find(parts[1]) : root.transform;
            if (t != null && t.gameObject.activeInHierarchy) return t.gameObject;
        }
        throw new ArgumentException("no active object at " + path);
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

    static string Tree()
    {
        var sb = new StringBuilder();
        foreach (GameObject root in EngineLoop.Roots.ToArray()) Tree(root.transform, 0, sb);
        return sb.ToString();
    }

    static void Tree(Transform t, int depth, StringBuilder sb)
    {
        if (!t.gameObject.activeInHierarchy) return;
        sb.Append(' ', depth * 2).Append(t.name);
        foreach (Component c in t.GetComponents<Component>())
            if (c.GetType().Name == "UILabel")
                sb.Append("  \"").Append(c.GetType().GetProperty("text")?.GetValue(c)).Append('"');
        sb.AppendLine();
        foreach (Transform child in t) Tree(child, depth + 1, sb);
    }
}
