// Stand-in for Unity's stored data: PlayerPrefs in a file that survives restarts (the setting
// UNITY_PREFS names it), Resources read from the Resources folder shipped beside the build, and
// the asset types the scripts name. Missing art loads as null, as in Unity.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        private static Dictionary<string, string> values;

        private static string FilePath { get { return Settings.Get("UNITY_PREFS", "playerprefs.json"); } }

        private static Dictionary<string, string> Values
        {
            get
            {
                if (values == null)
                    values = File.Exists(FilePath)
                        ? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(FilePath))
                        : new Dictionary<string, string>();
                return values;
            }
        }

        /// <summary>Forgets what was read, so the next call reads the file again.</summary>
        public static void Reload() { values = null; }

        private static void Set(string key, string value)
        {
            Values[key] = value;
            // Every Set rewrites the whole file at once, unlike Unity, which writes stored prefs
            // on PlayerPrefs.Save or on quit.
            File.WriteAllText(FilePath, JsonSerializer.Serialize(Values));
        }

        private static string Get(string key) { string v; return Values.TryGetValue(key, out v) ? v : null; }

        public static int GetInt(string key) { int v; return int.TryParse(Get(key), out v) ? v : 0; }
        public static void SetInt(string key, int value) { Set(key, value.ToString()); }
        public static float GetFloat(string key) { float v; return float.TryParse(Get(key), System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out v) ? v : 0f; }
        public static void SetFloat(string key, float value) { Set(key, value.ToString(System.Globalization.CultureInfo.InvariantCulture)); }
        public static string GetString(string key) { return Get(key) ?? string.Empty; }
        public static void SetString(string key, string value) { Set(key, value); }
    }

    public static class Resources
    {
        private static readonly string[] TextExtensions = { ".xml", ".txt", ".json", ".bytes" };

        private static readonly Dictionary<string, string> files = new Dictionary<string, string>();

        /// <summary>The shipped file of that path, looked up once, as the build's assets do not change.</summary>
        private static string Find(string path)
        {
            string file;
            if (files.TryGetValue(path, out file)) return file;
            string dir = Path.Combine(AppContext.BaseDirectory, "Resources", Path.GetDirectoryName(path) ?? string.Empty);
            if (Directory.Exists(dir)) file = Directory.GetFiles(dir, Path.GetFileName(path) + ".*").OrderBy(f => f).FirstOrDefault();
            return files[path] = file;
        }

        public static Object Load(string path)
        {
            string file = Find(path);
            if (file == null) return null;
            if (Path.GetExtension(file) == ".prefab") return LoadPrefab(file);
            if (!TextExtensions.Contains(Path.GetExtension(file))) return null;
            return new TextAsset { name = Path.GetFileName(path), bytes = File.ReadAllBytes(file) };
        }

        public static Object Load(string path, Type type)
        {
            Object o = Load(path);
            return o != null && type.IsInstanceOfType(o) ? o : null;
        }

        public static T Load<T>(string path) where T : Object { return Load(path, typeof(T)) as T; }

        /// <summary>A prefab file is lines of "key: value"; tag is the one read.</summary>
        private static GameObject LoadPrefab(string file)
        {
            GameObject go = new GameObject(Path.GetFileNameWithoutExtension(file), false);
            foreach (string line in File.ReadAllLines(file))
                if (line.StartsWith("tag:")) go.tag = line.Substring(4).Trim();
            return go;
        }
    }

    public class TextAsset : Object
    {
        public byte[] bytes;
        public string text { get { return System.Text.Encoding.UTF8.GetString(bytes); } }
    }

    public class Texture : Object
    {
        public int width;
        public int height;
    }

    public enum TextureFormat { RGB24 }

    public class Texture2D : Texture
    {
        public Texture2D(int width, int height, TextureFormat format, bool mipmap) { this.width = width; this.height = height; }
        /// <summary>
        /// ReadPixels does nothing here, unlike Unity, which copies pixels from the screen into the
        /// texture.
        /// </summary>
        public void ReadPixels(Rect source, int destX, int destY) { }
        public void Apply() { }
    }

    public class Sprite : Object { }

    public class Font : Object { }

    public class Material : Object { }

    public class AssetBundle : Object
    {
        public Object mainAsset;

        public static AssetBundle LoadFromFile(string path) { return File.Exists(path) ? new AssetBundle { name = path } : null; }

        public void Unload(bool unloadAllLoadedObjects) { }

        /// <summary>
        /// The bytes are ignored and the request holds no bundle, unlike Unity, which loads one
        /// from them.
        /// </summary>
        public static AssetBundleCreateRequest LoadFromMemoryAsync(byte[] binary) { return new AssetBundleCreateRequest { isDone = true, progress = 1f }; }
    }

    public class AssetBundleCreateRequest : AsyncOperation { }

    public class WWW
    {
        public byte[] bytes = new byte[0];
        public AssetBundle assetBundle;
        /// <summary>
        /// The URL is ignored and nothing is downloaded, so bytes stays empty, unlike Unity's WWW,
        /// which fetches it.
        /// </summary>
        public WWW(string url) { }
    }
}
