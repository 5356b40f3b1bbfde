using System;
using System.IO;
using System.Reflection;
using System.Runtime.Loader;

/// <summary>
/// One run of the game through the player's scenes, in a load context of its own, so that the
/// engine's and the game's static state start fresh as in a new process. Its settings are the
/// player's: PlayerPrefs in a file of its own, frames without waiting for real time.
/// </summary>
sealed class Player : IDisposable
{
    sealed class Context : AssemblyLoadContext
    {
        public Context() : base(true) { }

        protected override Assembly Load(AssemblyName name)
        {
            string path = Path.Combine(AppContext.BaseDirectory, name.Name + ".dll");
            return name.Name is "UnityEngine" or "Prime31" or "Game" or "player" ? LoadFromAssemblyPath(path) : null;
        }
    }

    readonly Context context = new Context();
    public readonly string Prefs;
    /// <summary>The leaderboard stand-in's file.</summary>
    public readonly string Scores;

    /// <summary>A player whose PlayerPrefs file holds the given JSON, or none.</summary>
    public Player(string prefs = null, int seed = 1, int fps = 30)
    {
        Environment.SetEnvironmentVariable("UNITY_FPS", fps.ToString());
        Prefs = Path.Combine(Path.GetTempPath(), "prefs-" + Guid.NewGuid().ToString("N") + ".json");
        if (prefs != null) File.WriteAllText(Prefs, prefs);
        Environment.SetEnvironmentVariable("UNITY_PREFS", Prefs);
        Environment.SetEnvironmentVariable("UNITY_SPEED", "0");
        Environment.SetEnvironmentVariable("UNITY_SEED", seed.ToString());
        Scores = Path.ChangeExtension(Prefs, ".scores.json");
        Environment.SetEnvironmentVariable("GPG_SCORES", Scores);
        context.LoadFromAssemblyPath(Path.Combine(AppContext.BaseDirectory, "player.dll"));
    }

    /// <summary>A player that has chosen English and stands on the main menu.</summary>
    public static Player English()
    {
        Player p = new Player("{\"lang\":\"2\"}");
        p.Start();
        return p;
    }

    public Type Type(string name)
    {
        foreach (Assembly a in context.Assemblies)
        {
            Type t = a.GetType(name);
            if (t != null) return t;
        }
        throw new ArgumentException(name);
    }

    public object Call(string type, string method, params object[] args)
    {
        return Type(type).GetMethod(method, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, args);
    }

    public string Start() { return (string)Call("Program", "Start"); }

    /// <summary>Runs the commands, one a line, and returns what the screen showed.</summary>
    public string Do(params string[] commands)
    {
        string shown = string.Empty;
        foreach (string c in commands) shown += (string)Call("Program", "Do", c);
        return shown;
    }

    /// <summary>A static field of the engine or the game, such as Engine.Errors or mtest.ui.</summary>
    public object Static(string type, string field)
    {
        return Type(type).GetField(field, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
    }

    public static object Get(object o, string member)
    {
        Type t = o.GetType();
        FieldInfo f = t.GetField(member, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
        return f != null ? f.GetValue(o) : t.GetProperty(member).GetValue(o);
    }

    /// <summary>Asserts that the screen showed the line, and shows the screen when it did not.</summary>
    public static void Shows(string expected, string shown)
    {
        Xunit.Assert.True(shown.Contains(expected), "expected \"" + expected + "\" on the screen:\n" + shown);
    }

    /// <summary>Whether the scene holds an object of that name.</summary>
    public bool Has(string name)
    {
        foreach (object go in (System.Collections.IEnumerable)Static("UnityEngine.Engine", "Objects"))
            if ((string)Get(go, "name") == name) return true;
        return false;
    }

    /// <summary>The named object's component of that type.</summary>
    public object Component(string name, string type)
    {
        object go = Call("UnityEngine.GameObject", "Find", name);
        return go.GetType().GetMethod("GetComponent", System.Type.EmptyTypes).MakeGenericMethod(Type(type)).Invoke(go, null);
    }

    /// <summary>Whether the named object's AudioSource is playing.</summary>
    public bool Playing(string name) { return (bool)Get(Component(name, "UnityEngine.AudioSource"), "isPlaying"); }

    /// <summary>The x, y and z of the named object's position or euler angles.</summary>
    public float[] Vector(string name, string member)
    {
        object v = Get(Get(Call("UnityEngine.GameObject", "Find", name), "transform"), member);
        return new[] { (float)Get(v, "x"), (float)Get(v, "y"), (float)Get(v, "z") };
    }

    public int Errors { get { return (int)Static("UnityEngine.Engine", "Errors"); } }
    public bool Quit { get { return (bool)Static("UnityEngine.Engine", "QuitRequested"); } }
    public string Pref(string key) { return (string)Call("UnityEngine.PlayerPrefs", "GetString", key); }

    public void Dispose()
    {
        context.Unload();
        File.Delete(Prefs);
        File.Delete(Scores);
    }
}
