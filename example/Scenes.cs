// The game's three scenes, which the project has no engine files for: each is built in code with
// just the objects that the scripts look up, and every public Texture, GUIStyle and AudioClip field
// of the scripts is set to a placeholder named after the field (the inspector's part).
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Builds each scene in code when Host loads it. Register hands Host one builder per name; each
/// builder creates its objects with Make and its components with Add, which fills empty asset
/// fields by reflection. Course serves both game scenes, which differ only in controller type, tee
/// list and ground height. It reads the stage preference to place the players and cameras around
/// one tee, then lays out a flag, cup, pond and out-of-bounds zone for every hole. Set writes the
/// numbered controller and menu fields by name, so those names must match public fields.
/// </summary>
public static class Scenes
{
    // The tees that the controllers' Start places the ball on, stage by stage.
    public static readonly Vector3[] Course1Tees =
    {
        new Vector3(-42.9f, -0.558f, -190.4f), new Vector3(-49f, -0.558f, 331f), new Vector3(229.83f, -0.558f, 179.79f),
    };

    /// <summary>
    /// Indexed by stage minus one, like Course1Tees; the sixth and seventh entries are the same
    /// point, so stages 6 and 7 start from one tee.
    /// </summary>
    public static readonly Vector3[] Course2Tees =
    {
        new Vector3(-719.1202f, 0.221719f, -545.3631f), new Vector3(-393.4349f, 0.23f, 387.8866f),
        new Vector3(-412.1816f, 0.24f, -435.7973f), new Vector3(-159.6f, 0.24f, -97.9f),
        new Vector3(-277.8342f, 0.24f, 69.04208f), new Vector3(-175.8927f, 0.24f, 540.4912f),
        new Vector3(-175.8927f, 0.24f, 540.4912f), new Vector3(-170f, 0.2316392f, 222f), new Vector3(-704.8f, 0.24f, -544.4f),
    };

    // Scene values, in world units along each hole from its tee towards its flag: the weakest wood
    // shot drops into the pond, a full one clears it and stops in putting range, short of the out
    // of bounds that an overlong one reaches.
    public const float FlagDistance = 180;
    public const float PondNear = 8;
    public const float PondFar = 30;
    public const float OutOfBounds = 3;
    public const float BallMass = 0.3f;
    public const float GroundFriction = 0.5f;

    public static void Register()
    {
        // A builder runs only when Host loads its name, so each load builds a fresh copy of the
        // scene.
        Host.Register("Menu", Menu);
        Host.Register("GamePlay", () => Course(typeof(GameController), Course1Tees, -0.558f));
        Host.Register("GamePlay2", () => Course(typeof(GameController2), Course2Tees, 0.23f));
    }

    static GameObject Make(string name, string tag, Vector3 position, GameObject parent)
    {
        var g = new GameObject(name);
        g.tag = tag;
        g.transform.position = position;
        if (parent != null)
        {
            g.transform.parent = parent.transform;
        }
        return g;
    }

    static T Add<T>(GameObject g) where T : Component
    {
        return (T)Add(g, typeof(T));
    }

    /// <summary>
    /// Only public instance fields are visited. A Texture-derived or AudioClip field gets a
    /// placeholder only while it is null, but a GUIStyle field is replaced even when already set.
    /// For example, a Texture field named logo receives a new Texture named "logo", created from
    /// the field's declared type.
    /// </summary>
    static Component Add(GameObject g, Type type)
    {
        Component c = g.AddComponent(type);
        foreach (FieldInfo f in type.GetFields(BindingFlags.Instance | BindingFlags.Public))
        {
            if (f.GetValue(c) == null && (typeof(Texture).IsAssignableFrom(f.FieldType) || f.FieldType == typeof(AudioClip)))
            {
                var placeholder = (UnityEngine.Object)Activator.CreateInstance(f.FieldType);
                placeholder.name = f.Name;
                f.SetValue(c, placeholder);
            }
            else if (f.FieldType == typeof(GUIStyle))
            {
                f.SetValue(c, new GUIStyle { name = f.Name });
            }
        }
        return c;
    }

    static void Set(object target, string field, object value)
    {
        // GetField with no flags finds public fields only; a wrong or non-public name gives null,
        // and the SetValue call then throws a NullReferenceException.
        target.GetType().GetField(field).SetValue(target, value);
    }

    static void Music(GameObject g)
    {
        Add<AudioSource>(g).clip = new AudioClip { name = "music" };
    }

    static void Ads()
    {
        Add<AdService>(Make("ads", "Untagged", Vector3.zero, null));
    }

    static void Menu()
    {
        var menuObject = Make("Menu", "Untagged", Vector3.zero, null);
        var menu = Add<Menu>(menuObject);
        Music(menuObject);
        for (int i = 1; i <= 4; i++)
        {
            var preview = Make("player" + i, "Untagged", new Vector3(2, 0, 5), null);
            preview.SetActive(false);
            Set(menu, "player" + i, preview);
        }
        var water = Make("Water", "Untagged", new Vector3(0, -1, 0), null);
        Add<Renderer>(water);
        Add<WaterMovement>(water);
        var waves = Make("Waves", "Untagged", new Vector3(0, -1, 0), null);
        const int side = 8;
        var grid = new List<Vector3>();
        // An 8 by 8 vertex grid laid out row by row: i = 10 gives (2, 0, 1).
        for (int i = 0; i < side * side; i++)
        {
            grid.Add(new Vector3(i % side, 0, i / side));
        }
        Add<MeshFilter>(waves).mesh = new Mesh { name = "waves", vertices = grid.ToArray(), columns = side };
        Add<Renderer>(waves);
        Add<Waves>(waves);
        waves.SetActive(false);
        Add<ChangeWater>(Make("ChangeWater", "Untagged", Vector3.zero, null)).waters = new[] { water, waves };
        Ads();
    }

    static GameObject Player(int number, Vector3 tee)
    {
        // Stands 1.5 to the right of the tee, the same offset as the ball's resetPos child, and
        // starts inactive.
        var player = Make("player" + number, "Player", tee + new Vector3(1.5f, 0, 0), null);
        player.SetActive(false);
        var animator = Add<Animator>(player);
        animator.entry = Clip(("putBall", 1, 2f), ("Fading", 1, 4f));
        // hit and hitBig share one event list, so changing one changes both; batChange is sent
        // with a null argument.
        animator.clips["hitBig"] = animator.clips["hit"] = Clip(("batChange", null, 0.3f), ("BallHit", 1, 0.6f), ("postShot", 1, 1.2f));
        animator.clips["put"] = Clip(("BallHit", 1, 0.5f), ("postShot", 1, 1f));
        animator.clips["prePut"] = Clip(("PutReset", 1, 3f));
        Add<Player>(player);
        Make("PCam", "PCam", tee + new Vector3(6, 3, -4), player);
        foreach (string club in new[] { "wood", "wood2", "iron", "held ball", "iron2", "putter" })
        {
            // Clubs are tagged with their own names and "held ball" stays untagged; only wood,
            // iron and putter start with their renderer on.
            var part = Make(club, club == "held ball" ? "Untagged" : club, tee + new Vector3(1, 1, 0), player);
            Add<Renderer>(part).enabled = club != "wood2" && club != "iron2" && club != "held ball";
        }
        return player;
    }

    static List<Animator.ClipEvent> Clip(params (string method, object argument, float seconds)[] events)
    {
        var clip = new List<Animator.ClipEvent>();
        foreach (var e in events)
        {
            clip.Add(new Animator.ClipEvent { Method = e.method, Argument = e.argument, Seconds = e.seconds });
        }
        return clip;
    }

    static BoxCollider Box(GameObject g, Vector3 size, float friction)
    {
        var box = Add<BoxCollider>(g);
        box.size = size;
        // Centring the box half its height below the origin puts its top face at the object's
        // height: the 10-high ground at y = ground spans ground - 10 to ground.
        box.center = new Vector3(0, -size.y / 2, 0);
        box.friction = friction;
        return box;
    }

    static GameObject Ball(float ground)
    {
        var splash = Make("Splash", "splash", Vector3.zero, null);
        Host.Prefab(splash);
        var ball = Make("Ball", "ball", Vector3.zero, null);
        Add<Ball>(ball).splash = splash;
        var body = Add<Rigidbody>(ball);
        body.mass = BallMass;
        body.useGravity = false;
        Add<Renderer>(ball).enabled = false;
        Add<AudioSource>(ball);
        var box = Add<BoxCollider>(ball);
        box.size = new Vector3(0.2f, 0.2f, 0.2f);
        box.center = new Vector3(0, 0.1f, 0);
        var aim = Make("PPP", "PPP", new Vector3(0, 0, -1), ball);
        // PPP and indicPos sit one unit behind the ball along -z and are turned 180 degrees about
        // y, so their forward also points along -z.
        aim.transform.localEulerAngles = new Vector3(0, 180, 0);
        Add<Renderer>(Make("arrow", "Untagged", new Vector3(0, 0, -1), aim));
        var indicPos = Make("indicPos", "indicPos", new Vector3(0, 0, -1), ball);
        indicPos.transform.localEulerAngles = new Vector3(0, 180, 0);
        Make("resetPos", "resetPos", new Vector3(1.5f, 0, 0), ball);
        Host.Prefab(ball);
        return ball;
    }

    static void Course(Type controllerType, Vector3[] tees, float ground)
    {
        // The stage is clamped into the tee list: 0 or less uses the first tee, and stage 5 on the
        // three-tee course gives index 2, the last tee.
        Vector3 tee = tees[Math.Clamp(PlayerPrefs.GetInt("stage"), 1, tees.Length) - 1];
        var gc = Make("GC", "GC", Vector3.zero, null);
        Component controller = Add(gc, controllerType);
        Music(gc);
        Add<AutoAim>(Make("Main Camera", "MainCamera", tee + new Vector3(0, 5, -15), null));
        Add<RotateObject>(Make("PlayerCam", "PCamObj", tee + new Vector3(6, 3, -4), null));
        Add<RotateObject>(Make("HoleCam", "Untagged", tee + new Vector3(0, 20, FlagDistance - 20), null));
        if (controllerType == typeof(GameController2))
        {
            Add<SmoothFollow>(Make("Follow Camera", "Untagged", tee + new Vector3(0, 6, -20), null));
        }
        for (int i = 1; i <= 4; i++)
        {
            Set(controller, "player" + i, Player(i, tee));
        }
        Set(controller, "ball", Ball(ground));
        Make("BallDis", "Untagged", tee, null);
        Add<Dist>(Make("tee", "tee", tee, null));
        Box(Make("Ground", "Untagged", new Vector3(0, ground, 0), null), new Vector3(4000, 10, 4000), GroundFriction);
        for (int n = 1; n <= tees.Length; n++)
        {
            // Each hole's start keeps its tee's x and z but takes the course's ground height, so a
            // Course2 tee at y 0.2217 gets its flag and pond at y 0.23.
            Vector3 start = new Vector3(tees[n - 1].x, ground, tees[n - 1].z);
            var flag = Make("flag" + n, "flag", start + new Vector3(0, 0, FlagDistance), null);
            Set(controller, "flag" + n, flag);
            Set(controller, "ref" + n, Make("ref" + n, "ref", flag.transform.position, flag));
            // The cup is a 4 by 1 by 4 box whose top is level with the flag.
            Box(Make("cup", "hole", flag.transform.position, flag), new Vector3(4, 1, 4), 50);
            Make("prePutPos", "prePutPos", flag.transform.position + new Vector3(-3, 0, -6), flag);
            // Centred (PondNear + PondFar) / 2 = 19 ahead of the start and 22 deep along z, so the
            // pond covers 8 to 30.
            var pond = Make("pond", "water", start + new Vector3(0, 0, (PondNear + PondFar) / 2), flag);
            Box(pond, new Vector3(120, 1, PondFar - PondNear), GroundFriction);
            Add<Renderer>(pond);
            Add<WaterMove>(pond);
            var outside = Make("out of bounds", "oob", flag.transform.position + new Vector3(0, -10, OutOfBounds + 200), flag);
            // The trigger's z centre is the flag plus OutOfBounds + 200 and its depth is 400, so
            // it covers 3 to 403 past the flag. Its centre then moves up 200, giving y from flag -
            // 10 to flag + 390.
            var trigger = Box(outside, new Vector3(1200, 400, 400), 0);
            trigger.center = new Vector3(0, 200, 0);
            trigger.isTrigger = true;
        }
        var water2 = Make("water2", "water2", new Vector3(0, ground, -1500), null);
        Add<Renderer>(water2);
        Add<WaterMove>(water2);
        Ads();
    }
}
