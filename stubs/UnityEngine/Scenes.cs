// Stand-in for the Unity engine: scenes, sprites and the UI button. Scenes are built by code the host registers.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class SpriteRenderer : Component
    {
        public Sprite sprite;
    }

    public class Sprite : Object
    {
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
    }

    public static class SceneManager
    {
        static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();
        static Scene active;

        public static void Register(string sceneName, Action build)
        {
            builders[sceneName] = build;
        }

        public static Scene GetActiveScene()
        {
            return active;
        }

        public static void LoadScene(string sceneName)
        {
            // Clears and rebuilds the scene at once, whereas Unity completes LoadScene in the next
            // frame.
            GameObject.scene.Clear();
            active = new Scene { name = sceneName };
            if (builders.TryGetValue(sceneName, out var build))
            {
                build();
            }
        }
    }
}

namespace UnityEngine.UI
{
    public class Button : Component
    {
        public ButtonClickedEvent onClick = new ButtonClickedEvent();

        public class ButtonClickedEvent
        {
            Action listeners;

            public void AddListener(Action call)
            {
                listeners += call;
            }

            public void Invoke()
            {
                listeners?.Invoke();
            }
        }
    }
}
