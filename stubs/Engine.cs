// A stand-in for the Unity engine, written for this project: the player loop that Unity runs, the
// scenes it loads and the pointer and key input it delivers. The host (example/) registers the scenes.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.EventSystems;

namespace UnityEngine
{
    public static class Engine
    {
        // the scenes by name: each builds its objects, as the Unity editor's scene files hold them
        public static readonly Dictionary<string, Action> Scenes = new Dictionary<string, Action>();
        public static string LoadedScene { get; private set; }

        // the root objects of the loaded scene; a prefab is an object that is taken out of it
        public static readonly List<GameObject> Scene = new List<GameObject>();

        internal static string Key, SceneToLoad;
        static double clock;
        static readonly List<(IEnumerator routine, double due)> coroutines = new List<(IEnumerator, double)>();

        // The active objects of the loaded scene, parents before their children.
        public static IEnumerable<GameObject> Active() => Active(Scene);

        static IEnumerable<GameObject> Active(IEnumerable<GameObject> objects) =>
            objects.Where(o => o.activeSelf).ToList().SelectMany(o => Active(o.transform.children.Select(t => t.gameObject)).Prepend(o));

        // One frame: Start on each behaviour whose object is active for the first time, then Update
        // on the active ones, then the coroutines whose wait has passed; a scene load comes last and is told.
        public static bool Frame(float deltaTime, string key = null)
        {
            Time.deltaTime = deltaTime;
            clock += deltaTime;
            Key = key;
            List<MonoBehaviour> behaviours = Active().SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
            foreach (MonoBehaviour behaviour in behaviours)
                if (!behaviour.started && behaviour.gameObject.activeInHierarchy)
                {
                    behaviour.started = true;
                    Call(behaviour, "Start");
                }
            foreach (MonoBehaviour behaviour in behaviours)
                if (behaviour.started && behaviour.gameObject.activeInHierarchy)
                    Call(behaviour, "Update");
            foreach (var coroutine in coroutines.Where(c => c.due <= clock + 1e-4).ToList())
            {
                coroutines.Remove(coroutine);
                Resume(coroutine.routine);
            }
            Key = null;
            return SceneToLoad != null && Load();
        }

        static void Call(MonoBehaviour behaviour, string method)
        {
            MethodInfo info = behaviour.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes);
            if (info != null)
                info.CreateDelegate<Action>(behaviour)();
        }

        static bool Load()
        {
            string name = SceneToLoad;
            SceneToLoad = null;
            if (!Scenes.TryGetValue(name, out Action build))
            {
                Console.WriteLine($"Scene '{name}' couldn't be loaded: no scene is registered under that name");
                return false;
            }
            Scene.Clear();
            coroutines.Clear();
            LoadedScene = name;
            build();
            return true;
        }

        // Runs the coroutine to its next yield; a WaitForSeconds holds it until that time has passed.
        internal static void Resume(IEnumerator routine)
        {
            if (routine.MoveNext())
                coroutines.Add((routine, clock + ((routine.Current as WaitForSeconds)?.seconds ?? 0)));
        }

        public static void Click(GameObject target)
        {
            foreach (IPointerClickHandler handler in target.components.OfType<IPointerClickHandler>().ToList())
                handler.OnPointerClick(new PointerEventData());
        }

        /// <summary>
        /// The whole drag, from begin to end with one delta, happens before the command's frame; in
        /// Unity, OnDrag comes once per moving frame between begin and end.
        /// </summary>
        public static void Drag(GameObject target, Vector2 delta)
        {
            var eventData = new PointerEventData { delta = delta };
            foreach (IBeginDragHandler handler in target.components.OfType<IBeginDragHandler>().ToList())
                handler.OnBeginDrag(eventData);
            foreach (IDragHandler handler in target.components.OfType<IDragHandler>().ToList())
                handler.OnDrag(eventData);
            foreach (IEndDragHandler handler in target.components.OfType<IEndDragHandler>().ToList())
                handler.OnEndDrag(eventData);
        }
    }
}
