// Stand-in for the Unity engine, written for this project from what the scripts call: time,
// input, saved preferences, quitting and the log. Not the engine.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime => Engine.FrameTime;
    }

    public enum KeyCode
    {
        A, D, S, W, Alpha0, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha9, LeftShift, RightShift
    }

    /// <summary>The host sets the mouse, the keys and the button; the scripts read them.</summary>
    public static class Input
    {
        public static Vector3 mousePosition;
        public static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
        public static readonly HashSet<KeyCode> keysHeld = new HashSet<KeyCode>();
        public static bool leftButtonDown;

        public static bool GetKeyDown(KeyCode key) => keysDown.Contains(key);

        public static bool GetKey(KeyCode key) => keysHeld.Contains(key) || keysDown.Contains(key);

        public static bool GetMouseButtonDown(int button) => button == 0 && leftButtonDown;
    }

    /// <summary>Kept in one file, so a later run reads what an earlier one saved.</summary>
    public static class PlayerPrefs
    {
        /// <summary>Stand-in only: the file that keeps the values.</summary>
        public static string path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "unity-stand-in", "playerprefs.txt");

        static Dictionary<string, int> Read() => File.Exists(path)
            ? File.ReadLines(path).Select(line => line.Split('=')).ToDictionary(pair => pair[0], pair => int.Parse(pair[1]))
            : new Dictionary<string, int>();

        public static int GetInt(string key, int defaultValue) => Read().TryGetValue(key, out int value) ? value : defaultValue;

        public static void SetInt(string key, int value)
        {
            Dictionary<string, int> values = Read();
            values[key] = value;
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllLines(path, values.Select(pair => pair.Key + "=" + pair.Value));
        }
    }

    public static class Application
    {
        /// <summary>Stand-in only: set by Quit; the host stops after this frame.</summary>
        public static bool quitRequested;

        public static void Quit() => quitRequested = true;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>At the end of the frame every live object is destroyed and the scene is built.</summary>
        public static void LoadScene(int sceneBuildIndex) => Engine.RequestLoad(sceneBuildIndex);

        /// <summary>The scene's objects are destroyed at the end of the frame.</summary>
        public static void UnloadSceneAsync(int sceneBuildIndex) => Engine.RequestUnload(sceneBuildIndex);
    }
}

namespace UnityEngine.U2D
{
    public class SpriteShapeRenderer : Renderer
    {
    }

    public class SpriteShapeController : MonoBehaviour
    {
        /// <summary>Stand-in only: the shape's corner points, set by the host.</summary>
        public Vector2[] points = new Vector2[0];

        /// <summary>Sizes the object's BoxCollider2D to the bounds of the corner points.</summary>
        public void BakeCollider()
        {
            BoxCollider2D box = GetComponent<BoxCollider2D>();
            if (box != null && points.Length > 0)
            {
                box.size = new Vector2(points.Max(p => p.x) - points.Min(p => p.x), points.Max(p => p.y) - points.Min(p => p.y));
            }
        }
    }
}
