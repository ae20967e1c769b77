// Stand-in for the Unity engine, which cannot run here: the engine's own host part, the frame loop
// and the scene list. The whole of Host is stand-in only: the start and the tests drive it.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
    public static class Host
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        private static readonly Dictionary<int, Action> sceneBuilders = new Dictionary<int, Action>();
        internal static int activeSceneIndex;

        /// <summary>
        /// What the scene file of this build index holds: a builder that creates its objects.
        /// </summary>
        public static void RegisterScene(int buildIndex, Action build)
        {
            sceneBuilders[buildIndex] = build;
        }

        /// <summary>
        /// One frame: Awake, then Start, once each; Update, then OnRenderObject, on every enabled
        /// script of an active object. The scripts' own, often private, methods are called by name,
        /// as the engine does.
        /// </summary>
        public static void RunFrame()
        {
            MonoBehaviour[] scripts = objects.SelectMany(o => o.components.OfType<MonoBehaviour>()).ToArray();
            foreach (MonoBehaviour script in scripts.Where(s => !s.awoken && s.gameObject.activeInHierarchy))
            {
                script.awoken = true;
                Call(script, "Awake");
            }
            foreach (MonoBehaviour script in scripts.Where(s => !s.started && s.isActiveAndEnabled))
            {
                if (script)
                {
                    script.started = true;
                    Call(script, "Start");
                }
            }
            foreach (string message in new[] { "Update", "OnRenderObject" })
            {
                foreach (MonoBehaviour script in scripts.Where(s => s.started))
                {
                    if (script && script.isActiveAndEnabled)
                    {
                        Call(script, message);
                    }
                }
            }
        }

        /// <summary>
        /// Ends the running scene and forgets every registered builder.
        /// </summary>
        public static void Reset()
        {
            EndScene();
            sceneBuilders.Clear();
            activeSceneIndex = 0;
        }

        internal static void LoadScene(int buildIndex)
        {
            EndScene();
            activeSceneIndex = buildIndex;
            Action build;
            if (sceneBuilders.TryGetValue(buildIndex, out build))
            {
                build();
            }
        }

        private static void EndScene()
        {
            GameObject[] ending = objects.ToArray();
            objects.Clear();
            foreach (MonoBehaviour script in ending.SelectMany(o => o.components.OfType<MonoBehaviour>()).Where(s => s.awoken))
            {
                Call(script, "OnDestroy");
            }
            foreach (GameObject gameObject in ending)
            {
                gameObject.destroyed = true;
                gameObject.components.ForEach(c => c.destroyed = true);
            }
        }

        private static void Call(MonoBehaviour script, string message)
        {
            for (Type type = script.GetType(); type != typeof(MonoBehaviour); type = type.BaseType)
            {
                MethodInfo method = type.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
                if (method != null)
                {
                    try
                    {
                        method.Invoke(script, null);
                    }
                    catch (TargetInvocationException e)
                    {
                        ExceptionDispatchInfo.Capture(e.InnerException).Throw();
                    }
                    return;
                }
            }
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public int buildIndex { get; internal set; }
    }

    public static class SceneManager
    {
        /// <summary>
        /// Ends the running scene's objects at once and builds the scene of this build index.
        /// </summary>
        public static void LoadScene(int sceneBuildIndex)
        {
            Host.LoadScene(sceneBuildIndex);
        }

        public static Scene GetActiveScene()
        {
            return new Scene { buildIndex = Host.activeSceneIndex };
        }
    }
}
