// The range's objects as its scene and prefabs hold them, built in code, and the typed commands that play it.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;

public static class ShootingRange
{
    /// <summary>
    /// Command-line weapon names, each with the gunName it gives the level manager. Every key must
    /// also be in guns below, which Weapon indexes without a check. A name missing from the switch
    /// in Weapon gets weapon_manager_BAR, as "bar" does.
    /// </summary>
    public static readonly Dictionary<string, string> Weapons = new Dictionary<string, string>
    {
        ["ass"] = "Assault rifle", ["pump"] = "Pump shotgun", ["rpg"] = "RPG", ["svt40"] = "SVT-40", ["bar"] = "BAR",
    };

    // Each set's TargertInfo text and rounds.
    public static readonly Dictionary<int, (int info, int rounds)> Sets = new Dictionary<int, (int, int)>
    {
        // The keys are the set numbers accepted on the command line; Build sends info to an
        // info_index field and rounds to TarHitCouter. Set 7, for instance, gives info 7 and 30
        // rounds. Set 0 gives info 2 and 20 rounds, and it is the only key without a case in
        // Exercise.
        [0] = (2, 20), [3] = (1, 10), [5] = (3, 10), [6] = (6, 15), [7] = (7, 30), [8] = (5, 15),
        [9] = (8, 10), [10] = (8, 10), [11] = (5, 20), [12] = (9, 20),
    };

    // Each weapon's magazine and accuracy (the spread of its shots, in tenths of a degree).
    static readonly Dictionary<string, (int magazine, int accuracy)> guns = new Dictionary<string, (int, int)>
    {
        // Uses the same keys as Weapons. Set writes magazine and accuracy into the weapon script's
        // magazine and Acuracy fields, so a script without such a public field keeps its own
        // value. svt40, for instance, gets 10 rounds and a spread of 1.
        ["ass"] = (30, 3), ["pump"] = (7, 10), ["rpg"] = (1, 5), ["svt40"] = (10, 1), ["bar"] = (20, 3),
    };

    /// <summary>
    /// The position is always local to the parent. The parent setter keeps the new object's world
    /// position at the origin, and localPosition is written after it, overriding that. A null or
    /// destroyed parent leaves the object at the root.
    /// </summary>
    static GameObject Make(string name, GameObject parent, Vector3 at)
    {
        var g = new GameObject(name);
        if (parent) g.transform.parent = parent.transform;
        g.transform.localPosition = at;
        return g;
    }

    /// <summary>
    /// Hands the object to EngineHost.MakePrefab and returns it, so it can wrap Make. Each object
    /// marked this way here is kept in a field or array of the script that uses it.
    /// </summary>
    static GameObject Prefab(GameObject g)
    {
        EngineHost.MakePrefab(g);
        return g;
    }

    static BoxCollider Box(GameObject g, Vector3 size)
    {
        var box = g.AddComponent<BoxCollider>();
        box.size = size;
        return box;
    }

    static Rigidbody Body(GameObject g, bool kinematic)
    {
        var body = g.AddComponent<Rigidbody>();
        body.isKinematic = kinematic;
        return body;
    }

    static AudioClip Sound(string name) => new AudioClip { name = name };
    /// <summary>
    /// Writes a public instance field by name through reflection. A name with no such field is
    /// skipped without error, so one call serves weapon scripts that lack the field. A value of the
    /// wrong type makes SetValue throw ArgumentException.
    /// </summary>
    static void Set(object o, string field, object value) => o.GetType().GetField(field)?.SetValue(o, value);

    /// <summary>
    /// Builds the ground, then the range root with its menu camera and LevelManager, and fills the
    /// manager's fields. It then adds TargertInfo and builds the player. sets must hold keys of
    /// Sets, and weapon must be a key of both Weapons and guns, as Program.cs checks first; the
    /// arrays built here follow the order of sets.
    /// </summary>
    public static LevelManager Build(string weapon, IList<int> sets)
    {
        // A 400 by 400 box one unit thick, centred at y -0.5 so its top is at y 0. Centred at z
        // -100, it reaches from z 100 to z -300, under every target row (z -20 to -35).
        Box(Make("ground", null, new Vector3(0, -0.5f, -100)), new Vector3(400, 1, 400));
        var range = Make("range", null, Vector3.zero);
        var menuCamera = Make("menu camera", range, new Vector3(0, 2, 0));
        menuCamera.tag = "MainCamera";
        var manager = range.AddComponent<LevelManager>();
        manager.cameraMain = menuCamera.AddComponent<Camera>();
        manager.dinamic = range.AddComponent<AudioSource>();
        manager.dinamic2 = range.AddComponent<AudioSource>();
        manager.finishSiren = Sound("siren");
        manager.List = range.AddComponent<AudioListener>();
        manager.localSkybox = new Material { name = "range sky" };
        // Every public Texture2D field of LevelManager gets an empty texture named after the
        // field. No such field is left null, and the screen command shows the field's name
        // wherever it is drawn.
        foreach (var f in typeof(LevelManager).GetFields().Where(f => f.FieldType == typeof(Texture2D)))
            f.SetValue(manager, new Texture2D { name = f.Name });
        manager.gunName = Weapons[weapon];
        // Only the assault rifle gives 1; every other weapon gives 0.
        manager.weaponK = weapon == "ass" ? 1 : 0;
        manager.Target = sets.Select(Exercise).ToArray();
        // Runs parallel to Target: with the default sets 3 5 7 0 this is {10, 10, 30, 20}.
        manager.TarHitCouter = sets.Select(s => Sets[s].rounds).ToArray();
        // Numbers the fields from 1, so the default sets 3 5 7 0 put 1, 3, 7 and 2 into
        // info_index1 to info_index4. Set drops a number with no such field.
        for (int i = 0; i < sets.Count; i++) Set(manager, "info_index" + (i + 1), Sets[sets[i]].info);
        range.AddComponent<TargertInfo>();
        manager.FPCweapon = Weapon(weapon);
        return manager;
    }

    /// <summary>
    /// Builds one exercise as a prefab root. Its T_SET_MANAGER holds the set number, and its
    /// setElement holds the GameObjects of its Target scripts in the order they were built.
    /// </summary>
    static GameObject Exercise(int set)
    {
        var root = Prefab(Make("exercise " + set, null, Vector3.zero));
        root.AddComponent<DestroyPrefab>();
        var rules = root.AddComponent<T_SET_MANAGER>();
        rules.targetType = set;
        var targets = new List<Target>();
        void Row(int type, int count, float z)
        {
            // Centres a row of count targets 3 apart on x. For count 5, i - 2 gives x -6, -3, 0,
            // 3, 6; for count 4, i - 1.5 gives -4.5, -1.5, 1.5, 4.5.
            for (int i = 0; i < count; i++) targets.Add(PopUp(root, type, (i - (count - 1) / 2f) * 3, z));
        }
        switch (set)
        {
            case 3: Row(3, 5, -25); break;
            case 5: Row(2, 5, -25); break;
            // Two rows of five, at 20 and 30 units out.
            case 6: Row(6, 5, -20); Row(6, 5, -30); break;
            // Four targets of type 7, and one of type 8 behind the middle of the row.
            case 7: Row(7, 4, -25); targets.Add(PopUp(root, 8, 0, -35)); break;
            case 8: targets.Add(PopUp(root, 4, 0, -25)); targets.Add(PopUp(root, 9, 0, -30)); break;
            case 9: targets.Add(Launcher(root, 52, 0)); break;
            case 10: targets.Add(Launcher(root, 53, -5)); targets.Add(Launcher(root, 53, 5)); break;
            // Three spawners, at x -4, 0 and 4.
            case 11: for (int x = -4; x <= 4; x += 4) targets.Add(Spawner(root, 54, x)); break;
            case 12: targets.Add(Spawner(root, 55, -3)); targets.Add(Spawner(root, 56, 3)); break;
            // Set 0, the only key of Sets without a case, lands here.
            default: Statics(root, targets); break;
        }
        // Only the Target scripts go in. In the static set, the hostage, barrel and crate are
        // built but left out.
        rules.setElement = targets.Select(t => t.gameObject).ToArray();
        return root;
    }

    // A target that stands on its base, with a zone at eye height that turns with it as its clips play.
    static Target PopUp(GameObject parent, int type, float x, float z)
    {
        // The body stands on the ground at its base; the hit zone is its child.
        var body = Make("target" + type, parent, new Vector3(x, 0, z));
        var target = body.AddComponent<Target>();
        target.targetType = type;
        // The pop-up types start down, as their wait-down clip shows them.
        target.funcKey = type >= 2 && type < 50 ? 0 : 1;
        // hole is 0 for every type below 50 and 1 from 50 up. With funcKey above, type 3 gives
        // funcKey 0 and hole 0, type 0 gives 1 and 0, and type 50 gives 1 and 1.
        target.hole = type < 50 ? 0 : 1;
        target.dinamic = body.AddComponent<AudioSource>();
        target.targetUp = Sound("target up");
        target.targetFall = Sound("target fall");
        target.targetHit = Sound("target hit");
        var animation = body.AddComponent<Animation>();
        // Each clip is registered with the Animation under its own name and also returned for a
        // Target field. Only x changes: up goes from -90 to 0, fall from 0 to -90, and wait down
        // holds at -90.
        AnimationClip Clip(string name, float length, float from, float to)
        {
            var clip = new AnimationClip { name = name, length = length, from = new Vector3(from, 0, 0), to = new Vector3(to, 0, 0) };
            animation.AddClip(clip, name);
            return clip;
        }
        target.animationUp = Clip("up", 0.5f, -90, 0);
        target.animationFall = Clip("fall", 0.5f, 0, -90);
        target.animationWaitDown = Clip("wait down", 0.1f, -90, -90);
        // The zone name carries the type and x with at most one decimal, such as "target7 -4.5" or
        // "target3 0", so the targets of a row have different names.
        var zone = Make($"target{type} {x:0.#}", body, new Vector3(0, 1.6f, 0));
        zone.AddComponent<Renderer>();
        Box(zone, new Vector3(1.2f, 1.2f, 0.2f));
        Body(zone, true);
        var hitZone = zone.AddComponent<Target_Zone>();
        // The zone has a kinematic body and a 1.2 by 1.2 by 0.2 box; targetBody links it back to
        // the object that holds the Target.
        hitZone.targetBody = body;
        hitZone.zoneValue = 10;
        return target;
    }

    /// <summary>
    /// The static set has four pop-ups in a row at z -20: types 0, 1, 50 and 51 at x 0, -3, 3 and
    /// 6. It adds a hostage at -6, a barrel at 9 and a crate at -9, none of which gets a Target.
    /// </summary>
    static void Statics(GameObject root, List<Target> targets)
    {
        targets.Add(PopUp(root, 0, 0, -20));
        // targets[0] is the type 0 target just added, because the list Exercise passes is empty on
        // entry.
        targets[0].hitValue = 3;
        targets.Add(PopUp(root, 1, -3, -20));
        var bottle = PopUp(root, 50, 3, -20);
        bottle.hitValue = 1;
        // The bottle's own object has no Renderer, so GetComponentInChildren finds the one on the
        // zone, the only child PopUp gives it.
        bottle.renderBody = bottle.transform.GetComponentInChildren<Renderer>().gameObject;
        bottle.hitParticles = bottle.gameObject.AddComponent<ParticleEmitter>();
        targets.Add(bottle);
        targets.Add(PopUp(root, 51, 6, -20));
        // Centred at 0.9 with a box 1.8 high, the hostage stands on the ground. The blood child is
        // a plain object that DestroyPlayer holds.
        var hostage = Make("hostage", root, new Vector3(-6, 0.9f, -20));
        hostage.AddComponent<Renderer>();
        Box(hostage, new Vector3(0.6f, 1.8f, 0.4f));
        Body(hostage, true);
        var blood = Make("blood", hostage, new Vector3(0, 0.5f, 0.25f));
        blood.AddComponent<Renderer>();
        hostage.AddComponent<DestroyPlayer>().blood = blood;
        var barrel = Make("barrel", root, new Vector3(9, 0.5f, -20));
        barrel.AddComponent<Renderer>();
        Box(barrel, new Vector3(0.6f, 1, 0.6f));
        // The barrel alone has a non-kinematic body, with mass 100; the hostage and crate are
        // kinematic.
        Body(barrel, false).mass = 100;
        barrel.AddComponent<RB_Explosive_hit>();
        var crate = Make("crate", root, new Vector3(-9, 0.5f, -20));
        crate.AddComponent<Renderer>();
        Box(crate, new Vector3(1, 1, 1));
        Body(crate, true);
        var hit = crate.AddComponent<RigBodyHit>();
        hit.dinamic = crate.AddComponent<AudioSource>();
        hit.targetHit = Sound("crate hit");
    }

    /// <summary>
    /// An explosion prefab made under its owner, which is itself a prefab (the UFO, spy or rocket).
    /// The owner's script holds it.
    /// </summary>
    static GameObject Explosion(GameObject parent)
    {
        var explosion = Prefab(Make("explosion", parent, Vector3.zero));
        explosion.AddComponent<DestroyExplosion>();
        explosion.AddComponent<ParticleEmitter>();
        explosion.AddComponent<Renderer>();
        return explosion;
    }

    /// <summary>
    /// A launcher tilted 30 degrees about x. It holds a UFO prefab with a dynamic body in instUFO,
    /// and the UFO's zone points back at the launcher, which holds the Target.
    /// </summary>
    static Target Launcher(GameObject parent, int type, float x)
    {
        var launcher = Make("launcher" + type, parent, new Vector3(x, 0.5f, -30));
        launcher.transform.localEulerAngles = new Vector3(30, 0, 0);
        var target = launcher.AddComponent<Target>();
        target.targetType = type;
        target.dinamic = launcher.AddComponent<AudioSource>();
        target.targetUp = Sound("launch");
        var ufo = Prefab(Make("ufo", launcher, Vector3.zero));
        ufo.AddComponent<Renderer>();
        Box(ufo, new Vector3(1.5f, 0.6f, 1.5f));
        target.instUFO = Body(ufo, false);
        var zone = ufo.AddComponent<Target_Zone>();
        zone.targetBody = launcher;
        zone.zoneValue = 10;
        ufo.AddComponent<DestroyUFO>().expl = Explosion(ufo);
        ufo.AddComponent<DestroyCollider>();
        return target;
    }

    /// <summary>
    /// A spawner 1.5 up. Its spy prefab has a kinematic body, a DestroySPY with expTime 5 and the
    /// explosion in RocketRG, and a MovingTargetZone worth 10.
    /// </summary>
    static Target Spawner(GameObject parent, int type, float x)
    {
        var spawner = Make("spawner" + type, parent, new Vector3(x, 1.5f, -20));
        var target = spawner.AddComponent<Target>();
        target.targetType = type;
        target.dinamic = spawner.AddComponent<AudioSource>();
        var spy = Prefab(Make("spy", spawner, Vector3.zero));
        spy.AddComponent<Renderer>();
        Box(spy, new Vector3(0.8f, 1.8f, 0.4f));
        Body(spy, true);
        var life = spy.AddComponent<DestroySPY>();
        life.expTime = 5;
        life.RocketRG = Explosion(spy);
        spy.AddComponent<MovingTargetZone>().zoneValue = 10;
        target.instSPY = spy;
        return target;
    }

    /// <summary>
    /// A bullet-hole prefab under the emitter, with a DestroyTarget whose expTime is 5.
    /// </summary>
    static Transform Hole(GameObject parent, string name)
    {
        var hole = Prefab(Make(name, parent, Vector3.zero));
        hole.AddComponent<Renderer>();
        hole.AddComponent<DestroyTarget>().expTime = 5;
        return hole.transform;
    }

    // The player: body, camera, the shot's ray and the weapon with the clips, sounds and parts that its script uses.
    static GameObject Weapon(string weapon)
    {
        // The player is a prefab returned for FPCweapon. Both it and its camera child get Mlook,
        // which turns the body left and right and the camera up and down.
        var player = Prefab(Make("player", null, Vector3.zero));
        Box(player, new Vector3(0.6f, 1.8f, 0.6f));
        player.AddComponent<Mlook>();
        player.AddComponent<DestroyPrefab>();
        var eye = Make("player camera", player, new Vector3(0, 0.5f, 0));
        // Both this camera and the menu camera carry the MainCamera tag.
        eye.tag = "MainCamera";
        var shootingCamera = eye.AddComponent<Camera>();
        eye.AddComponent<Mlook>();
        var rayBase = Make("ray base", eye, Vector3.zero);
        var emitterObject = Make("emitter", rayBase, Vector3.zero);
        var emitter = emitterObject.AddComponent<ShootingEmiter>();
        emitter.rayEmitBase = rayBase;
        emitter.buletsHole = Hole(emitterObject, "bullet hole");
        emitter.buletsHole2 = Hole(emitterObject, "bullet hole 2");
        Make("hit particles", emitterObject, Vector3.zero).AddComponent<ParticleEmitter>();

        // The gun hangs to the right of, below and in front of the eye. The hands object starts at
        // the same local position and is kept in sway.pos0.
        var gun = Make(weapon, eye, new Vector3(0.2f, -0.25f, 0.5f));
        gun.AddComponent<Renderer>();
        var sway = gun.AddComponent<HandsWawing>();
        sway.pos0 = Make("hands", eye, gun.transform.localPosition).transform;
        var animation = gun.AddComponent<Animation>();
        // svt40 maps to weapon_manager. The default arm gives weapon_manager_BAR to bar and to any
        // other name.
        MonoBehaviour script = weapon switch
        {
            "ass" => gun.AddComponent<weapon_m_ASS>(),
            "pump" => gun.AddComponent<weapon_m_PUMP>(),
            "rpg" => gun.AddComponent<weapon_m_RPG>(),
            "svt40" => gun.AddComponent<weapon_manager>(),
            _ => gun.AddComponent<weapon_manager_BAR>(),
        };
        // Fills the script's public fields by type and name, so each weapon script gets what it
        // declares. A field named s_delley_ plus a number gets that number times 0.2, so
        // s_delley_3 gets 0.6; Substring(9) skips the prefix, and a suffix that is not an integer
        // throws FormatException.
        foreach (var f in script.GetType().GetFields())
        {
            if (f.FieldType == typeof(AnimationClip))
            {
                // Clip length goes by name, and fire is tested first. A name containing fire gets
                // 0.2, one starting with reload gets 1.5, and any other gets 0.3, so reload_fire
                // would get 0.2.
                var clip = new AnimationClip { name = f.Name, length = f.Name.Contains("fire") ? 0.2f : f.Name.StartsWith("reload") ? 1.5f : 0.3f };
                animation.AddClip(clip, clip.name);
                f.SetValue(script, clip);
            }
            else if (f.FieldType == typeof(AudioClip)) f.SetValue(script, Sound(weapon + " " + f.Name));
            else if (f.Name.StartsWith("s_delley_")) f.SetValue(script, int.Parse(f.Name.Substring(9)) * 0.2f);
        }
        // Five event sounds, named weapon event 0 to 4. This Set call and the ones below leave a
        // script alone when it has no such field.
        Set(script, "evSound", Enumerable.Range(0, 5).Select(i => Sound(weapon + " event " + i)).ToArray());
        Set(script, "gun_dinamic", gun.AddComponent<AudioSource>());
        Set(script, "event_dinamic", gun.AddComponent<AudioSource>());
        Set(script, "FPC", player);
        Set(script, "cameraFPC", eye);
        Set(script, "shootingCamera", shootingCamera);
        Set(script, "GunCamera", Make("gun camera", eye, Vector3.zero).AddComponent<Camera>());
        Set(script, "TargetCamera", Make("target camera", eye, Vector3.zero).AddComponent<Camera>());
        // Taken from guns: pump, for instance, gets magazine 7 and Acuracy 10.
        Set(script, "magazine", guns[weapon].magazine);
        Set(script, "Acuracy", guns[weapon].accuracy);
        var muzzle = Make("muzzle flash", gun, new Vector3(0, 0, 0.6f));
        muzzle.AddComponent<Renderer>();
        Set(script, "muzle", muzzle);
        // Parts that only some scripts declare are set after a type test. weapon_m_ASS gets a
        // safety lever and an autoV3 of 45 degrees about z, weapon_manager gets a sight, and
        // weapon_m_RPG gets its rocket parts.
        if (script is weapon_m_ASS rifle)
        {
            rifle.SafetyLever = Make("safety lever", gun, Vector3.zero);
            rifle.autoV3 = new Vector3(0, 0, 45);
        }
        if (script is weapon_manager svt) svt.Sight = Make("sight", gun, Vector3.zero);
        if (script is weapon_m_RPG rpg)
        {
            rpg.Rocket = Make("rocket", gun, new Vector3(0, 0, 0.4f));
            rpg.Rocket.AddComponent<Renderer>();
            rpg.Launcher = Make("launcher", gun, new Vector3(0, 0, 0.5f)).transform;
            // The rocket prefab sits under the launcher, with a dynamic body in RocketRG and a
            // DestroyRockets holding its own explosion prefab. The plain Rocket object above is a
            // separate visible child of the gun.
            var rocket = Prefab(Make("rpg rocket", rpg.Launcher.gameObject, Vector3.zero));
            rocket.AddComponent<Renderer>();
            Box(rocket, new Vector3(0.2f, 0.2f, 0.6f));
            rpg.RocketRG = Body(rocket, false);
            rocket.AddComponent<DestroyRockets>().expl = Explosion(rocket);
        }
        return player;
    }

    // One typed command: wait S, touch ID X Y, lift ID, key NAME or screen; sounds print as they start.
    public static void Command(string line, TextWriter output)
    {
        // Splits the line into words on runs of spaces; an empty or blank line does nothing.
        var word = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (word.Length == 0) return;
        switch (word[0])
        {
            // wait runs the seconds times 60 frames, rounded, so wait 0.5 runs 30 and wait 2 runs
            // 120. A missing word throws IndexOutOfRangeException and a bad number throws
            // FormatException, and Program.cs reports both as a bad command.
            case "wait": Run((int)Math.Round(Number(word[1]) * 60), output); break;
            // touch, lift and key each change the input, then run one frame so the scripts see the
            // change. An unknown key name makes Enum.Parse throw ArgumentException.
            case "touch": EngineHost.Touch(int.Parse(word[1]), Number(word[2]), Number(word[3])); Run(1, output); break;
            case "lift": EngineHost.Lift(int.Parse(word[1])); Run(1, output); break;
            case "key": EngineHost.Key(Enum.Parse<KeyCode>(word[1])); Run(1, output); break;
            // screen runs no frame: it prints EngineHost.Drawn and then EngineHost.View() as they
            // stand.
            case "screen": foreach (var s in EngineHost.Drawn.Concat(EngineHost.View())) output.WriteLine(s); break;
            default: output.WriteLine("unknown command: " + line); break;
        }
    }

    /// <summary>
    /// Parses with the invariant culture, so 0.5 reads with a dot whatever the machine's locale.
    /// </summary>
    static float Number(string s) => float.Parse(s, CultureInfo.InvariantCulture);

    /// <summary>
    /// Steps frames of 1/60 s, printing the events each frame raised and then clearing them. Each
    /// event prints once and in frame order.
    /// </summary>
    static void Run(int frames, TextWriter output)
    {
        for (int i = 0; i < frames; i++)
        {
            EngineHost.Frame(1 / 60f);
            foreach (var e in EngineHost.Events) output.WriteLine(e);
            EngineHost.Events.Clear();
        }
    }
}
