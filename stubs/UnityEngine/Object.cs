// Stand-in for the Unity engine's object model (UnityEngine.Object, GameObject, Component, Transform,
// Behaviour, MonoBehaviour): the rules the scripts rely on, with no renderer or physics solver.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    /// <summary>
    /// Models Object liveness, GameObject activity through the parent chain, components kept in a
    /// list with the Transform first, and lookups that scan the host's object list; adding a
    /// component or activating an object runs Awake through EngineHost.
    /// </summary>
    public class Object
    {
        string ownName;
        internal bool destroyed;

        public virtual string name { get { return ownName; } set { ownName = value; } }

        static bool Dead(Object o) { return ReferenceEquals(o, null) || o.destroyed; }

        // A destroyed object compares equal to null, as in the engine.
        public static bool operator ==(Object a, Object b) { return Dead(a) ? Dead(b) : !Dead(b) && ReferenceEquals(a, b); }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public static implicit operator bool(Object o) { return !Dead(o); }

        public static void Destroy(Object obj, float t = 0f) { EngineHost.Destroy(obj, t); }
        public static void DestroyObject(Object obj, float t = 0f) { EngineHost.Destroy(obj, t); }
        public static T Instantiate<T>(T original) where T : Object { return (T)EngineHost.Clone(original); }

        public static T FindObjectOfType<T>() where T : Component
        {
            return EngineHost.objects.Where(g => g.activeInHierarchy).Select(g => g.GetComponent<T>()).FirstOrDefault(c => c != null);
        }
    }

    public sealed class GameObject : Object
    {
        public string tag = "Untagged";
        bool self = true;
        internal bool inScene;
        internal List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            Attach(new Transform());
            EngineHost.Register(this);
        }

        public Transform transform { get { return (Transform)components[0]; } }
        public bool activeSelf { get { return self; } }
        public bool active { get { return activeInHierarchy; } }
        public bool activeInHierarchy { get { return self && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

        public void SetActive(bool value)
        {
            self = value;
            if (value) EngineHost.Awaken(this);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T c = new T();
            Attach(c);
            EngineHost.Awaken(this);
            return c;
        }

        internal void Attach(Component c) { c.owner = this; components.Add(c); }

        public T GetComponent<T>() where T : Component
        {
            return GetComponents<T>().FirstOrDefault();
        }

        public T[] GetComponents<T>() where T : Component
        {
            return components.OfType<T>().Where(c => !c.destroyed).ToArray();
        }

        public void SendMessage(string methodName, object value)
        {
            // Unity's SendMessage reports an error when no behaviour has the method; here nothing
            // happens.
            foreach (MonoBehaviour b in components.OfType<MonoBehaviour>().ToList())
                EngineHost.Call(b, methodName, value);
        }

        public static GameObject FindGameObjectWithTag(string tag)
        {
            // A tag that is not defined gives null in this stub, unlike Unity, which throws.
            return EngineHost.objects.FirstOrDefault(g => g.tag == tag && g.activeInHierarchy);
        }

        public static GameObject Find(string name)
        {
            // Unity's Find also accepts a '/' path through the hierarchy; here the whole name must
            // match.
            return EngineHost.objects.FirstOrDefault(g => g.name == name && g.activeInHierarchy);
        }
    }

    public class Component : Object
    {
        internal GameObject owner;
        public GameObject gameObject { get { return owner; } }
        public Transform transform { get { return owner.transform; } }
        public string tag { get { return owner.tag; } set { owner.tag = value; } }
        public override string name { get { return owner.name; } set { owner.name = value; } }

        public T GetComponent<T>() where T : Component { return owner.GetComponent<T>(); }

        public T[] GetComponentsInChildren<T>() where T : Component
        {
            List<T> found = new List<T>();
            Collect(transform, found);
            return found.ToArray();
        }

        static void Collect<T>(Transform t, List<T> found) where T : Component
        {
            if (!t.gameObject.activeInHierarchy) return;
            found.AddRange(t.gameObject.GetComponents<T>());
            foreach (Transform child in t.children) Collect(child, found);
        }
    }

    public class Transform : Component, IEnumerable
    {
        Transform up;
        internal List<Transform> children = new List<Transform>();
        /// <summary>
        /// Position is stored on its own, so moving or rotating a parent does not move its
        /// children, unlike Unity.
        /// </summary>
        public Vector3 position;
        public Quaternion rotation = Quaternion.identity;

        public Transform parent
        {
            get { return up; }
            set
            {
                if (up != null) up.children.Remove(this);
                up = value;
                if (value != null) value.children.Add(this);
            }
        }

        public int childCount { get { return children.Count; } }
        public Transform GetChild(int index) { return children[index]; }
        public IEnumerator GetEnumerator() { return children.ToList().GetEnumerator(); }

        public void DetachChildren()
        {
            foreach (Transform child in children.ToList()) child.parent = null;
        }

        public void RotateAround(Vector3 point, Vector3 axis, float angle)
        {
            Quaternion q = Quaternion.AngleAxis(angle, axis);
            position = point + q * (position - point);
            rotation = q * rotation;
        }

        public void LookAt(Transform target)
        {
            rotation = Quaternion.LookRotation(target.position - position);
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        public void Invoke(string methodName, float time) { EngineHost.Invoke(this, methodName, time); }
        public bool IsInvoking(string methodName) { return EngineHost.IsInvoking(this, methodName); }
        public void StartCoroutine(string methodName) { EngineHost.StartCoroutine(this, methodName); }
        public static void print(object message) { Debug.Log(message); }
    }
}
