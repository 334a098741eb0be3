// The start: loads the level named by its argument (default 0) and runs the commands read from
// standard input (see README.md), doing the host's part that Unity does on the device.
using System;
using System.Globalization;
using UnityEngine;

Scenes.Register();
// int.Parse throws on an argument that is not a whole number, and a level with no registered
// builder fails in Host.Load, so only 0, 1 and 2 start.
Host.Load(args.Length > 0 ? int.Parse(args[0]) : 0);
string line;
while (!Host.quit && (line = Console.ReadLine()) != null)
{
    string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
    // Numbers are parsed with the invariant culture, so 0.5 reads the same under any locale; a
    // missing word throws.
    float F(int i) => float.Parse(w[i], CultureInfo.InvariantCulture);
    switch (w.Length == 0 ? "" : w[0])
    {
        case "": break;
        case "wait": Host.Run(F(1)); break;
        case "click": Host.Tap(F(1), F(2)); break;
        // The hold time is optional; 0 still gives one frame, since Host.Touch always runs at
        // least one.
        case "touch": Host.Touch(F(1), F(2), w.Length > 3 ? F(3) : 0); break;
        case "drag": Host.Drag(F(1), F(2)); break;
        case "key": Host.Key(Enum.Parse<KeyCode>(w[1])); break;
        // All words but the last name the object, so the name may hold spaces: send Main Camera
        // Fire calls Fire on Main Camera.
        case "send": Host.Send(string.Join(" ", w[1..^1]), w[^1]); break;
        case "screen":
            Console.WriteLine("[screen]");
            Host.drawn.ForEach(d => Console.WriteLine("  " + d));
            break;
        case "find":
            GameObject go = Host.Find(string.Join(" ", w[1..]));
            if (go == null) { Console.WriteLine("[find] no such object"); break; }
            Console.WriteLine($"[find] {go.name} active {go.activeSelf} position {go.transform.position} rotation {go.transform.eulerAngles}");
            foreach (Component c in go.GetComponents(typeof(Component)))
                Console.WriteLine($"  {c.GetType().Name}" + (c is Behaviour b ? $" enabled {b.enabled}" : c is Collider k ? $" enabled {k.enabled}" : ""));
            break;
        default: Console.WriteLine("unknown command: " + line); break;
    }
}
