// The start: the Unity player's part and no more. It loads the scene "start", runs frames on the
// engine stand-in and takes commands from stdin, one a line, between frames:
//   Component.method [value]   a tap on the button whose onClick calls that handler
//   set <object> <value>       drags the named scrollbar, or types into the named input text
//   key <KeyCode>              a key down for one frame
//   touch [x y phase [x y phase]] puts one or two fingers on the screen, held until the next touch; none lifts them
//   wait <seconds>             lets frames run that long
// After each command, once a frame has drawn, stdout shows what changed on screen.
// Settings (environment): UNITY_FPS frames a second (30), UNITY_SPEED how many times faster than
// real time the frames run (1; 0 runs them without waiting), UNITY_PREFS, UNITY_SEED, UNITY_SCREEN.
using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.Globalization;
using System.Threading;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program
{
    static float fps = float.Parse(Settings.Get("UNITY_FPS", "30"), CultureInfo.InvariantCulture);
    static float speed = float.Parse(Settings.Get("UNITY_SPEED", "1"), CultureInfo.InvariantCulture);
    static readonly Stopwatch clock = Stopwatch.StartNew();
    static double due;

    static ScreenLog log;

    /// <summary>Loads the first scene and shows what it draws.</summary>
    public static string Start()
    {
        CultureInfo.DefaultThreadCurrentCulture = CultureInfo.InvariantCulture;
        Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
        Scenes.Register();
        SceneManager.LoadScene("start");
        log = new ScreenLog();
        Frames(2);
        return log.Show();
    }

    /// <summary>Takes one command, lets a frame draw and shows what changed.</summary>
    public static string Do(string line)
    {
        Run(line.Trim());
        if (!Engine.QuitRequested) Frames(2);
        return log.Show();
    }

    public static int Main()
    {
        BlockingCollection<string> lines = new BlockingCollection<string>();
        new Thread(() =>
        {
            string l;
            while ((l = Console.In.ReadLine()) != null) lines.Add(l);
            lines.CompleteAdding();
        }) { IsBackground = true }.Start();

        Console.Write(Start());
        while (!Engine.QuitRequested)
        {
            string line;
            if (!lines.TryTake(out line, speed > 0 ? 0 : -1))
            {
                if (lines.IsCompleted) break;
                Frames(1);
                continue;
            }
            Console.Write(Do(line));
            Console.Out.Flush();
        }
        return 0;
    }

    /// <summary>Runs frames on the frame clock, waiting for real time unless the speed is 0.</summary>
    static void Frames(int count)
    {
        for (int i = 0; i < count && !Engine.QuitRequested; i++)
        {
            Engine.Frame(1f / fps);
            if (speed <= 0) continue;
            due = Math.Max(due, clock.Elapsed.TotalSeconds - 1) + 1 / fps / speed;
            double wait = due - clock.Elapsed.TotalSeconds;
            if (wait > 0) Thread.Sleep(TimeSpan.FromSeconds(wait));
        }
    }

    static void Run(string line)
    {
        string[] w = line.Split(new[] { ' ' }, 3, StringSplitOptions.RemoveEmptyEntries);
        if (w.Length == 0 || w[0].StartsWith("#")) return;
        switch (w[0])
        {
            case "wait":
                Frames((int)Math.Round(float.Parse(w[1], CultureInfo.InvariantCulture) * fps));
                return;
            case "key":
                Input.PressKey((KeyCode)Enum.Parse(typeof(KeyCode), w[1]));
                return;
            case "set":
                Set(w[1], w.Length > 2 ? w[2] : string.Empty);
                return;
            case "touch":
                Touch(line.Split(' ', StringSplitOptions.RemoveEmptyEntries));
                return;
        }
        int dot = w[0].IndexOf('.');
        if (dot < 0 || !EventSystem.Tap(w[0].Substring(0, dot), w[0].Substring(dot + 1), w.Length > 1 ? line.Substring(line.IndexOf(' ') + 1) : null))
            Console.Error.WriteLine("no such command or button: " + line);
    }

    static void Set(string name, string value)
    {
        foreach (GameObject go in Engine.SceneObjects)
        {
            if (go.name != name) continue;
            if (name.Contains("Scrollbar")) go.GetComponent<Scrollbar>().Drag(float.Parse(value, CultureInfo.InvariantCulture));
            else go.GetComponent<Text>().text = value;
            return;
        }
        Console.Error.WriteLine("no such object: " + name);
    }

    /// <summary>touch x y phase [x y phase]: positions in pixels from the bottom left, phase as Unity's TouchPhase.</summary>
    static void Touch(string[] w)
    {
        int n = (w.Length - 1) / 3;
        UnityEngine.Touch[] before = Input.touches;
        UnityEngine.Touch[] fingers = new UnityEngine.Touch[n];
        for (int i = 0; i < n; i++)
        {
            fingers[i].fingerId = i;
            fingers[i].position = new Vector2(float.Parse(w[1 + 3 * i], CultureInfo.InvariantCulture), float.Parse(w[2 + 3 * i], CultureInfo.InvariantCulture));
            fingers[i].phase = (TouchPhase)Enum.Parse(typeof(TouchPhase), w[3 + 3 * i], true);
            if (i < before.Length) fingers[i].deltaPosition = new Vector2(fingers[i].position.x - before[i].position.x, fingers[i].position.y - before[i].position.y);
        }
        Input.SetTouches(fingers);
    }
}
