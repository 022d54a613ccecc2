// Stand-in for the Unity engine (UnityEngine), which is not on these machines and is not rebuilt:
// only the members that the scripts in src/ call, with plain behaviour and no rendering, physics
// or audio. Engine.cs plays the host's part: it runs the scripts' lifecycle, frame by frame.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;

        public virtual string name { get; set; }

        /// <summary>
        /// False for null and for a destroyed object, as in Unity.
        /// </summary>
        public static implicit operator bool(Object obj)
        {
            return obj is not null && !obj.destroyed;
        }

        /// <summary>
        /// Copies a GameObject's name and tag; its components are not copied.
        /// </summary>
        public static T Instantiate<T>(T original) where T : Object
        {
            GameObject source = original as GameObject;
            // Unity clones the whole object with its components and children; this copy is a bare
            // GameObject, and a non-GameObject argument throws a NullReferenceException because
            // source is null.
            GameObject copy = new GameObject(source.name + "(Clone)");
            copy.tag = source.tag;
            return copy as T;
        }

        /// <summary>
        /// Removes a GameObject or a component after t seconds of scaled time.
        /// </summary>
        public static void Destroy(Object obj, float t = 0)
        {
            Engine.After(t, obj.DestroyNow);
        }

        internal virtual void DestroyNow()
        {
            destroyed = true;
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        bool active = true;

        public string tag = "Untagged";

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform();
            transform.gameObject = this;
            components.Add(transform);
            Engine.objects.Add(this);
        }

        public Transform transform { get; }

        public bool activeSelf
        {
            get { return active; }
        }

        /// <summary>
        /// Awake runs on the first activation, then OnEnable; deactivation sends OnDisable.
        /// </summary>
        public void SetActive(bool value)
        {
            if (active == value)
            {
                return;
            }
            active = value;
            // Only this object's own behaviours are notified; unlike Unity, deactivating a parent
            // does not reach the behaviours of its children.
            foreach (Behaviour behaviour in Behaviours())
            {
                if (value)
                {
                    behaviour.Activate();
                }
                else if (behaviour.enabled)
                {
                    behaviour.Call("OnDisable");
                }
            }
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            component.gameObject = this;
            components.Add(component);
            if (component is Behaviour behaviour && active)
            {
                behaviour.Activate();
            }
            return component;
        }

        public T GetComponent<T>() where T : Component
        {
            return components.OfType<T>().FirstOrDefault();
        }

        /// <summary>
        /// Calls the named method, private ones too, on each behaviour of this object.
        /// </summary>
        public void SendMessage(string methodName, object value)
        {
            foreach (Behaviour behaviour in Behaviours())
            {
                behaviour.Call(methodName, value);
            }
        }

        public static GameObject FindGameObjectWithTag(string tag)
        {
            // This gives the first active match, or null for any unmatched tag; Unity throws for a
            // tag that is not defined.
            return Engine.objects.Find(obj => obj.active && obj.tag == tag);
        }

        internal Behaviour[] Behaviours()
        {
            return components.OfType<Behaviour>().ToArray();
        }

        internal override void DestroyNow()
        {
            SetActive(false);
            base.DestroyNow();
            // Children are not destroyed with their parent as in Unity; only this transform leaves
            // its own parent.
            transform.SetParent(null, false);
            Engine.objects.Remove(this);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform
        {
            get { return gameObject.transform; }
        }

        public override string name
        {
            get { return gameObject.name; }
            set { gameObject.name = value; }
        }

        public T GetComponent<T>() where T : Component
        {
            return gameObject.GetComponent<T>();
        }

        internal override void DestroyNow()
        {
            base.DestroyNow();
            gameObject.components.Remove(this);
        }
    }

    public class Behaviour : Component
    {
        bool isEnabled = true;
        bool awoken;
        internal bool started;

        /// <summary>
        /// Sends OnEnable or OnDisable when the state changes on an active object.
        /// </summary>
        public bool enabled
        {
            get { return isEnabled; }
            set
            {
                if (isEnabled == value)
                {
                    return;
                }
                isEnabled = value;
                if (awoken && gameObject.activeSelf)
                {
                    Call(value ? "OnEnable" : "OnDisable");
                }
            }
        }

        internal void Activate()
        {
            if (!awoken)
            {
                awoken = true;
                Call("Awake");
            }
            if (isEnabled)
            {
                Call("OnEnable");
            }
        }

        /// <summary>
        /// Calls the named method of the script, private ones too, if it has one.
        /// </summary>
        internal void Call(string methodName, params object[] args)
        {
            MethodInfo method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (method != null)
            {
                // Exceptions from a script reach the caller of Engine.Step unwrapped, whereas
                // Unity logs an exception from a script callback and goes on with the frame.
                method.Invoke(this, BindingFlags.DoNotWrapExceptions, null, method.GetParameters().Length == 0 ? null : args, null);
            }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        /// <summary>
        /// Runs to the first yield at once; null waits one frame, WaitForSeconds waits scaled time.
        /// </summary>
        public void StartCoroutine(System.Collections.IEnumerator routine)
        {
            // Unlike Unity, the coroutine is not tied to this object: it keeps running after the
            // object is deactivated or destroyed. Any yielded value other than WaitForSeconds,
            // including a nested IEnumerator, just waits one frame.
            Engine.Resume(routine);
        }

        public void Invoke(string methodName, float time)
        {
            // The call still happens after this behaviour is destroyed, which Unity cancels.
            Engine.After(time, () => Call(methodName));
        }
    }

    /// <summary>
    /// One position and one rotation each, with no parent maths: worldPositionStays is ignored.
    /// </summary>
    public class Transform : Component
    {
        readonly List<Transform> children = new List<Transform>();
        Transform parent;

        public Vector3 position { get; set; }

        public Quaternion localRotation { get; set; }

        public Vector3 eulerAngles { get; set; }

        public int childCount
        {
            get { return children.Count; }
        }

        public Transform GetChild(int index)
        {
            return children[index];
        }

        public void Rotate(Vector3 eulers)
        {
            // Unity turns the rotation itself in local space; here only eulerAngles grows by
            // simple addition, and localRotation stays as it was.
            eulerAngles += eulers;
        }

        public void SetParent(Transform newParent, bool worldPositionStays)
        {
            parent?.children.Remove(this);
            parent = newParent;
            parent?.children.Add(this);
        }
    }

    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 operator +(Vector3 a, Vector3 b)
        {
            return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        }
    }

    public struct Quaternion
    {
        public float x, y, z, w;

        public Quaternion(float x, float y, float z, float w)
        {
            this.x = x;
            this.y = y;
            this.z = z;
            this.w = w;
        }
    }

    public static class Mathf
    {
        public static float Cos(float f)
        {
            return MathF.Cos(f);
        }

        public static float Sin(float f)
        {
            return MathF.Sin(f);
        }
    }

    public static class Time
    {
        /// <summary>
        /// Scaled game time in seconds since the start.
        /// </summary>
        public static float time { get; internal set; }

        public static float timeScale { get; set; } = 1;
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }

    public enum KeyCode
    {
        Escape = 27
    }

    public static class Input
    {
        public static bool GetKeyDown(KeyCode key)
        {
            return Engine.keysDown.Contains(key);
        }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    /// <summary>
    /// Saved values, kept in memory only.
    /// </summary>
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, int> ints = new Dictionary<string, int>();

        public static int GetInt(string key, int defaultValue = 0)
        {
            return ints.TryGetValue(key, out int value) ? value : defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            ints[key] = value;
        }

        public static bool HasKey(string key)
        {
            return ints.ContainsKey(key);
        }

        public static void Save()
        {
        }

        public static void DeleteAll()
        {
            ints.Clear();
        }
    }

    /// <summary>
    /// There are no scenes: loading one records what was asked for and writes a line.
    /// </summary>
    public static class Application
    {
        public static int loadedLevel { get; internal set; }

        public static string loadedLevelName { get; internal set; }

        public static void LoadLevel(string name)
        {
            // No objects are unloaded, unlike Unity, and each overload records only its own
            // property.
            loadedLevelName = name;
            Debug.Log("Scene loaded: " + name);
        }

        public static void LoadLevel(int index)
        {
            loadedLevel = index;
            Debug.Log("Scene loaded: " + index);
        }
    }

    public class Collider : Component
    {
    }

    public class Renderer : Component
    {
        public bool enabled { get; set; } = true;

        public Material material { get; set; } = new Material();
    }

    public class MeshRenderer : Renderer
    {
    }

    public class Material : Object
    {
        public Vector2 mainTextureScale { get; set; }
    }

    public class AudioClip : Object
    {
    }

    public class AudioSource : Behaviour
    {
        public bool isPlaying { get; private set; }

        public bool mute { get; set; }

        public void Play()
        {
            isPlaying = true;
        }

        public void Stop()
        {
            isPlaying = false;
        }

        public void PlayOneShot(AudioClip clip)
        {
            Debug.Log(clip ? "Sound played: " + clip.name : "PlayOneShot was called with a null AudioClip");
        }
    }

    public class AudioListener : Behaviour
    {
    }

    public class Animator : Behaviour
    {
        readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();

        public void SetBool(string name, bool value)
        {
            bools[name] = value;
        }

        public bool GetBool(string name)
        {
            return bools.TryGetValue(name, out bool value) && value;
        }
    }

    public static class Handheld
    {
        public static void Vibrate()
        {
            Debug.Log("Vibrate");
        }
    }
}

namespace UnityEngine.AI
{
    public class NavMeshAgent : Behaviour
    {
        public Vector3 destination { get; set; }

        public bool SetDestination(Vector3 target)
        {
            // The agent never moves, and true comes back even where Unity would return false for
            // an agent that is off the NavMesh.
            destination = target;
            return true;
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static void LoadScene(string sceneName)
        {
            Application.LoadLevel(sceneName);
        }
    }
}

// PoliceFunctionality imports UnityEngine.UI and uses nothing from it; a namespace exists only
// with a type in it.
namespace UnityEngine.UI
{
    internal static class Namespace
    {
    }
}
