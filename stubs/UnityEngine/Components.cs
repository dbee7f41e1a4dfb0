// Stand-in for the Unity engine, not Unity: the built-in components the project's scripts use. Where
// Unity would draw, play sound or decode video, these only keep the state.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public enum RenderMode { ScreenSpaceOverlay, ScreenSpaceCamera, WorldSpace }

    public class Camera : Behaviour
    {
        public Rect rect = new Rect(0, 0, 1, 1);
        public float orthographicSize = 5f;
        public static Camera main => Object.FindObjectsOfType<Camera>().FirstOrDefault(c => c.enabled && c.CompareTag("MainCamera"));
        float PixelW => Screen.width * rect.width;
        float PixelH => Screen.height * rect.height;
        float HalfW => orthographicSize * PixelW / PixelH;

        /// <summary>
        /// This always uses orthographic math from orthographicSize. Unity also handles perspective
        /// cameras.
        /// </summary>
        public Vector3 ScreenToWorldPoint(Vector3 p)
        {
            var c = transform.position;
            float sx = p.x - Screen.width * rect.x, sy = p.y - Screen.height * rect.y;
            return new Vector3(c.x + (sx / PixelW * 2 - 1) * HalfW, c.y + (sy / PixelH * 2 - 1) * orthographicSize, c.z + p.z);
        }
        public Vector3 WorldToScreenPoint(Vector3 p)
        {
            var c = transform.position;
            return new Vector3(((p.x - c.x) / HalfW + 1) / 2 * PixelW + Screen.width * rect.x,
                               ((p.y - c.y) / orthographicSize + 1) / 2 * PixelH + Screen.height * rect.y, p.z - c.z);
        }
    }

    public class Canvas : Behaviour
    {
        public RenderMode renderMode;
        public Camera worldCamera;
        public int sortingOrder;
    }

    public class CanvasRenderer : Component
    {
        float alpha = 1f;
        public void SetAlpha(float a) => alpha = a;
        public float GetAlpha() => alpha;
    }

    public class Material : Object
    {
        public Color color = Color.white;
        [NonSerialized] internal readonly Dictionary<int, Texture> textures = new Dictionary<int, Texture>();
        public Material() { }
        /// <summary>
        /// This copies only color. Unity's copy constructor copies all properties, textures
        /// included.
        /// </summary>
        public Material(Material source) { color = source.color; }
        public void SetTexture(int nameID, Texture value) => textures[nameID] = value;
        /// <summary>
        /// The name is keyed by its GetHashCode, not by Shader.PropertyToID as in Unity, so
        /// GetTexture finds it only with that hash.
        /// </summary>
        public void SetTexture(string name, Texture value) => textures[name.GetHashCode()] = value;
        public Texture GetTexture(int nameID) => textures.TryGetValue(nameID, out var t) ? t : null;
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        public int sortingOrder;
        Material mat;
        public Material material { get => mat ?? (mat = new Material()); set => mat = value; }
    }
    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
        public Color color = Color.white;
    }
    public class MeshRenderer : Renderer { }
    public class LineRenderer : Renderer
    {
        Vector3[] points = new Vector3[0];
        public int positionCount { get => points.Length; set => Array.Resize(ref points, Math.Max(0, value)); }
        public void SetPosition(int index, Vector3 position) => points[index] = position;
        public Vector3 GetPosition(int index) => points[index];
    }

    public class ParticleSystem : Component
    {
        public bool isPlaying { get; private set; }
        public void Play() => isPlaying = true;
        public void Stop() => isPlaying = false;
    }

    public class AudioClip : Object { public float length = 1f; }
    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool loop;
        public float volume = 1f;
        [NonSerialized] bool playing;
        [NonSerialized] double started;
        // A clip sounds for its length unless it loops.
        public bool isPlaying => playing && (loop || clip == null || Time.now - started < clip.length);
        public int timesPlayed { get; private set; }
        public void Play() { playing = true; started = Time.now; timesPlayed++; }
        public void Stop() => playing = false;
    }

    public class AnimationClip : Object { }
    public struct AnimatorStateInfo
    {
        internal string state;
        public float normalizedTime { get; internal set; }
        public bool IsName(string name) => state == name;
    }
    public class Animator : MonoBehaviour
    {
        public float speed = 1f;
        [NonSerialized] public readonly List<string> triggers = new List<string>();
        [NonSerialized] string state;
        [NonSerialized] float stateTime;
        public string currentState => state;
        public void Play(string stateName) => Play(stateName, -1, 0f);
        public void Play(string stateName, int layer, float normalizedTime) { state = stateName; stateTime = normalizedTime; }
        // A trigger moves to the state of its name, its clip from the start.
        public void SetTrigger(string name) { triggers.Add(name); Play(name); }
        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) => new AnimatorStateInfo { state = state, normalizedTime = stateTime };
        // What a clip does at a point of its state (its events, the objects it shows), made when the state passes it.
        [NonSerialized] internal readonly List<(string state, float time, Action call)> events = new List<(string, float, Action)>();
        void Update()
        {
            float before = stateTime;
            // The state time grows by seconds times speed, with no clip length. Unity's
            // normalizedTime divides by the clip's length. So an event at 1 fires after 1/speed
            // seconds here: at speed 0.05, after 20 s.
            stateTime += Time.deltaTime * speed;
            foreach (var e in events.ToList())
                if (e.state == state && before <= e.time && e.time < stateTime) e.call();
        }
    }

    public class Collider : Component { public bool enabled = true; }
    public class BoxCollider : Collider
    {
        public Vector3 size = new Vector3(1, 1, 1);
        public Vector3 center;
    }
    public class Collider2D : Behaviour { }
    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1, 1);
        public Vector2 offset;
    }

    public class AssetBundle : Object
    {
        static readonly List<AssetBundle> loaded = new List<AssetBundle>();
        public string path { get; private set; }
        public static AssetBundle LoadFromFile(string path)
        {
            if (!File.Exists(path)) { Debug.LogError("Unable to open archive file: " + path); return null; }
            if (loaded.Any(b => b.path == path && !b.destroyed))
            {
                Debug.LogError("The AssetBundle '" + path + "' can't be loaded because another AssetBundle with the same files is already loaded.");
                return null;
            }
            var bundle = new AssetBundle { name = Path.GetFileName(path), path = path };
            loaded.Add(bundle);
            return bundle;
        }
        public void Unload(bool unloadAllLoadedObjects) { loaded.Remove(this); destroyed = true; }
        internal static void UnloadAll() { foreach (var b in loaded) b.destroyed = true; loaded.Clear(); }
    }
}

namespace UnityEngine.Video
{
    public class VideoClip : Object { public double length = 10; }

    public class VideoPlayer : MonoBehaviour
    {
        string source;
        VideoClip videoClip;
        // A new url or clip has to be prepared again.
        public string url { get => source; set { if (value != source) isPrepared = false; source = value; } }
        public VideoClip clip { get => videoClip; set { if (value != videoClip) isPrepared = false; videoClip = value; } }
        public float playbackSpeed = 1f;
        public double time;
        [NonSerialized] bool preparing;
        public bool isPrepared { get; private set; }
        public bool isPlaying { get; private set; }
        public double length => clip != null ? clip.length : isPrepared ? StandIn.Host.VideoLength : 0;
        public void Prepare() => preparing = true;
        public void Play() { if (!isPrepared) preparing = true; isPlaying = true; }
        public void Pause() => isPlaying = false;
        public void Stop() { isPlaying = false; isPrepared = false; time = 0; }
        void Update()
        {
            // Preparation completes on the first Update after Prepare or Play. Unity takes as long
            // as loading the video.
            if (preparing) { preparing = false; isPrepared = true; return; }
            if (isPlaying && isPrepared) time = Math.Min(length, time + Time.deltaTime * playbackSpeed);
        }
    }
}
