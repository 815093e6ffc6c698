// Stand-in for the engine's object model: Object, GameObject, Component, Behaviour, MonoBehaviour
// and Transform. Objects live in the current scene of the Host; a destroyed one, or one of a scene
// that was unloaded, compares equal to null.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        static bool IsNull(Object o)
        {
            return ReferenceEquals(o, null) || o.destroyed;
        }

        public static bool operator ==(Object a, Object b)
        {
            if (IsNull(a) || IsNull(b))
            {
                return IsNull(a) && IsNull(b);
            }
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) { return !(a == b); }

        public static implicit operator bool(Object o) { return !IsNull(o); }

        public override bool Equals(object other) { return other is Object o && this == o; }

        public override int GetHashCode() { return base.GetHashCode(); }

        // Clones a GameObject with its children and components into the current scene. Fields
        // that point inside the original's hierarchy are pointed at the clone's counterparts.
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            // Only a GameObject can be cloned here, because the cast throws for anything else,
            // whereas Unity also clones a component with its object. Every field of a component's
            // own classes is copied, private ones too, where Unity copies serialized fields.
            var source = (GameObject)original;
            var map = new Dictionary<Object, Object>();
            GameObject copy = Clone(source, null, map);
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            foreach (var pair in map)
            {
                if (pair.Value is Component c && !(c is Transform))
                {
                    CopyFields((Component)pair.Key, c, map);
                }
            }
            foreach (var pair in map)
            {
                if (pair.Value is Component c && c.gameObject.activeInHierarchy)
                {
                    Host.Awake(c);
                }
            }
            return copy;
        }

        static GameObject Clone(GameObject source, Transform parent, Dictionary<Object, Object> map)
        {
            var copy = new GameObject(source.name);
            copy.tag = source.tag;
            copy.activeSelf = source.activeSelf;
            copy.transform.parentT = parent;
            parent?.children.Add(copy.transform);
            copy.transform.localPos = source.transform.localPos;
            copy.transform.localRot = source.transform.localRot;
            map[source] = copy;
            map[source.transform] = copy.transform;
            foreach (Component c in source.components)
            {
                if (!(c is Transform))
                {
                    map[c] = copy.Add(c.GetType());
                }
            }
            foreach (Transform child in source.transform.children)
            {
                Clone(child.gameObject, copy.transform, map);
            }
            return copy;
        }

        static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
        {
            for (Type t = from.GetType(); t != typeof(Component); t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    object value = f.GetValue(from);
                    if (value is Object o && map.TryGetValue(o, out Object mapped))
                    {
                        value = mapped;
                    }
                    f.SetValue(to, value);
                }
            }
        }

        public static void Destroy(Object obj)
        {
            Host.destroyQueue.Add(obj);
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public bool activeSelf = true;
        internal readonly List<Component> components = new List<Component>();
        public readonly Transform transform;

        public GameObject(string name)
        {
            this.name = name;
            transform = (Transform)Add(typeof(Transform));
            Host.objects.Add(this);
        }

        internal bool activeInHierarchy
        {
            get { return activeSelf && (transform.parentT == null || transform.parentT.gameObject.activeInHierarchy); }
        }

        /// <summary>
        /// Only sets the flag: no OnEnable or OnDisable is sent, unlike Unity.
        /// </summary>
        public void SetActive(bool value) { activeSelf = value; }

        public void SetActiveRecursively(bool state)
        {
            activeSelf = state;
            foreach (Transform child in transform.children)
            {
                child.gameObject.SetActiveRecursively(state);
            }
        }

        internal Component Add(Type type)
        {
            var c = (Component)Activator.CreateInstance(type);
            c.gameObject = this;
            components.Add(c);
            return c;
        }

        /// <summary>
        /// No Awake is called on the new component here, unlike Unity, which runs it at once on an
        /// active object.
        /// </summary>
        public Component AddComponent(Type componentType) { return Add(componentType); }

        public Component GetComponent(Type type)
        {
            return components.Find(c => type.IsInstanceOfType(c));
        }

        public T GetComponent<T>() where T : Component { return (T)GetComponent(typeof(T)); }

        public Component GetComponent(string type) { return components.Find(c => c.GetType().Name == type); }

        public void SendMessage(string methodName) { Send(methodName, null, false); }

        public void SendMessage(string methodName, object value) { Send(methodName, new[] { value }, false); }

        // Calls the method on every component that has it; returns whether one had it.
        internal bool Send(string methodName, object[] args, bool quiet)
        {
            bool found = false;
            foreach (Component c in components.ToArray())
            {
                found |= Host.Call(c, methodName, args);
            }
            if (!found && !quiet)
            {
                Debug.Log("SendMessage " + methodName + " has no receiver on " + name);
            }
            return found;
        }

        /// <summary>
        /// Matches the whole name only, unlike Unity, where a name with slashes is read as a path
        /// through the hierarchy.
        /// </summary>
        public static GameObject Find(string name)
        {
            return Host.objects.Find(g => g.name == name && g.activeInHierarchy && !g.destroyed);
        }

        public static GameObject FindWithTag(string tag)
        {
            return Host.objects.Find(g => g.tag == tag && g.activeInHierarchy && !g.destroyed);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform { get { return gameObject.transform; } }

        public string tag { get { return gameObject.tag; } }

        public Component GetComponent(Type type) { return gameObject.GetComponent(type); }

        public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }

        public Component GetComponent(string type) { return gameObject.GetComponent(type); }
    }

    public class Behaviour : Component
    {
    }

    public class MonoBehaviour : Behaviour
    {
        public void StartCoroutine(IEnumerator routine) { Host.StartRoutine(this, routine); }
    }

    public class Transform : Component
    {
        internal Vector3 localPos;
        internal Quaternion localRot = Quaternion.identity;
        internal Transform parentT;
        internal readonly List<Transform> children = new List<Transform>();

        /// <summary>
        /// There is no scale: the world position is the parent's position plus its rotated local
        /// position, whereas Unity also applies the parents' scale.
        /// </summary>
        public Vector3 position
        {
            get { return parentT == null ? localPos : parentT.position + parentT.rotation * localPos; }
            set { localPos = parentT == null ? value : Quaternion.Inverse(parentT.rotation) * (value - parentT.position); }
        }

        public Quaternion rotation
        {
            get { return parentT == null ? localRot : parentT.rotation * localRot; }
            set { localRot = parentT == null ? value : Quaternion.Inverse(parentT.rotation) * value; }
        }

        public Vector3 eulerAngles
        {
            get { return rotation.eulerAngles; }
            set { rotation = Quaternion.Euler(value); }
        }

        public Vector3 localEulerAngles
        {
            get { return localRot.eulerAngles; }
            set { localRot = Quaternion.Euler(value); }
        }

        // Setting the parent keeps the world pose.
        public Transform parent
        {
            get { return parentT; }
            set
            {
                Vector3 p = position;
                Quaternion r = rotation;
                parentT?.children.Remove(this);
                parentT = value;
                value?.children.Add(this);
                position = p;
                rotation = r;
            }
        }

        public Transform GetChild(int index) { return children[index]; }

        public void LookAt(Transform target) { LookAt(target.position); }

        public void LookAt(Vector3 worldPosition)
        {
            Vector3 d = worldPosition - position;
            if (d.magnitude > 1e-6f)
            {
                rotation = Quaternion.LookRotation(d);
            }
        }

        public void RotateAround(Vector3 point, Vector3 axis, float angle)
        {
            Quaternion q = Quaternion.AngleAxis(angle, axis);
            position = point + q * (position - point);
            rotation = q * rotation;
        }

        public Vector3 TransformDirection(Vector3 direction) { return rotation * direction; }
    }
}
