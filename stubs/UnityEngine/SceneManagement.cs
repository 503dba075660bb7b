// Stand-in for the Unity engine: scenes are built by builders registered under their names.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class AsyncOperation : YieldInstruction
    {
        public float progress { get; internal set; }
        public bool isDone { get; internal set; }
        public bool allowSceneActivation { get; set; } = true;
        public event Action<AsyncOperation> completed;
        internal void Complete() { progress = 1f; isDone = true; completed?.Invoke(this); }
    }
}

namespace UnityEngine.SceneManagement
{
    /// <summary>
    /// Only Single exists here; Unity also has Additive, so no scene can be loaded on top of
    /// another.
    /// </summary>
    public enum LoadSceneMode { Single }

    public struct Scene
    {
        internal static readonly Scene DontDestroy = new Scene { name = "DontDestroyOnLoad" };
        public string name { get; internal set; }
        public GameObject[] GetRootGameObjects()
        {
            string n = name;
            return GameObject.all.Where(g => !g.destroyed && g.transform.parent == null && g.scene.name == n).ToArray();
        }
        /// <summary>
        /// Scenes count as equal by name alone here, whereas Unity compares scene handles.
        /// </summary>
        public static bool operator ==(Scene a, Scene b) { return a.name == b.name; }
        public static bool operator !=(Scene a, Scene b) { return a.name != b.name; }
        public override bool Equals(object o) { return o is Scene s && s == this; }
        public override int GetHashCode() { return (name ?? "").GetHashCode(); }
    }

    public static class SceneManager
    {
        static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();
        internal static Scene activeScene = new Scene { name = "" };
        static string pendingScene;
        static readonly List<(AsyncOperation op, string scene)> loading = new List<(AsyncOperation, string)>();
        public static event Action<Scene, LoadSceneMode> sceneLoaded;

        /// <summary>Registers the builder of a scene (stand-in only; the example and tests do this, as Unity's build settings would).</summary>
        public static void Register(string sceneName, Action builder)
        {
            builders[sceneName] = builder;
        }

        public static Scene GetActiveScene() { return activeScene; }

        public static void LoadScene(string sceneName) { pendingScene = sceneName; }

        public static AsyncOperation LoadSceneAsync(string sceneName)
        {
            var op = new AsyncOperation();
            loading.Add((op, sceneName));
            return op;
        }

        /// <summary>At the end of a frame: advances async loads and switches to a requested scene.</summary>
        internal static void ProcessPending()
        {
            foreach (var (op, scene) in loading.ToArray())
            {
                // Progress climbs in fixed steps of 0.15 per frame, capped at 0.9, and the scene
                // loads on a later frame once activation is allowed; Unity's progress instead
                // follows the real loading work.
                if (op.progress < 0.9f) op.progress = Math.Min(0.9f, op.progress + 0.15f);
                else if (op.allowSceneActivation)
                {
                    loading.Remove((op, scene));
                    Load(scene);
                    op.Complete();
                }
            }
            if (pendingScene != null)
            {
                string scene = pendingScene;
                pendingScene = null;
                Load(scene);
            }
        }

        /// <summary>Destroys the old scene's objects (but those kept with DontDestroyOnLoad) and builds the new one.</summary>
        public static void Load(string sceneName)
        {
            if (!builders.TryGetValue(sceneName, out Action builder))
                throw new ArgumentException("Scene '" + sceneName + "' couldn't be loaded because it has not been added to the build settings");
            foreach (GameObject go in GameObject.all.ToArray())
                if (!go.destroyed && go.transform.parent == null && go.scene.name != Scene.DontDestroy.name)
                    PlayerLoop.DestroyNow(go);
            activeScene = new Scene { name = sceneName };
            SceneWiring.Build(builder);
            sceneLoaded?.Invoke(activeScene, LoadSceneMode.Single);
        }

        internal static void ResetScenes()
        {
            activeScene = new Scene { name = "" };
            pendingScene = null;
            loading.Clear();
        }
    }
}
