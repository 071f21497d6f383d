// Stand-in for the Unity engine (not Unity itself): objects, components, behaviours and transforms,
// as far as the game's scripts and a host that builds a stage in code use them.
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        public static void Destroy(GameObject obj, float t = 0f)
        {
            Engine.Later(t, obj.Remove);
        }

        // A copy of the object with its components and children, active in the scene, started on the next frame.
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            GameObject copy = original.Copy();
            // Unity's copy keeps the original's active state, so an inactive prefab gives an
            // inactive copy; this stub always activates it.
            copy.SetActive(true);
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            return copy;
        }
    }

    public class GameObject : Object
    {
        internal static List<GameObject> live = new List<GameObject>();
        internal List<Component> components = new List<Component>();
        internal bool removed;
        public string tag = "Untagged";
        public bool activeSelf { get; private set; } = true;
        public Transform transform { get; }

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            live.Add(this);
        }

        internal bool active => !removed && activeSelf && (transform.parent == null || transform.parent.gameObject.active);

        public static GameObject FindGameObjectWithTag(string tag)
        {
            // An undefined tag gives null here; Unity throws.
            return live.Find(g => g.tag == tag && g.active);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            // Unity calls Awake here on an active object; this stub calls nothing.
            T component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public T GetComponent<T>()
        {
            foreach (Component component in components)
            {
                if (component is T found)
                {
                    return found;
                }
            }
            return default;
        }

        public void SetActive(bool value)
        {
            // Unity sends OnEnable or OnDisable here; this stub only sets the flag.
            activeSelf = value;
        }

        internal void Remove()
        {
            removed = true;
            live.Remove(this);
            foreach (Transform child in transform.children)
            {
                child.gameObject.Remove();
            }
        }

        internal GameObject Copy()
        {
            GameObject copy = new GameObject(name) { tag = tag, activeSelf = activeSelf };
            copy.transform.localPosition = transform.localPosition;
            copy.transform.localRotation = transform.localRotation;
            copy.transform.localScale = transform.localScale;
            foreach (Component component in components)
            {
                copy.components.Add(component.Clone(copy));
            }
            foreach (Transform child in transform.children)
            {
                child.gameObject.Copy().transform.Attach(copy.transform);
            }
            return copy;
        }
    }

    public class Component : Object
    {
        internal bool started;
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }

        internal virtual Component Clone(GameObject owner)
        {
            // Shallow copy: references into the copied hierarchy still point at the original's
            // objects, while Unity's Instantiate retargets them to the copies.
            Component copy = (Component)MemberwiseClone();
            copy.gameObject = owner;
            copy.started = false;
            return copy;
        }
    }

    public class MonoBehaviour : Component
    {
        public void Invoke(string methodName, float time)
        {
            Engine.Later(time, () =>
            {
                if (!gameObject.removed)
                {
                    Call(methodName);
                }
            });
        }

        // Calls a script's method by its name, private ones too, as the engine does with Start, Update and the messages.
        internal void Call(string method, params object[] args)
        {
            MethodInfo found = GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            found?.Invoke(this, args);
        }
    }

    public class Transform : Component
    {
        internal List<Transform> children = new List<Transform>();
        Quaternion local = Quaternion.identity;
        public Vector3 localPosition;
        public Vector3 localScale = new Vector3(1f, 1f, 1f);
        public Transform parent { get; private set; }

        public Quaternion localRotation
        {
            get => local;
            set => local = value.Normalized();
        }

        public Vector3 position
        {
            // Parent scale is ignored here, unlike Unity.
            get => parent == null ? localPosition : parent.position + parent.rotation * localPosition;
            set => localPosition = parent == null ? value : parent.rotation.Inverse() * (value - parent.position);
        }

        public Quaternion rotation
        {
            get => parent == null ? local : parent.rotation * local;
            set => localRotation = parent == null ? value : parent.rotation.Inverse() * value.Normalized();
        }

        public Vector3 up => rotation * Vector3.up;

        public Vector3 right => rotation * Vector3.right;

        public void Rotate(float x, float y, float z)
        {
            localRotation = local * Quaternion.Euler(x, y, z);
        }

        public Transform Find(string name)
        {
            // Direct children by exact name only; Unity also follows slash-separated paths.
            return children.Find(child => child.gameObject.name == name && !child.gameObject.removed);
        }

        // Keeps the world position and rotation, as Unity's SetParent does.
        public void SetParent(Transform newParent)
        {
            Vector3 oldPosition = position;
            Quaternion oldRotation = rotation;
            Attach(newParent);
            position = oldPosition;
            rotation = oldRotation;
        }

        internal void Attach(Transform newParent)
        {
            parent?.children.Remove(this);
            parent = newParent;
            newParent?.children.Add(this);
        }
    }
}
