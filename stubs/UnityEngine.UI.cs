// Stand-in for Unity's UI button and scene manager.
using System;

namespace UnityEngine.UI
{
    public class Button : Behaviour
    {
        public Action onClick;
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static void LoadScene(string sceneName)
        {
            Engine.Unload();
            Console.WriteLine("Scene loaded: " + sceneName);
        }
    }
}
