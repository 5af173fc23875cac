// Stand-in for the Unity engine's sound, animation, camera, rendering, IMGUI and Android bridge
// (UnityEngine). Nothing is rendered or heard: what the player would see or hear is logged.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class AudioListener
    {
        public static float volume = 1f;
    }

    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool isPlaying { get; private set; }

        public void Play() { Sound(clip, "plays"); }
        public void PlayOneShot(AudioClip shot) { Sound(shot, "plays once"); }
        public void PlayDelayed(float delay) { Sound(clip, "plays in " + delay + " s"); }
        public void Pause() { isPlaying = false; Host.Log("Sound " + name + " paused"); }
        public void UnPause() { isPlaying = true; Host.Log("Sound " + name + " resumed"); }

        void Sound(AudioClip played, string how)
        {
            if (!enabled) { Host.Log("Can not play a disabled audio source " + name); return; }
            isPlaying = true;
            Host.Log("Sound " + name + " " + how + " " + (played == null ? "nothing" : played.name) + " at volume " + AudioListener.volume);
        }
    }

    public class Animator : Behaviour
    {
        readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
        readonly Dictionary<string, int> ints = new Dictionary<string, int>();

        public void SetTrigger(string trigger) { Host.Log("Animator " + name + " trigger " + trigger); }
        public void Play(string state) { Host.Log("Animator " + name + " plays " + state); }
        public void SetBool(string key, bool value) { bools[key] = value; }
        public bool GetBool(string key) { return bools.TryGetValue(key, out var v) && v; }
        public void SetInteger(string key, int value) { ints[key] = value; }
        public int GetInteger(string key) { return ints.TryGetValue(key, out var v) ? v : 0; }
    }

    public class Camera : Behaviour
    {
        public float orthographicSize = 5f;

        public static Camera main
        {
            get { return Host.Objects.Where(o => o.activeInHierarchy).Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled); }
        }
    }

    public class Sprite : Object { }

    public class Renderer : Component
    {
        public int sortingLayerID, sortingOrder;
    }

    public class ParticleSystem : Component { }

    public static class SortingLayer
    {
        static readonly List<string> layers = new List<string> { "Default" };

        public static int NameToID(string name)
        {
            if (!layers.Contains(name)) layers.Add(name);
            return layers.IndexOf(name);
        }
    }

    public static class GUILayout
    {
        public static void Label(string text) { }
        public static void BeginHorizontal() { }
        public static void EndHorizontal() { }

        // True in the frame where the host presses the button with this label.
        public static bool Button(string text)
        {
            if (Host.pendingGuiPress != text) return false;
            Host.pendingGuiPress = null;
            return true;
        }
    }

    // A Java object on the device: an intent keeps what it was given, and starting an activity
    // logs the intent.
    public class AndroidJavaObject
    {
        protected readonly string className;
        readonly Dictionary<string, object> state = new Dictionary<string, object>();

        public AndroidJavaObject(string className, params object[] args) { this.className = className; }

        public T Call<T>(string methodName, params object[] args)
        {
            if (methodName == "putExtra") state[(string)args[0]] = args[1];
            else state[methodName.StartsWith("set") ? methodName.Substring(3).ToLowerInvariant() : methodName] = args[0];
            return (T)(object)this;
        }

        public void Call(string methodName, params object[] args)
        {
            if (methodName == "startActivity") Host.Log("Started activity with " + args[0]);
        }

        public override string ToString()
        {
            return className + "{" + string.Join(", ", state.Select(kv => kv.Key + "=" + kv.Value)) + "}";
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }

        public T GetStatic<T>(string fieldName)
        {
            if (fieldName == "currentActivity") return (T)(object)new AndroidJavaObject("android.app.Activity");
            return (T)(object)(fieldName.StartsWith("ACTION_") ? "android.intent.action." + fieldName.Substring(7) : "android.intent.extra." + fieldName.Substring(6));
        }

        public T CallStatic<T>(string methodName, params object[] args)
        {
            var chooser = new AndroidJavaObject(className);
            chooser.Call<AndroidJavaObject>("setAction", "android.intent.action.CHOOSER");
            chooser.Call<AndroidJavaObject>("putExtra", "android.intent.extra.INTENT", args[0]);
            chooser.Call<AndroidJavaObject>("putExtra", "android.intent.extra.TITLE", args[1]);
            return (T)(object)chooser;
        }
    }
}
