using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// A range as the start builds it, played by typed commands as a player plays it.
sealed class Range
{
    /// <summary>
    /// Each control has its own touch id, so a touch on one is never lifted by another. Fire and
    /// Reload hold their touch before lifting.
    /// </summary>
    public const string Fire = "touch 2 949 455\nwait 0.05\nlift 2", Aim = "touch 3 949 325\nlift 3", Breath = "touch 4 819 465\nlift 4",
        Mode = "touch 5 819 345\nlift 5", Reload = "touch 6 65 465\nwait 0.1\nlift 6", Back = "touch 7 60 150\nlift 7", Pause = "touch 8 828 57\nlift 8";
    public const string Score = "264,12", Rounds = "94,546", Magazine = "608,12", HitPoints = "432,12", Clock = "916,540";
    /// <summary>
    /// Screen y of the START button of each of the four exercise rows.
    /// </summary>
    static readonly int[] startY = { 147, 260, 371, 484 };
    public readonly LevelManager manager;
    public readonly string prefs = Path.GetTempFileName();
    /// <summary>
    /// Taken once, on the first Range. Constants and readonly fields cannot be set back, so they
    /// are skipped; open generic types are skipped as their statics cannot be read. Arrays are
    /// cloned so later writes into them leave the snapshot as it was.
    /// </summary>
    static readonly (FieldInfo, object)[] initial = typeof(LevelManager).Assembly.GetTypes().Where(t => !t.ContainsGenericParameters)
        .SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic)).Where(f => !f.IsLiteral && !f.IsInitOnly)
        .Select(f => (f, f.GetValue(null) is Array a ? a.Clone() : f.GetValue(null))).ToArray();

    public Range(string weapon, params int[] sets) : this(weapon, "", sets) { }

    public Range(string weapon, string prefsText, int[] sets)
    {
        // The scripts' statics outlive a range, as in Unity; each test begins from their first values.
        foreach (var (field, value) in initial) field.SetValue(null, value is Array a ? a.Clone() : value);
        // The prefs file and its variable are set before the build, so the scripts read these
        // prefs when they start.
        File.WriteAllText(prefs, prefsText);
        Environment.SetEnvironmentVariable("PLAYERPREFS", prefs);
        EngineHost.Reset();
        // A fixed seed makes every random pick repeat from run to run.
        EngineHost.Seed(7);
        manager = ShootingRange.Build(weapon, sets);
        Play("wait 0.2");
    }

    public string Play(string commands)
    {
        var output = new StringWriter();
        foreach (var line in commands.Split('\n')) ShootingRange.Command(line, output);
        return output.ToString();
    }

    // START of exercise n, and the 2 s until its siren.
    public string Start(int n = 0) => Play($"touch 1 686 {startY[n]}\nlift 1\nwait 2");

    public string Screen() => Play("screen");

    public string Label(string at) => Text(Screen(), "label " + at + " ");

    public static int Count(string output, string line) => output.Split('\n').Count(l => l == line);

    public static string Text(string screen, string prefix)
    {
        var line = screen.Split('\n').LastOrDefault(l => l.StartsWith(prefix));
        // Null when no line has the prefix. When several do, the last is used. The text runs from
        // the first quote, with trailing quotes cut.
        return line is null ? null : line.Substring(line.IndexOf('"') + 1).TrimEnd('"');
    }

    // Each object of that name that the view shows, with its screen point.
    public (string name, int x, int y)[] Views(string name) => Screen().Split('\n').Where(l => l.StartsWith("view " + name)).Select(l =>
    {
        var xy = l.Substring(l.LastIndexOf(' ') + 1).Split(',');
        // The name sits between "view " (5 characters) and " at ". The point is the last word, as
        // "x,y".
        return (l.Substring(5, l.IndexOf(" at ") - 5), int.Parse(xy[0]), int.Parse(xy[1]));
    }).ToArray();

    // The screen point where the view shows the object, or null.
    public (int x, int y)? Seen(string name)
    {
        var views = Views(name + " at");
        return views.Length == 0 ? null : (views[0].x, views[0].y);
    }

    // Drags on the touchpad, clear of the buttons, until the object stands in the middle of the view.
    public void AimAt(string name)
    {
        // At most five drags. The loop stops once the object is within 1 pixel of the view's
        // middle at 512,300, or is no longer seen.
        for (int i = 0; i < 5 && Seen(name) is (int x, int y) && (Math.Abs(x - 512) > 1 || Math.Abs(y - 300) > 1); i++)
        {
            // focal is the pixel distance at which 300 pixels span half the field of view. degree
            // is the turn per dragged pixel. At fieldOfView 50 focal is about 643, and at
            // sensitivityY 5 degree is 0.1, so an object 64 pixels off (about 5.7°) needs a drag
            // of about 57 pixels.
            float focal = 300 / (float)Math.Tan(Camera.main.fieldOfView * Math.PI / 360), degree = 0.02f * Camera.main.GetComponent<Mlook>().sensitivityY;
            double dx = Math.Atan((x - 512) / focal) * 180 / Math.PI / degree, dy = Math.Atan((y - 300) / focal) * 180 / Math.PI / degree;
            // A drag that would need more than ±300 by ±250 is cut short, and the next pass takes
            // the rest.
            Play($"touch 9 440 300\ntouch 9 {440 + Math.Clamp(dx, -300, 300):0.#} {300 + Math.Clamp(dy, -250, 250):0.#}\nlift 9");
        }
    }

    // The objects of that name that stand up in the view, by their names.
    public string[] Standing(string name) => Views(name).Where(v => v.y < 310).Select(v => v.name).ToArray();

    public T Weapon<T>() where T : Component => Camera.main.GetComponentInChildren<T>();
}
