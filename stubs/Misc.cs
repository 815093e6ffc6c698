// Stand-in for the rest of the engine's API that the scripts call: PlayerPrefs, Application,
// Debug, WaitForSeconds, AudioSource, Renderer and Material, MeshFilter and Mesh, the Animator
// (its clips, which are art, stood in for by the clip events that the scene gives it), and the
// named placeholders for textures, sounds and plain component types.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        /// <summary>
        /// Values live only in this dictionary while the process runs, unlike Unity, which saves
        /// them to disk and keeps them between runs.
        /// </summary>
        static readonly SortedDictionary<string, object> values = new SortedDictionary<string, object>();

        public static int GetInt(string key) { return values.TryGetValue(key, out object v) && v is int i ? i : 0; }

        public static void SetInt(string key, int value) { values[key] = value; }

        public static string GetString(string key) { return values.TryGetValue(key, out object v) && v is string s ? s : ""; }

        public static void SetString(string key, string value) { values[key] = value; }

        public static void DeleteAll() { values.Clear(); }

        internal static string Dump()
        {
            return string.Join(" ", values.Select(p => p.Key + "=" + p.Value));
        }
    }

    public static class Application
    {
        public static void LoadLevel(string name) { Host.RequestLoad(name); }

        /// <summary>
        /// Only logs the address, unlike Unity, which opens it in a browser.
        /// </summary>
        public static void OpenURL(string url) { Debug.Log("OpenURL " + url); }

        public static void Quit()
        {
            Debug.Log("Quit");
            Host.HasQuit = true;
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            string line = Convert.ToString(message, CultureInfo.InvariantCulture);
            Host.Log.Add(line);
            Host.LogWriter.WriteLine(line);
        }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class Texture : Object
    {
    }

    public class Texture2D : Texture
    {
    }

    public class AudioClip : Object
    {
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;

        public bool isPlaying { get; private set; }

        /// <summary>
        /// No sound plays, and isPlaying stays true until Stop, unlike Unity, where it turns false
        /// once the clip ends.
        /// </summary>
        public void Play()
        {
            isPlaying = true;
            Debug.Log("audio Play " + clip?.name);
        }

        public void Stop()
        {
            isPlaying = false;
            Debug.Log("audio Stop " + clip?.name);
        }

        public void PlayOneShot(AudioClip clip) { PlayOneShot(clip, 1); }

        /// <summary>
        /// volumeScale is ignored and only a log line is written, whereas Unity plays the clip at
        /// that volume.
        /// </summary>
        public void PlayOneShot(AudioClip clip, float volumeScale)
        {
            Debug.Log("audio PlayOneShot " + clip?.name);
        }
    }

    public class Material : Object
    {
        public Color color = new Color(1, 1, 1, 1);
        public Vector2 mainTextureOffset;
        public Vector2 mainTextureScale = new Vector2(1, 1);

        public void SetTextureOffset(string name, Vector2 value)
        {
            // Any other property name is ignored here, unlike Unity, which sets that texture's
            // offset.
            if (name == "_MainTex")
            {
                mainTextureOffset = value;
            }
        }
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        Material own;

        // Each renderer has a material of its own.
        public Material material
        {
            get { return own ?? (own = new Material { name = gameObject.name }); }
        }
    }

    public class Mesh : Object
    {
        Vector3[] points = new Vector3[0];

        public Vector3[] normals { get; private set; } = new Vector3[0];

        // The rows of vertices, each of this many, that RecalculateNormals reads as a grid.
        public int columns = 1;

        public Vector3[] vertices
        {
            get { return (Vector3[])points.Clone(); }
            set { points = (Vector3[])value.Clone(); }
        }

        // Each vertex's normal is the cross product of its grid neighbours' differences.
        public void RecalculateNormals()
        {
            var result = new Vector3[points.Length];
            for (int i = 0; i < points.Length; i++)
            {
                // Reads the vertices as a grid of columns per row, unlike Unity, which works out
                // normals from the mesh's triangles.
                int c = i % columns, r = i / columns, rows = points.Length / columns;
                Vector3 dx = points[r * columns + Math.Min(c + 1, columns - 1)] - points[r * columns + Math.Max(c - 1, 0)];
                Vector3 dz = points[Math.Min(r + 1, rows - 1) * columns + c] - points[Math.Max(r - 1, 0) * columns + c];
                Vector3 n = Vector3.Cross(dz, dx);
                result[i] = n.magnitude > 0 ? n * (1 / n.magnitude) : Vector3.up;
            }
            normals = result;
        }
    }

    public class MeshFilter : Component
    {
        public Mesh mesh;
    }

    public class Animator : Behaviour
    {
        // A message that a clip sends: the method, its argument (none if null) and when.
        public class ClipEvent
        {
            public string Method;
            public object Argument;
            public float Seconds;
        }

        public readonly Dictionary<string, List<ClipEvent>> clips = new Dictionary<string, List<ClipEvent>>();
        public List<ClipEvent> entry = new List<ClipEvent>();
        readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();

        void Start()
        {
            Play(entry);
        }

        public bool GetBool(string name) { return bools.TryGetValue(name, out bool b) && b; }

        public void SetBool(string name, bool value)
        {
            bool was = GetBool(name);
            bools[name] = value;
            if (value && !was && clips.TryGetValue(name, out List<ClipEvent> events))
            {
                Play(events);
            }
        }

        void Play(List<ClipEvent> events)
        {
            foreach (ClipEvent e in events)
            {
                Host.StartRoutine(this, Send(e));
            }
        }

        IEnumerator Send(ClipEvent e)
        {
            yield return new WaitForSeconds(e.Seconds);
            if (e.Argument == null)
            {
                gameObject.SendMessage(e.Method);
            }
            else
            {
                gameObject.SendMessage(e.Method, e.Argument);
            }
        }
    }

    public class Skybox : Behaviour
    {
    }

    public class TextMesh : Component
    {
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class AddComponentMenu : Attribute
    {
        public AddComponentMenu(string menuName)
        {
        }
    }
}
