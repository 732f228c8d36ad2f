// Stand-in for the Unity engine: the frame loop, scene loading and the UI text, for a host to drive.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// The live scene and the frame step: Start, physics, Update, then destroys and scene loads.
    /// </summary>
    public static class Engine
    {
        public static List<GameObject> objects = new List<GameObject>();
        public static Dictionary<string, Action> sceneBuilders = new Dictionary<string, Action>();
        public static string sceneName;
        internal static string sceneToLoad;
        internal static List<Object> destroyed = new List<Object>();
        private static HashSet<Component> started = new HashSet<Component>();

        /// <summary>
        /// Runs one frame of the given length with these keys and mouse buttons pressed in it.
        /// </summary>
        public static void Step(float deltaTime, params KeyCode[] keys)
        {
            Time.deltaTime = deltaTime;
            Input.pressed = keys;
            foreach (MonoBehaviour script in Scripts().Where(started.Add))
            {
                Call(script, "Start", null);
            }
            Physics2D.Simulate(deltaTime);
            foreach (MonoBehaviour script in Scripts())
            {
                Call(script, "Update", null);
            }
            objects.RemoveAll(destroyed.Contains);
            destroyed.Clear();
            if (sceneToLoad != null)
            {
                objects.Clear();
                started.Clear();
                Physics2D.contacts.Clear();
                sceneName = sceneToLoad;
                sceneToLoad = null;
                if (sceneBuilders.TryGetValue(sceneName, out Action build))
                {
                    build();
                }
            }
        }

        /// <summary>
        /// Calls the method of that name, public or not, on each script of the object.
        /// </summary>
        internal static void Send(GameObject target, string method, object argument)
        {
            foreach (MonoBehaviour script in target.components.OfType<MonoBehaviour>().ToArray())
            {
                Call(script, method, argument);
            }
        }

        private static void Call(MonoBehaviour script, string method, object argument)
        {
            MethodInfo found = script.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            found?.Invoke(script, argument == null ? null : new[] { argument });
        }

        private static MonoBehaviour[] Scripts()
        {
            return objects.SelectMany(o => o.components).OfType<MonoBehaviour>().ToArray();
        }
    }

    namespace SceneManagement
    {
        /// <summary>
        /// Loads a scene by name at the end of the frame.
        /// </summary>
        public static class SceneManager
        {
            public static void LoadScene(string sceneName)
            {
                Engine.sceneToLoad = sceneName;
            }
        }
    }

    namespace UI
    {
        /// <summary>
        /// A line of text on screen.
        /// </summary>
        public class Text : Component
        {
            public string text;
        }
    }
}
