// Stand-in for the Unity engine (not Unity itself): logging, resources, the OS side and the few
// rendering types that the scripts touch. Nothing is drawn.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    /// <summary>The engine's log goes to standard error, apart from what the game shows.</summary>
    public static class Debug
    {
        public static void Log(object message) => Console.Error.WriteLine(message);
        public static void LogWarning(object message) => Console.Error.WriteLine("Warning: " + message);
        public static void LogError(object message) => Console.Error.WriteLine("Error: " + message);
    }

    public static class Application
    {
        /// <summary>No browser here: the address is printed.</summary>
        public static void OpenURL(string url) => Console.WriteLine("open " + url);
    }

    public static class Input
    {
        public static Vector3 mousePosition { get; internal set; }
    }

    public class Sprite : Object { }

    /// <summary>Reads Resources/&lt;path&gt;.&lt;ext&gt; beside the running program; each asset is loaded once.</summary>
    public static class Resources
    {
        static readonly Dictionary<string, Object> loaded = new Dictionary<string, Object>();

        public static T Load<T>(string path) where T : Object => Load(path, typeof(T)) as T;

        public static Object Load(string path, Type systemTypeInstance)
        {
            if (loaded.TryGetValue(path, out Object asset)) return asset;
            string full = Path.Combine(AppContext.BaseDirectory, "Resources", path);
            string folder = Path.GetDirectoryName(full);
            if (systemTypeInstance != typeof(Sprite) || !Directory.Exists(folder)
                || Directory.GetFiles(folder, Path.GetFileName(full) + ".*").Length == 0) return null;
            asset = new Sprite { name = Path.GetFileName(path) };
            loaded[path] = asset;
            return asset;
        }
    }

    public class Shader : Object
    {
        public static Shader Find(string name) => new Shader { name = name };
    }

    public class Material : Object
    {
        public Material(Shader shader) { name = shader.name; }
    }

    public class AudioSource : Behaviour { }

    public class Canvas : Behaviour
    {
        public int sortingOrder;
        public float planeDistance;
    }

    public class CanvasRenderer : Component
    {
        float alpha = 1;
        public float GetAlpha() => alpha;
        public void SetAlpha(float value) => alpha = value;
        public void DisableRectClipping() { }
    }
}
