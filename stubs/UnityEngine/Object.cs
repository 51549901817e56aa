/*
 * Stand-in of Unity's scene objects (Object, GameObject, Component, Transform): a plain
 * replacement written from the game's calls. Nothing is drawn; objects only keep their state.
 */
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;

        public virtual string name { get; set; }

        /// <summary>A destroyed object equals null, as in Unity.</summary>
        public static bool operator ==(Object x, Object y)
        {
            bool xNull = x is null || x.destroyed;
            bool yNull = y is null || y.destroyed;
            return xNull || yNull ? xNull == yNull : ReferenceEquals(x, y);
        }

        public static bool operator !=(Object x, Object y)
        {
            return !(x == y);
        }

        public static implicit operator bool(Object o)
        {
            return o != null;
        }

        public override bool Equals(object other)
        {
            return ReferenceEquals(this, other);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        /// <summary>A GameObject leaves the scene with its children; a component leaves its GameObject.</summary>
        public static void Destroy(Object obj)
        {
            // Destruction takes effect at once here, whereas Unity destroys the object after the
            // current Update loop.
            if (obj is GameObject go)
            {
                go.MarkDestroyed();
                go.transform.parent = null;
            }
            else if (obj is Component comp && !(comp is Transform))
            {
                comp.gameObject.components.Remove(comp);
                comp.destroyed = true;
            }
        }

        /// <summary>Copies a GameObject, its children and the types of its components into the scene.</summary>
        public static Object Instantiate(Object original)
        {
            // The cast means only a GameObject can be passed, whereas Unity also clones a
            // component's object. The copy gets fresh components with default fields, whereas
            // Unity copies their serialized values.
            GameObject copy = ((GameObject)original).Copy(null);
            copy.name = original.name + "(Clone)";
            return copy;
        }
    }

    public class GameObject : Object
    {
        internal static readonly List<GameObject> roots = new List<GameObject>();
        internal readonly List<Component> components = new List<Component>();
        private bool active = true;

        public int layer;

        public GameObject() : this(true)
        {
        }

        internal GameObject(bool inScene)
        {
            name = "New Game Object";
            components.Add(new Transform { gameObject = this });
            if (inScene)
            {
                roots.Add(this);
            }
        }

        public Transform transform
        {
            get { return (Transform)components[0]; }
        }

        public bool activeSelf
        {
            get { return active; }
        }

        public bool activeInHierarchy
        {
            get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            // Only the flag changes here, whereas Unity also calls OnEnable or OnDisable on the
            // object's behaviours.
            active = value;
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        public Component AddComponent(Type type)
        {
            // Unity calls Awake at once on a new component, but here nothing runs until Start on a
            // later Player.Frame.
            Component comp = (Component)Activator.CreateInstance(type, true);
            comp.gameObject = this;
            components.Add(comp);
            return comp;
        }

        public T GetComponent<T>() where T : Component
        {
            return (T)GetComponent(typeof(T));
        }

        public Component GetComponent(Type type)
        {
            return components.Find(c => type.IsInstanceOfType(c));
        }

        /// <summary>Calls the method, private ones too, on each MonoBehaviour of this object.</summary>
        public void SendMessage(string methodName)
        {
            // With no receiver this does nothing, whereas Unity's default logs an error.
            foreach (Component comp in components.ToArray())
            {
                if (comp is MonoBehaviour behaviour)
                {
                    behaviour.Call(methodName);
                }
            }
        }

        /// <summary>An active object by name; a name with '/' is a path that ends at the object.</summary>
        public static GameObject Find(string name)
        {
            // A leading '/' matches no object here, since it asks for a parent with an empty name.
            // In Unity it means the object is a root.
            string[] path = name.Split('/');
            foreach (GameObject go in All())
            {
                if (go.activeInHierarchy && go.EndsWith(path, path.Length - 1))
                {
                    return go;
                }
            }
            return null;
        }

        private bool EndsWith(string[] path, int index)
        {
            if (name != path[index])
            {
                return false;
            }
            if (index == 0)
            {
                return true;
            }
            return transform.parent != null && transform.parent.gameObject.EndsWith(path, index - 1);
        }

        /// <summary>Every object of the scene, parents before their children.</summary>
        internal static List<GameObject> All()
        {
            List<GameObject> list = new List<GameObject>();
            foreach (GameObject root in roots.ToArray())
            {
                root.Collect(list);
            }
            return list;
        }

        private void Collect(List<GameObject> list)
        {
            list.Add(this);
            foreach (Transform child in transform.children)
            {
                child.gameObject.Collect(list);
            }
        }

        internal void MarkDestroyed()
        {
            destroyed = true;
            foreach (Component comp in components)
            {
                comp.destroyed = true;
            }
            foreach (Transform child in transform.children)
            {
                child.gameObject.MarkDestroyed();
            }
        }

        internal GameObject Copy(Transform parent)
        {
            GameObject copy = new GameObject { name = name, layer = layer, active = active };
            copy.transform.parent = parent;
            copy.transform.localPosition = transform.localPosition;
            copy.transform.localScale = transform.localScale;
            copy.transform.localRotation = transform.localRotation;
            foreach (Component comp in components.GetRange(1, components.Count - 1))
            {
                copy.AddComponent(comp.GetType());
            }
            foreach (Transform child in transform.children.ToArray())
            {
                child.gameObject.Copy(copy.transform);
            }
            return copy;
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
    }

    public class Transform : Component
    {
        internal readonly List<Transform> children = new List<Transform>();
        private Transform _parent;

        public Vector3 localPosition = Vector3.zero;
        public Vector3 localScale = Vector3.one;
        public Quaternion localRotation = Quaternion.identity;

        /// <summary>Setting it moves the object under the new parent, or to the scene's roots.</summary>
        public Transform parent
        {
            get { return _parent; }
            set
            {
                if (_parent != null)
                {
                    _parent.children.Remove(this);
                }
                else
                {
                    GameObject.roots.Remove(gameObject);
                }
                // localPosition is kept, so the world position follows the new parent. Unity's
                // parent setter keeps the world position and changes localPosition instead.
                _parent = value;
                if (value != null)
                {
                    value.children.Add(this);
                }
                else if (!gameObject.destroyed)
                {
                    GameObject.roots.Add(gameObject);
                }
            }
        }

        public int childCount
        {
            get { return children.Count; }
        }

        public Transform GetChild(int index)
        {
            return children[index];
        }
    }

    public class BoxCollider : Component
    {
        public Vector3 center;
        public Vector3 size;
    }
}
