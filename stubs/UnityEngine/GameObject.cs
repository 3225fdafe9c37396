// Stand-in for the Unity engine: only the members that the scripts in src/ call, written from
// those scripts. Not the engine's code.
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class GameObject
    {
        public string name;
        public string tag = "Untagged";
        public readonly Transform transform;
        internal readonly List<Component> components = new List<Component>();
        internal bool destroyed;

        /// <summary>
        /// Made in the current scene, or as a prefab: an object that is not in the scene, that
        /// neither starts nor updates until it is copied.
        /// </summary>
        public GameObject(string name, bool prefab = false)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            if (!prefab)
            {
                Engine.objects.Add(this);
            }
        }

        public bool activeSelf { get; private set; } = true;

        internal bool live => activeSelf && !destroyed;

        /// <summary>
        /// Deactivating ends the object's coroutines; they do not come back on reactivation.
        /// </summary>
        public void SetActive(bool value)
        {
            activeSelf = value;
            if (!value)
            {
                Engine.routines.RemoveAll(r => r.owner.gameObject == this);
            }
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() where T : Component => components.Find(c => c is T) as T;

        public static GameObject FindGameObjectWithTag(string tag) => Engine.objects.Find(o => o.live && o.tag == tag);
    }

    public class Component
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform => gameObject.transform;

        public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();

        internal void CopyTo(GameObject owner)
        {
            Component copy = (Component)MemberwiseClone();
            copy.gameObject = owner;
            if (copy is MonoBehaviour behaviour)
            {
                behaviour.started = false;
            }
            owner.components.Add(copy);
        }
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Vector3 localScale = new Vector3(1, 1, 1);

        // Nothing here rotates, so these are the world's axes.
        public Vector3 right => Vector3.right;
        public Vector3 up => Vector3.up;
    }

    public class MonoBehaviour : Component
    {
        internal bool started;

        /// <summary>
        /// Runs the coroutine to its first yield at once; the frames resume it.
        /// </summary>
        public void StartCoroutine(IEnumerator routine)
        {
            Engine.Routine r = new Engine.Routine { owner = this, routine = routine };
            Engine.routines.Add(r);
            Engine.Step(r);
        }

        public static GameObject Instantiate(GameObject original) =>
            Instantiate(original, original.transform.position, Quaternion.identity);

        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            GameObject copy = new GameObject(original.name + "(Clone)") { tag = original.tag };
            copy.transform.position = position;
            foreach (Component component in original.components)
            {
                component.CopyTo(copy);
            }
            return copy;
        }

        /// <summary>
        /// The object goes at the end of the frame, its coroutines with it.
        /// </summary>
        public static void Destroy(GameObject obj)
        {
            obj.destroyed = true;
        }

        internal void Send(string message, params object[] args)
        {
            MethodInfo method = GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            method?.Invoke(this, BindingFlags.DoNotWrapExceptions, null, args, null);
        }
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
    }

    /// <summary>
    /// A sphere of this radius around its object.
    /// </summary>
    public class Collider : Component
    {
        public float radius = 0.5f;
    }

    /// <summary>
    /// Keeps the last value set for each parameter, for the host to show.
    /// </summary>
    public class Animator : Component
    {
        public readonly Dictionary<string, object> parameters = new Dictionary<string, object>();

        public void SetBool(string name, bool value) => parameters[name] = value;

        public void SetFloat(string name, float value) => parameters[name] = value;
    }

    /// <summary>
    /// A perspective camera looking along +z.
    /// </summary>
    public class Camera : Component
    {
        public float fieldOfView = 60;

        public static Camera main => Engine.objects.Find(o => o.live && o.GetComponent<Camera>() != null)?.GetComponent<Camera>();

        /// <summary>
        /// The point that lies position.z units in front of the camera through that screen point.
        /// </summary>
        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            float halfHeight = position.z * (float)System.Math.Tan(fieldOfView * System.Math.PI / 360);
            float halfWidth = halfHeight * Screen.width / Screen.height;
            return transform.position + new Vector3((position.x / Screen.width * 2 - 1) * halfWidth, (position.y / Screen.height * 2 - 1) * halfHeight, position.z);
        }
    }
}
