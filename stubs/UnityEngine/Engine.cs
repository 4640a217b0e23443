// Engine stand-in: plays the part of Unity's time, settings, log, screen, camera, application,
// input, rendering, animation and sound classes. There is no output device: they keep state.
// Not Unity's code; only what src/ and the host call.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum RuntimePlatform { OSXEditor, OSXPlayer, WindowsPlayer, WindowsEditor, IPhonePlayer, Android }

    public enum SystemLanguage
    {
        English, German, Portuguese, ChineseSimplified, ChineseTraditional, Japanese, Korean, Spanish, Dutch, French,
        Italian, Danish, Finnish, Norwegian, Swedish, Thai, Turkish, Vietnamese, Indonesian, Greek, Russian
    }

    public static class Time
    {
        public static float timeScale = 1f;
        internal static float now, levelStart, delta, fixedDelta;
        internal static bool inFixed;
        public static float time { get { return now; } }
        public static float deltaTime { get { return inFixed ? fixedDelta : delta; } }
        public static float timeSinceLevelLoad { get { return now - levelStart; } }
    }

    public static class PlayerPrefs
    {
        internal static readonly Dictionary<string, int> ints = new Dictionary<string, int>();
        public static int GetInt(string key) { int v; return ints.TryGetValue(key, out v) ? v : 0; }
        public static void SetInt(string key, int value) { ints[key] = value; }
        public static bool HasKey(string key) { return ints.ContainsKey(key); }
        public static void DeleteAll() { ints.Clear(); }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
        public static void LogError(object message) { Console.WriteLine("ERROR: " + message); }
        public static void DrawLine(Vector3 start, Vector3 end) { }
        public static void DrawRay(Vector3 start, Vector3 dir) { }
    }

    public static class Screen { public static int width = 800; }

    public class Camera : Behaviour
    {
        public float orthographicSize = 5f;
        public static Camera main
        {
            get
            {
                foreach (GameObject go in Host.objects)
                    if (go.tag == "MainCamera" && go.activeInHierarchy && !go.Gone && go.GetComponent<Camera>() != null) return go.GetComponent<Camera>();
                return null;
            }
        }
    }

    public static class Application
    {
        internal static int level;
        internal static int? pendingLevel;
        public static int loadedLevel { get { return level; } }
        public static bool isLoadingLevel { get { return pendingLevel.HasValue; } }
        public static RuntimePlatform platform { get { return Host.platform; } }
        public static SystemLanguage systemLanguage { get { return Host.language; } }
        public static void LoadLevelAsync(int index) { pendingLevel = index; }
    }

    public static class Input
    {
        public static int touchCount { get { return Host.touchCount; } }
        public static Vector3 mousePosition { get { return Host.mousePosition; } }
        public static float GetAxis(string axisName) { float v; return Host.axes.TryGetValue(axisName, out v) ? v : 0f; }
        public static float GetAxisRaw(string axisName) { return GetAxis(axisName); }
        public static bool GetMouseButtonDown(int button) { return button == 0 && Host.mouseDown; }
        public static bool GetMouseButtonUp(int button) { return button == 0 && Host.mouseUp; }
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        public string sortingLayerName = "Default";
        public int sortingOrder;
    }
    public class SpriteRenderer : Renderer { public Color color = new Color(1, 1, 1, 1); }
    public class MeshRenderer : Renderer { }
    public class Sprite : Object { }

    public class ParticleSystem : Component
    {
        public bool enableEmission = true, isPaused;
        public float startLifetime = 5f;
        public void Play() { isPaused = false; }
        public void Pause() { isPaused = true; }
    }

    public struct AnimatorStateInfo { public bool IsName(string name) { return false; } }

    public class Animator : Behaviour
    {
        public float speed = 1f;
        readonly Dictionary<string, int> ints = new Dictionary<string, int>();
        readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
        public void SetInteger(string name, int value) { ints[name] = value; }
        public int GetInteger(string name) { int v; return ints.TryGetValue(name, out v) ? v : 0; }
        public void SetBool(string name, bool value) { bools[name] = value; }
        public bool GetBool(string name) { bool v; return bools.TryGetValue(name, out v) && v; }
        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layer) { return new AnimatorStateInfo(); }
        internal override Component Copy() { return new Animator { speed = speed, enabled = enabled }; }
    }

    public class AudioClip : Object
    {
        public float length { get; private set; }
        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
        {
            return new AudioClip { name = name, length = (float)lengthSamples / frequency };
        }
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float pitch = 1f, volume = 1f;
        public readonly List<AudioClip> played = new List<AudioClip>();
        bool playing;
        float playStart;
        public bool isPlaying { get { return playing && (clip == null || Time.time - playStart < clip.length); } }
        bool Heard { get { return enabled && gameObject.activeInHierarchy; } }
        public void Play() { if (!Heard) return; playing = true; playStart = Time.time; played.Add(clip); }
        public void PlayDelayed(float delay) { Play(); }
        public void Stop() { playing = false; }
        public void PlayOneShot(AudioClip oneShot) { if (Heard) played.Add(oneShot); }
        internal override Component Copy() { return new AudioSource { clip = clip, pitch = pitch, volume = volume, enabled = enabled }; }
    }
}
