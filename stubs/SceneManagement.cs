// Stand-in for Unity's UnityEngine.SceneManagement, not Unity: scenes are registered by the host
// under their build index and name, with the code that builds their objects.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.SceneManagement
{
    public class Scene
    {
        public string name;
        internal readonly List<GameObject> objects = new List<GameObject>();

        internal void Add(GameObject o)
        {
            o.scene = this;
            objects.Add(o);
        }
    }

    public static class SceneManager
    {
        static readonly Dictionary<int, (string name, Action build)> buildSettings = new Dictionary<int, (string, Action)>();
        internal static Scene activeScene, loading;
        static int? pending;

        public static void AddToBuild(int buildIndex, string name, Action build) => buildSettings[buildIndex] = (name, build);

        // As in Unity, the scene is loaded at the end of the frame.
        public static void LoadScene(int sceneBuildIndex) => pending = sceneBuildIndex;
        public static void LoadScene(string sceneName) => pending = buildSettings.First(s => s.Value.name == sceneName).Key;
        public static Scene GetActiveScene() => activeScene;

        // Destroys every object of the current scene and builds the new one.
        internal static void Flush()
        {
            while (pending is int index)
            {
                pending = null;
                foreach (GameObject o in activeScene?.objects ?? new List<GameObject>()) o.destroyed = true;
                activeScene = loading = new Scene { name = buildSettings[index].name };
                buildSettings[index].build();
                loading = null;
                PlayerLoop.Wake(activeScene.objects);
            }
        }
    }
}
