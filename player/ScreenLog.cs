// What the screen shows, as lines of text: after each command the player prints what changed since
// the last time: the scene, windows (objects tagged wnd or wnd_multi) and other shown or hidden
// objects that the scene watches, canvases, buttons turned on or off, every label whose text changed
// (name: text), and where the camera stands when it moved.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

class ScreenLog
{
    string scene;
    Dictionary<string, string> before = new Dictionary<string, string>();

    static readonly string[] Watched = { "b1", "b2", "car1", "car2", "car3", "car4" };

    /// <summary>The screen's state: one entry an element, keyed by kind and object.</summary>
    static Dictionary<string, string> Read()
    {
        Dictionary<string, string> now = new Dictionary<string, string>();
        foreach (GameObject go in Engine.SceneObjects)
        {
            if (go.tag == "wnd" || go.tag == "wnd_multi") now["window " + go.name] = go.activeSelf ? "open" : "closed";
            else if (Watched.Contains(go.name)) now["object " + go.name] = go.activeSelf ? "shown" : "hidden";
            Canvas canvas = Find<Canvas>(go);
            if (canvas != null) now["canvas " + go.name] = canvas.enabled ? "open" : "closed";
            Button button = Find<Button>(go);
            if (button != null) now["button " + go.name] = button.interactable ? "enabled" : "disabled";
            Text text = Find<Text>(go);
            if (text != null && text.text != null) now["text " + go.name] = text.text;
            if (go.name == "Cam2") now["camera"] = go.transform.position.ToString();
        }
        return now;
    }

    static T Find<T>(GameObject go) where T : Component { return go.GetComponents<T>().FirstOrDefault(); }

    /// <summary>What a new element shows without saying: no text, closed, hidden, enabled.</summary>
    static bool Plain(string value) { return value == string.Empty || value == "closed" || value == "hidden" || value == "enabled"; }

    public string Show()
    {
        StringWriter output = new StringWriter();
        if (scene != SceneManager.ActiveScene)
        {
            scene = SceneManager.ActiveScene;
            before = new Dictionary<string, string>();
            output.WriteLine("scene: " + scene);
        }
        Dictionary<string, string> now = Read();
        foreach (var kv in now)
        {
            string old;
            if (before.TryGetValue(kv.Key, out old) ? old == kv.Value : Plain(kv.Value)) continue;
            if (kv.Key.StartsWith("text ")) output.WriteLine(kv.Key.Substring(5) + ": " + kv.Value.Replace("\n", "\\n"));
            else output.WriteLine(kv.Key + ": " + kv.Value);
        }
        before = now;
        return output.ToString();
    }
}
