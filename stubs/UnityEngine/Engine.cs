// Stand-in for the Unity engine, not Unity's code: time, input, screen, application, log, animation,
// sound and art. There is no renderer, sound device or animation graph: sprites, clips and materials
// are named placeholders, an Animator remembers the state it last played and an AudioSource
// whether its clip is still playing.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
    public static class Time {
        public static float deltaTime => EngineHost.frameTime;
        public static float fixedDeltaTime => EngineHost.frameTime;
    }

    public enum KeyCode { None, Return, Escape, Space, UpArrow, DownArrow, RightArrow, LeftArrow, A, D, S, W }

    /// <summary>The keys the host holds this frame and held the frame before.</summary>
    public static class Input {
        static HashSet<KeyCode> now = new HashSet<KeyCode>(), before = new HashSet<KeyCode>();

        internal static void Advance(HashSet<KeyCode> held) {
            before = now;
            now = new HashSet<KeyCode>(held);
        }

        public static bool GetKey(KeyCode key) => now.Contains(key);
        public static bool GetKeyDown(KeyCode key) => now.Contains(key) && !before.Contains(key);
        public static bool GetKeyUp(KeyCode key) => !now.Contains(key) && before.Contains(key);

        /// <summary>-1, 0 or 1 from the arrows or A/D ("Horizontal") and W/S ("Vertical").</summary>
        public static float GetAxis(string axisName) {
            bool horizontal = axisName == "Horizontal";
            if (!horizontal && axisName != "Vertical") throw new ArgumentException("Input Axis " + axisName + " is not setup.");
            bool plus = horizontal ? GetKey(KeyCode.RightArrow) || GetKey(KeyCode.D) : GetKey(KeyCode.UpArrow) || GetKey(KeyCode.W);
            bool minus = horizontal ? GetKey(KeyCode.LeftArrow) || GetKey(KeyCode.A) : GetKey(KeyCode.DownArrow) || GetKey(KeyCode.S);
            return (plus ? 1 : 0) - (minus ? 1 : 0);
        }
    }

    public static class Screen {
        public static int width { get; private set; }
        public static int height { get; private set; }

        public static void SetResolution(int width, int height, bool fullscreen) {
            Screen.width = width;
            Screen.height = height;
        }
    }

    public static class Application {
        public static bool isPlaying => EngineHost.playing;
        public static void Quit() => EngineHost.quitRequested = true;
    }

    public static class Debug {
        /// <summary>The console is standard error, so it stays apart from what the screen shows.</summary>
        public static void Log(object message) => Console.Error.WriteLine(message);
    }

    public class Animator : Behaviour {
        public float speed = 1;
        /// <summary>Stand-in's own: the state last played.</summary>
        public string state { get; private set; }
        public void Play(string stateName) => state = stateName;
        /// <summary>Stand-in's own: the trigger last set; no animation graph takes it.</summary>
        public string trigger { get; private set; }
        public void SetTrigger(string name) => trigger = name;
    }

    public class AudioClip : Object {
        internal readonly float length;
        /// <summary>Stand-in's own: a named placeholder clip of the given length in seconds.</summary>
        public AudioClip(string name, float length) { this.name = name; this.length = length; }
    }

    public class AudioSource : Behaviour {
        public AudioClip clip;
        float startTime = float.NegativeInfinity;

        public bool isPlaying => clip && EngineHost.time < startTime + clip.length;
        public void Play() => startTime = EngineHost.time;
        public void Stop() => startTime = float.NegativeInfinity;
        /// <summary>No sound device: the one-shot is not heard and leaves the source as it was.</summary>
        public void PlayOneShot(AudioClip clip) { }
    }

    public class Sprite : Object {
        /// <summary>Stand-in's own: a blank named placeholder.</summary>
        public Sprite(string name) => this.name = name;
    }

    public class Material : Object {
        public Color color;
        public Vector2 mainTextureOffset;
    }

    public class Renderer : Component {
        Material own;
        /// <summary>This renderer's own material.</summary>
        public Material material { get => own ??= new Material(); set => own = value; }
    }

    public class MeshRenderer : Renderer { }

    public class SpriteRenderer : Renderer {
        public Sprite sprite;
    }

    public class TextAsset : Object {
        public TextAsset(string text) => this.text = text;
        public string text { get; }
    }

    public class WaitForSeconds {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    public class WaitUntil {
        internal readonly Func<bool> predicate;
        public WaitUntil(Func<bool> predicate) => this.predicate = predicate;
    }
}
