// Stand-in for the engine's scene loading (not the engine): a load ends the running scene and
// makes the loaded one active; the host builds its objects and is told of each load.
using System;

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
        public int buildIndex { get; internal set; }
    }

    public static class SceneManager
    {
        static Scene active;

        /// <summary>HOST: the scenes' names by build index, as the build settings list them.</summary>
        public static string[] names = new string[0];

        /// <summary>HOST: told of each load, a reload of the same scene included.</summary>
        public static Action<Scene> loaded;

        public static Scene GetActiveScene() => active;

        public static void LoadScene(int buildIndex) =>
            Load(buildIndex, buildIndex >= 0 && buildIndex < names.Length ? names[buildIndex] : "");

        public static void LoadScene(string sceneName) => Load(Array.IndexOf(names, sceneName), sceneName);

        static void Load(int buildIndex, string sceneName)
        {
            Engine.EndScene();
            active = new Scene { buildIndex = buildIndex, name = sceneName };
            loaded?.Invoke(active);
        }
    }
}
