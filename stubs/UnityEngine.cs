// A stand-in for the Unity engine, written for this project: the objects, components and values
// that the game's scripts and the example use, doing the same work in plain C#. It is not Unity.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        // Copies the object with its children and components; references inside the copy point at the copies.
        public static GameObject Instantiate(GameObject original, Transform parent = null)
        {
            var copies = new Dictionary<Object, Object>();
            // The copy keeps the original's name. Unity adds "(Clone)" to the name of the copied
            // root.
            GameObject clone = Copy(original, copies);
            // Only public instance fields are carried over. Unity copies every serialized field,
            // including private fields marked for serialization.
            foreach (KeyValuePair<Object, Object> pair in copies)
                if (pair.Key is Component)
                    foreach (FieldInfo field in pair.Key.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
                    {
                        object value = field.GetValue(pair.Key);
                        field.SetValue(pair.Value, value is Object o && copies.TryGetValue(o, out Object copy) ? copy : value);
                    }
            clone.transform.parent = parent;
            return clone;
        }

        static GameObject Copy(GameObject original, Dictionary<Object, Object> copies)
        {
            var clone = new GameObject(original.name) { tag = original.tag };
            clone.SetActive(original.activeSelf);
            copies[original] = clone;
            foreach (Component component in original.components)
                copies[component] = clone.AddComponent(component.GetType());
            foreach (Transform child in original.transform.children)
                Copy(child.gameObject, copies).transform.parent = clone.transform;
            return clone;
        }

        public static void Destroy(GameObject obj)
        {
            // Unity destroys the object and its components after the current Update loop. Here it
            // is only detached at once from its parent and from the scene's roots, so it and its
            // children stop being active but keep their components.
            obj.transform.parent = null;
            Engine.Scene.Remove(obj);
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public bool activeSelf { get; private set; } = true;
        internal readonly List<Component> components = new List<Component>();

        public GameObject(string name = "New Game Object", params Type[] components)
        {
            this.name = name;
            AddComponent(typeof(Transform));
            foreach (Type type in components)
                AddComponent(type);
            Engine.Scene.Add(this);
        }

        public Transform transform => (Transform)components[0];

        // A prefab, or an object of a scene that has been replaced, is not active in the hierarchy.
        public bool activeInHierarchy => activeSelf && (transform.parent == null ? Engine.Scene.Contains(this) : transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value) => activeSelf = value;

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        // A Transform that is added (a RectTransform) takes the place of the one the object has.
        internal Component AddComponent(Type type)
        {
            var component = (Component)Activator.CreateInstance(type);
            component.gameObject = this;
            if (component is Transform && components.Count > 0)
                components[0] = component;
            else
                components.Add(component);
            return component;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public static GameObject Find(string name) => Engine.Active().FirstOrDefault(o => o.name == name);

        /// <summary>
        /// A tag that no active object carries gives an empty array here, even an undefined one.
        /// Unity throws for a tag that is not defined in the project.
        /// </summary>
        public static GameObject[] FindGameObjectsWithTag(string tag) => Engine.Active().Where(o => o.tag == tag).ToArray();
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Transform : Component
    {
        public Vector3 position;
        internal readonly List<Transform> children = new List<Transform>();
        Transform parentTransform;

        // An object with no parent is a root of the loaded scene.
        public Transform parent
        {
            get => parentTransform;
            set
            {
                if (parentTransform != null) parentTransform.children.Remove(this); else Engine.Scene.Remove(gameObject);
                parentTransform = value;
                if (value != null) value.children.Add(this); else Engine.Scene.Add(gameObject);
            }
        }

        public Transform GetChild(int index) => children[index];
    }

    public class RectTransform : Transform
    {
        public Vector2 anchoredPosition
        {
            get => new Vector2(position.x, position.y);
            set => position = new Vector3(value.x, value.y, position.z);
        }
    }

    public class MonoBehaviour : Component
    {
        internal bool started;
        public void StartCoroutine(IEnumerator routine) => Engine.Resume(routine);
    }

    public class ScriptableObject : Object { }
    public class Sprite : Object { }
    public class AudioClip : Object { }
    public class Texture2D : Object { }

    public class SpriteRenderer : Component
    {
        public Sprite sprite;
    }

    public class Canvas : Component
    {
        public float scaleFactor = 1;
    }

    public class Collider : Component { }

    public class BoxCollider : Collider
    {
        public Vector3 center;
        public Vector3 size = new Vector3(1, 1, 1);
    }

    public struct RaycastHit
    {
        public Collider collider;
    }

    public static class Physics
    {
        // The nearest active BoxCollider that the ray meets within maxDistance.
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
        {
            // Only BoxColliders are tested, and their rotation and scale are ignored. A ray
            // starting inside a box hits it at distance 0 here, while Unity does not report
            // colliders that contain the ray's origin.
            hitInfo = default;
            float nearest = maxDistance;
            foreach (GameObject o in Engine.Active())
            {
                BoxCollider box = o.GetComponent<BoxCollider>();
                if (box == null) continue;
                Vector3 center = o.transform.position + box.center;
                float enter = 0, exit = nearest;
                for (int axis = 0; axis < 3; axis++)
                {
                    // how far along the ray it crosses the box's two faces across this axis
                    float low = center[axis] - box.size[axis] / 2 - origin[axis];
                    float high = center[axis] + box.size[axis] / 2 - origin[axis];
                    if (direction[axis] == 0)
                    {
                        if (low > 0 || high < 0) exit = -1;
                        continue;
                    }
                    enter = Math.Max(enter, Math.Min(low, high) / direction[axis]);
                    exit = Math.Min(exit, Math.Max(low, high) / direction[axis]);
                }
                if (enter <= exit)
                {
                    nearest = enter;
                    hitInfo.collider = box;
                }
            }
            return hitInfo.collider != null;
        }
    }

    public class AudioSource : Component
    {
        public AudioClip clip;
        public void Play() => PlayOneShot(clip);
        public void PlayOneShot(AudioClip clip) => Console.WriteLine("Sound: " + clip.name);
    }

    public class WaitForSeconds
    {
        public readonly float seconds;
        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
        public static Vector2 operator +(Vector2 a, Vector2 b) => new Vector2(a.x + b.x, a.y + b.y);
        public static Vector2 operator /(Vector2 a, float d) => new Vector2(a.x / d, a.y / d);
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public float this[int axis] => axis == 0 ? x : axis == 1 ? y : z;
        public static Vector3 forward => new Vector3(0, 0, 1);
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
        public override string ToString() => $"({x:F2}, {y:F2}, {z:F2})";
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
    }

    public static class Random
    {
        static readonly System.Random generator = new System.Random();
        public static int Range(int minInclusive, int maxExclusive) => generator.Next(minInclusive, maxExclusive);
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);

        // Unity draws this line in the editor's Scene view; there is no Scene view here.
        public static void DrawRay(Vector3 start, Vector3 dir) { }
    }

    // Kept while the program runs.
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, int> values = new Dictionary<string, int>();
        public static int GetInt(string key) => values.TryGetValue(key, out int value) ? value : 0;
        public static void SetInt(string key, int value) => values[key] = value;
    }

    public enum KeyCode { Space }

    public static class Input
    {
        public static bool GetKeyDown(string name) => Engine.Key == name;
        public static bool GetKeyDown(KeyCode key) => GetKeyDown(key.ToString().ToLowerInvariant());
    }
}
