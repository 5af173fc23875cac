// Stand-in for Unity's scene management (UnityEngine.SceneManagement): scenes are the ones the
// start registered with Host.RegisterScene, built in code.
namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; private set; }

        internal Scene(string name) { this.name = name; }

        public static bool operator ==(Scene a, Scene b) { return a.name == b.name; }
        public static bool operator !=(Scene a, Scene b) { return a.name != b.name; }
        public override bool Equals(object other) { return other is Scene s && s == this; }
        public override int GetHashCode() { return (name ?? "").GetHashCode(); }
    }

    public static class SceneManager
    {
        public static Scene GetActiveScene() { return new Scene(Host.activeScene); }

        // A scene that is not loaded is not valid, and equals no loaded one.
        public static Scene GetSceneByName(string name) { return new Scene(name == Host.activeScene ? name : ""); }

        // The scene replaces the current one at the start of the next frame.
        public static AsyncOperation LoadSceneAsync(string sceneName) { return Host.LoadSceneAsync(sceneName); }
    }
}
