// Stand-in for the Unity engine's object model: Object, GameObject, Component, Transform,
// Behaviour and MonoBehaviour, with the lookups the game's scripts make. The scene holds what the
// scripts look up: GameObject.Find adds an empty object when none has that name, and GetComponent
// adds the component when the object lacks it.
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

        public static void Destroy(Object obj)
        {
            // Unity waits until the end of the frame to destroy, and destroys the children too;
            // this stub removes the object or component at once and calls no OnDestroy.
            if (obj is GameObject go) Engine.Remove(go);
            else if (obj is Component c && c.gameObject != null) c.gameObject.RemoveComponent(c);
        }

        public static Object Instantiate(Object original)
        {
            // The copy here has only the name with "(Clone)", the tag, the position and the
            // angles, and no components; Unity copies every component, and it can also copy a lone
            // component, which throws here.
            if (original is GameObject go) return go.Clone();
            throw new ArgumentException("The Object you want to instantiate is null.");
        }

        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            // The rotation argument is ignored, while Unity applies it to the copy.
            Object copy = Instantiate(original);
            ((GameObject)copy).transform.position = position;
            return copy;
        }

        public static T FindObjectOfType<T>() where T : Object
        {
            // Inactive objects and disabled components are matched here too; Unity's
            // FindObjectOfType skips them.
            foreach (GameObject go in Engine.Objects)
                foreach (Component c in go.Components)
                    if (c is T t) return t;
            return null;
        }

        public override string ToString() { return name; }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> Components = new List<Component>();
        internal bool destroyed;
        private bool _active = true;
        public string tag = "Untagged";
        public readonly Transform transform;

        public GameObject(string name) : this(name, true) { }

        internal GameObject(string name, bool inScene)
        {
            this.name = name;
            transform = new Transform { gameObject = this, name = name };
            Components.Add(transform);
            if (inScene) Engine.Add(this);
        }

        public bool activeSelf { get { return _active; } }
        public bool activeInHierarchy { get { return _active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
        public bool active { get { return _active; } set { SetActive(value); } }
        internal bool InScene { get { return !destroyed && Engine.Objects.Contains(this); } }

        public void SetActive(bool value)
        {
            if (_active == value) return;
            _active = value;
            foreach (Behaviour b in Components.OfType<Behaviour>().ToArray())
                if (b.enabled && InScene) Engine.Call(b, value ? "OnEnable" : "OnDisable");
        }

        public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }

        public Component GetComponent(string type)
        {
            Type t = System.Runtime.Loader.AssemblyLoadContext.GetLoadContext(typeof(GameObject).Assembly).Assemblies
                .Select(a => a.GetType(type) ?? a.GetType("UnityEngine." + type)).FirstOrDefault(x => x != null);
            return t == null ? null : GetComponent(t);
        }

        public Component GetComponent(Type type)
        {
            foreach (Component c in Components)
                if (type.IsInstanceOfType(c)) return c;
            // Unity returns null when the object lacks the component; this stub adds one instead.
            return AddComponent(type);
        }

        /// <summary>
        /// Children are not searched here, and a missing component is added, as in GetComponent.
        /// </summary>
        public T GetComponentInChildren<T>() { return GetComponent<T>(); }

        /// <summary>The components of that type the object has, adding none.</summary>
        public T[] GetComponents<T>() { return Components.OfType<T>().ToArray(); }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

        public Component AddComponent(Type type)
        {
            Component c = (Component)Activator.CreateInstance(type);
            c.gameObject = this;
            c.name = name;
            Components.Add(c);
            if (c is Behaviour b && _active && InScene) Engine.Call(b, "OnEnable");
            return c;
        }

        internal void RemoveComponent(Component c)
        {
            if (c is Behaviour b && b.enabled && _active && InScene) Engine.Call(b, "OnDisable");
            Components.Remove(c);
        }

        /// <summary>Returns the object of that name, adding an empty one when there is none.</summary>
        public static GameObject Find(string name)
        {
            // Unity returns null when no active object has the name, and it skips inactive
            // objects; this stub matches inactive ones too.
            return Engine.Objects.FirstOrDefault(g => g.name == name) ?? new GameObject(name);
        }

        /// <summary>The active objects that carry the tag, in the order they were made.</summary>
        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            // A tag that is not defined gives an empty array here; Unity throws.
            return Engine.Objects.Where(g => g.activeInHierarchy && g.tag == tag).ToArray();
        }

        internal GameObject Clone()
        {
            GameObject copy = new GameObject(name + "(Clone)") { tag = tag };
            copy.transform.position = transform.position;
            copy.transform.eulerAngles = transform.eulerAngles;
            return copy;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public Transform transform { get { return gameObject.transform; } }
        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
        public Component GetComponent(string type) { return gameObject.GetComponent(type); }
        public T GetComponentInChildren<T>() { return gameObject.GetComponentInChildren<T>(); }
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Vector3 eulerAngles;
        public Transform parent;

        public void Rotate(Vector3 euler)
        {
            // The angles are added axis by axis, and the % remainder keeps their sign, so -30
            // stays -30; Unity composes rotations and reports eulerAngles between 0 and 360.
            eulerAngles = new Vector3((eulerAngles.x + euler.x) % 360f, (eulerAngles.y + euler.y) % 360f, (eulerAngles.z + euler.z) % 360f);
        }
    }

    public class RectTransform : Transform
    {
        public enum Axis { Horizontal, Vertical }
        public Vector2 anchorMax;
        public Vector2 offsetMax;
        public Vector2 offsetMin;
        /// <summary>
        /// This stub does nothing, while Unity resizes the rectangle along the axis.
        /// </summary>
        public void SetSizeWithCurrentAnchors(Axis axis, float size) { }
    }

    public class Behaviour : Component
    {
        private bool _enabled = true;
        internal bool started;

        public bool enabled
        {
            get { return _enabled; }
            set
            {
                if (_enabled == value) return;
                _enabled = value;
                if (gameObject != null && gameObject.activeSelf && gameObject.InScene) Engine.Call(this, value ? "OnEnable" : "OnDisable");
            }
        }
    }

    public class YieldInstruction { }

    public sealed class WaitForEndOfFrame : YieldInstruction { }

    public class AsyncOperation : YieldInstruction
    {
        public bool isDone;
        public float progress;
    }

    public sealed class Coroutine : YieldInstruction
    {
        internal IEnumerator routine;
        internal MonoBehaviour owner;
    }

    public class MonoBehaviour : Behaviour
    {
        public Coroutine StartCoroutine(string methodName)
        {
            MethodInfo m = Engine.FindMethod(GetType(), methodName);
            return StartCoroutine((IEnumerator)m.Invoke(this, null));
        }

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            Coroutine c = new Coroutine { routine = routine, owner = this };
            Engine.Step(c);
            return c;
        }

        public static void print(object message) { Debug.Log(message); }
    }

    public class Canvas : Behaviour { }

    public class Collider : Component { }

    public class Camera : Behaviour
    {
        public float orthographicSize = 5f;

        public static Camera main
        {
            get
            {
                GameObject go = Engine.Objects.FirstOrDefault(g => g.activeSelf && g.tag == "MainCamera");
                return go == null ? null : go.GetComponent<Camera>();
            }
        }

        /// <summary>A ray from the camera through the screen point, for a perspective camera.</summary>
        public Ray ScreenPointToRay(Vector3 position)
        {
            float pitch = transform.eulerAngles.x * (float)Math.PI / 180f;
            float yaw = transform.eulerAngles.y * (float)Math.PI / 180f;
            Vector3 forward = new Vector3(Mathf.Sin(yaw) * Mathf.Cos(pitch), -Mathf.Sin(pitch), Mathf.Cos(yaw) * Mathf.Cos(pitch));
            Vector3 right = new Vector3(Mathf.Cos(yaw), 0, -Mathf.Sin(yaw));
            Vector3 up = new Vector3(Mathf.Sin(pitch) * Mathf.Sin(yaw), Mathf.Cos(pitch), Mathf.Sin(pitch) * Mathf.Cos(yaw));
            // The vertical field of view is fixed at 60 degrees; Unity uses the camera's own field
            // of view and also handles orthographic cameras.
            float tan = (float)Math.Tan(Math.PI / 6);
            float nx = (position.x / Screen.width * 2f - 1f) * tan * Screen.width / Screen.height;
            float ny = (position.y / Screen.height * 2f - 1f) * tan;
            return new Ray(transform.position, forward + right * nx + up * ny);
        }
    }

    /// <summary>Plays nothing: a play is logged to stderr with the object's name and lasts two seconds.</summary>
    public class AudioSource : Behaviour
    {
        private float until = -1f;
        public bool isPlaying { get { return Time.time < until; } }

        public void Play()
        {
            until = Time.time + 2f;
            Debug.Log("sound: " + name);
        }
    }

    public class Animation : Behaviour
    {
        public bool isPlaying;
        /// <summary>
        /// Nothing sets isPlaying back to false, while Unity's animation stops when its clip ends.
        /// </summary>
        public void Play() { isPlaying = true; }
    }
}
