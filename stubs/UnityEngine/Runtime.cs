// Stand-in for Unity's engine: Time, Input, Application, Screen, Debug and the coroutine yield instructions.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class Time
    {
        public static float timeScale { get; set; } = 1f;
        // One frame is 1/60 s of real time, scaled.
        public static float deltaTime => timeScale / 60f;
        public static float fixedDeltaTime { get; set; } = 0.02f;
        public static float time { get; internal set; }
    }

    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public struct Touch
    {
        public Vector2 position { get; set; }
        public TouchPhase phase { get; set; }
    }

    public enum KeyCode
    {
        None = 0, Return = 13, Escape = 27, Space = 32,
    }

    // Touches and keys come from EngineHost (Touch/Release/PressKey).
    public static class Input
    {
        static readonly HashSet<KeyCode> pendingKeys = new HashSet<KeyCode>(), frameKeys = new HashSet<KeyCode>();
        enum HostTouchState { None, Pressed, Held, Released }
        static HostTouchState hostState;
        static float hostX;
        static Touch current;
        static int count;
        static Vector2 lastPos;

        internal static void Reset()
        {
            pendingKeys.Clear(); frameKeys.Clear();
            hostState = HostTouchState.None; count = 0; current = default;
        }
        internal static void HostTouch(float x)
        {
            hostX = x;
            if (hostState == HostTouchState.None || hostState == HostTouchState.Released) hostState = HostTouchState.Pressed;
        }
        internal static void HostRelease() { if (hostState != HostTouchState.None) hostState = HostTouchState.Released; }
        internal static void HostKey(KeyCode k) => pendingKeys.Add(k);

        internal static void BeginFrame()
        {
            frameKeys.Clear();
            frameKeys.UnionWith(pendingKeys);
            pendingKeys.Clear();
            // Touches in this stub always sit at half the screen's height, and only x comes from
            // the host, unlike Unity, which reports where the finger really is.
            var pos = new Vector2(hostX, Screen.height / 2f);
            switch (hostState)
            {
                case HostTouchState.Pressed:
                    current = new Touch { position = pos, phase = TouchPhase.Began };
                    count = 1;
                    hostState = HostTouchState.Held;
                    break;
                case HostTouchState.Held:
                    current = new Touch { position = pos, phase = TouchPhase.Moved };
                    count = 1;
                    break;
                case HostTouchState.Released:
                    current = new Touch { position = lastPos, phase = TouchPhase.Ended };
                    count = 1;
                    hostState = HostTouchState.None;
                    break;
                default:
                    count = 0;
                    break;
            }
            if (count > 0) lastPos = current.position;
        }
        internal static void EndFrame() { frameKeys.Clear(); }

        public static bool GetKeyDown(KeyCode key) => frameKeys.Contains(key);
        public static int touchCount => count;
        public static Touch GetTouch(int index)
        {
            if (index < 0 || index >= count) throw new ArgumentException("Index out of bounds.");
            return current;
        }
    }

    public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

    public static class Application
    {
        public static string persistentDataPath { get; internal set; } = "";
        public static string dataPath { get; internal set; } = "";
        public static string version { get; internal set; } = "";
        public static string identifier { get; } = "com.example.game";
        public static string productName { get; } = "Game";
        /// <summary>
        /// Always reports a local network in this stub, unlike Unity, which reports the device's
        /// actual connection state.
        /// </summary>
        public static NetworkReachability internetReachability => NetworkReachability.ReachableViaLocalAreaNetwork;

        // There is one scene, index 0.
        public static int loadedLevel => 0;
        // Reloads the scene at the end of the frame: scene objects go, the scene builder runs again.
        public static void LoadLevel(int index) => Player.RequestReload();

        // OnApplicationQuit on the scene's scripts, PlayerPrefs saved, the loop ends (at the end of the frame).
        public static void Quit() => Player.RequestQuit();
        /// <summary>
        /// Only prints the URL in this stub, unlike Unity, which opens it in the browser.
        /// </summary>
        public static void OpenURL(string url) => Console.WriteLine("OpenURL: " + url);
    }

    public static class Screen
    {
        /// <summary>
        /// The screen size is fixed at 720 by 1280 in this stub, unlike Unity, which reports the
        /// real display.
        /// </summary>
        public static int width => 720;
        public static int height => 1280;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
        public static void LogError(object message) => Console.WriteLine("Error: " + message);
        // As Unity's console shows it: "Type: message" and the script's stack (the reflection
        // frames that called the script are left out).
        public static void LogException(Exception e)
        {
            var lines = (e.StackTrace ?? "").Split('\n').TakeWhile(l => !l.Contains("System.Reflection."));
            Console.WriteLine(e.GetType().Name + ": " + e.Message + "\n" + string.Join("\n", lines).TrimEnd());
        }
        /// <summary>
        /// Draws nothing in this stub, unlike Unity, which draws the ray as a line in the Scene
        /// view.
        /// </summary>
        public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
    }

    public class YieldInstruction { }

    public sealed class Coroutine : YieldInstruction
    {
        internal readonly MonoBehaviour owner;
        internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        internal bool done;
        internal int yieldFrame = -1;
        internal float waitUntilTime;
        internal Coroutine waitFor;
        internal Coroutine(MonoBehaviour owner, IEnumerator routine) { this.owner = owner; stack.Push(routine); }
    }

    // Scaled time.
    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public abstract class CustomYieldInstruction : IEnumerator
    {
        public abstract bool keepWaiting { get; }
        public object Current => null;
        public bool MoveNext() => keepWaiting;
        public void Reset() { }
    }

    public sealed class WaitUntil : CustomYieldInstruction
    {
        readonly Func<bool> predicate;
        public WaitUntil(Func<bool> predicate) { this.predicate = predicate; }
        public override bool keepWaiting => !predicate();
    }

    public sealed class WaitWhile : CustomYieldInstruction
    {
        readonly Func<bool> predicate;
        public WaitWhile(Func<bool> predicate) { this.predicate = predicate; }
        public override bool keepWaiting => predicate();
    }
}
