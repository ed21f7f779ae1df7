// The start: dotnet run --project example -- WEAPON [SET...], then one command a line on standard input.
using System;
using System.Linq;
using UnityEngine;

var weapon = args.Length > 0 ? args[0] : "ass";
var sets = args.Skip(1).Select(a => int.TryParse(a, out var n) ? n : -1).ToList();
if (sets.Count == 0) sets = new System.Collections.Generic.List<int> { 3, 5, 7, 0 };
if (!ShootingRange.Weapons.ContainsKey(weapon) || sets.Count > 4 || sets.Any(s => !ShootingRange.Sets.ContainsKey(s)))
{
    Console.Error.WriteLine("usage: WEAPON [SET...] with WEAPON one of " + string.Join(" ", ShootingRange.Weapons.Keys)
        + " and up to four SETs of " + string.Join(" ", ShootingRange.Sets.Keys));
    return 1;
}
EngineHost.Reset();
// The range is loaded: the flag that it unloads is cleared, as the program that loads it does.
PlayerPrefs.SetInt("unload_shooting_range", 0);
ShootingRange.Build(weapon, sets);
for (string line; (line = Console.ReadLine()) != null;)
{
    try
    {
        ShootingRange.Command(line, Console.Out);
    }
    catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException || e is ArgumentException)
    {
        Console.WriteLine("bad command: " + line);
    }
    if (PlayerPrefs.GetInt("unload_shooting_range") == 1)
    {
        Console.WriteLine("left the range");
        break;
    }
}
return 0;
