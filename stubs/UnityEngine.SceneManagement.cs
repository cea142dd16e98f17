// Stand-in for the Unity engine: the members of UnityEngine.SceneManagement that the game's scripts
// call. Scenes are not loaded here; a load unloads the objects of the scene that was open and says
// which scene was asked for.
using System;

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode
    {
        Single
    }

    public static class SceneManager
    {
        public static void LoadScene(string sceneName, LoadSceneMode mode)
        {
            Player.Objects.Clear();
            Console.WriteLine("Scene loaded: " + sceneName);
        }
    }
}
