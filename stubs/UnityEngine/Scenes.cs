// Stand-in for the Unity engine, written from what the game's scripts call: UI images and text,
// and scenes loaded by build index through the host's builders. It is not Unity.
using System;
using System.Collections.Generic;

namespace UnityEngine.UI
{
    public class Image : Behaviour
    {
        public Sprite sprite;
    }

    public class Text : Behaviour
    {
        public string text;
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public int buildIndex;
    }

    public static class SceneManager
    {
        static readonly Dictionary<int, Action> builders = new Dictionary<int, Action>();
        static int active, pending = -1;

        // Para el anfitrion: quien arma los objetos de cada escena
        public static void Register(int buildIndex, Action build) => builders[buildIndex] = build;
        public static void LoadScene(int sceneBuildIndex) => pending = sceneBuildIndex;
        public static Scene GetActiveScene() => new Scene { buildIndex = active };

        // Al final del cuadro se va toda la escena y se arma la nueva
        internal static void Load()
        {
            if (pending < 0)
            {
                return;
            }
            Engine.objects.Clear();
            Engine.coroutines.Clear();
            Physics.touching.Clear();
            active = pending;
            pending = -1;
            builders[active]();
        }
    }
}
