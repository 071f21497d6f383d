// Stand-in for the Unity engine (not Unity itself): the scene list that the host gives in build order.
// Loading a scene makes it active and removes the old one's objects; scene content is not written.
using System;

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public int buildIndex { get; internal set; }
        public string name { get; internal set; }
    }

    public static class SceneManager
    {
        static string[] scenes = { "" };
        static int active;

        // The game starts in the first scene.
        public static void SetScenes(params string[] names)
        {
            scenes = names;
            LoadScene(0);
        }

        public static Scene GetActiveScene() => new Scene { buildIndex = active, name = scenes[active] };

        public static void LoadScene(int sceneBuildIndex)
        {
            active = sceneBuildIndex;
            foreach (GameObject g in GameObject.live.ToArray())
            {
                g.Remove();
            }
        }

        public static void LoadScene(string sceneName)
        {
            LoadScene(Array.IndexOf(scenes, sceneName));
        }
    }
}
