// Stand-in for the Unity engine's scene objects (UnityEngine): game objects, components, transforms
// with parents, behaviours with Invoke and coroutines, colliders, and the plain components the game
// names. The host (Host.cs) runs their life cycle.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        public virtual string name { get; set; }

        /// <summary>
        /// Copies the object, its children, their components and field values; references inside
        /// the copied tree point to the copies. The copy has no parent and keeps the original's
        /// activeSelf.
        /// </summary>
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            GameObject source = original as GameObject ?? ((Component)original).gameObject;
            var map = new Dictionary<Object, Object>();
            Host.loading++;
            GameObject copy = source.CopyTree(map);
            Host.loading--;
            copy.transform.localPosition = position;
            copy.transform.localRotation = rotation;
            foreach (Object made in map.Values)
            {
                for (System.Type t = made.GetType(); t != typeof(Object); t = t.BaseType)
                {
                    foreach (var f in t.GetFields(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.DeclaredOnly))
                    {
                        Object value = f.GetValue(made) as Object;
                        if (value != null && map.ContainsKey(value)) f.SetValue(made, map[value]);
                    }
                }
            }
            if (copy.active) Host.Activated(copy, true);
            return original is GameObject ? copy : map[original];
        }

        internal Object Clone() { return (Object)MemberwiseClone(); }
    }

    public sealed class GameObject : Object
    {
        public string tag = "Untagged";
        bool self = true;
        readonly Transform t;
        internal readonly List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            t = new Transform();
            t.gameObject = this;
            components.Add(t);
            Host.roots.Add(this);
        }

        public Transform transform { get { return t; } }
        public GameObject gameObject { get { return this; } }
        public bool activeSelf { get { return self; } }
        /// <summary>Active in the hierarchy: this object and all its parents are active.</summary>
        public bool active { get { return self && (t.parent == null || t.parent.gameObject.active); } }
        public Collider collider { get { return GetComponent<Collider>(); } }
        public Renderer renderer { get { return GetComponent<Renderer>(); } }

        public void SetActive(bool value)
        {
            if (self == value) return;
            bool was = active;
            self = value;
            if (was != active) Host.Activated(this, !was);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T c = new T();
            Add(c);
            return c;
        }

        void Add(Component c)
        {
            c.gameObject = this;
            components.Add(c);
            Host.Added(c);
        }

        public T GetComponent<T>() where T : class
        {
            foreach (Component c in components)
            {
                T found = c as T;
                if (found != null) return found;
            }
            return null;
        }

        /// <summary>
        /// Calls the named method, of any visibility, on every MonoBehaviour of this object; as in
        /// Unity, an object inactive in the hierarchy gets no message.
        /// </summary>
        public void SendMessage(string methodName) { SendMessage(methodName, null); }

        public void SendMessage(string methodName, object value)
        {
            if (!active) return;
            foreach (Component c in components.ToArray())
            {
                MonoBehaviour b = c as MonoBehaviour;
                if (b != null) Host.Call(b, methodName, value);
            }
        }

        public static GameObject FindWithTag(string tag)
        {
            GameObject[] all = FindGameObjectsWithTag(tag);
            return all.Length > 0 ? all[0] : null;
        }

        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            var found = new List<GameObject>();
            foreach (GameObject root in Host.roots.ToArray()) Collect(root, tag, found);
            return found.ToArray();
        }

        static void Collect(GameObject go, string tag, List<GameObject> found)
        {
            if (!go.activeSelf) return;
            if (go.tag == tag) found.Add(go);
            foreach (Transform child in go.t.children) Collect(child.gameObject, tag, found);
        }

        internal GameObject CopyTree(Dictionary<Object, Object> map)
        {
            var copy = new GameObject(name) { tag = tag, self = self };
            map[this] = copy;
            map[t] = copy.t;
            copy.t.localPosition = t.localPosition;
            copy.t.localRotation = t.localRotation;
            copy.t.localScale = t.localScale;
            foreach (Component c in components)
            {
                if (c == t) continue;
                Component made = (Component)c.Clone();
                MonoBehaviour b = made as MonoBehaviour;
                if (b != null) b.awake = b.started = false;
                copy.Add(made);
                map[c] = made;
            }
            foreach (Transform child in t.children)
            {
                GameObject childCopy = child.gameObject.CopyTree(map);
                Host.roots.Remove(childCopy);
                childCopy.t.SetParentLocal(copy.t);
            }
            return copy;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public string tag { get { return gameObject.tag; } }
        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
        public T GetComponent<T>() where T : class { return gameObject.GetComponent<T>(); }
    }

    public enum Space { World, Self }

    /// <summary>
    /// Local pose under a parent; the world pose follows the parents' position and rotation (scale is
    /// left out of that maths).
    /// </summary>
    public class Transform : Component
    {
        Transform p;
        internal readonly List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        internal Quaternion localRotation = Quaternion.identity;
        public Vector3 localScale = Vector3.one;

        /// <summary>Setting the parent keeps the world pose.</summary>
        public Transform parent
        {
            get { return p; }
            set
            {
                Vector3 pos = position;
                Quaternion rot = rotation;
                bool was = gameObject.active;
                if (p == null) Host.roots.Remove(gameObject);
                SetParentLocal(value);
                if (value == null) Host.roots.Add(gameObject);
                position = pos;
                rotation = rot;
                if (was != gameObject.active) Host.Activated(gameObject, !was);
            }
        }

        internal void SetParentLocal(Transform value)
        {
            if (p != null) p.children.Remove(this);
            p = value;
            if (p != null) p.children.Add(this);
        }

        public Vector3 position
        {
            get { return p == null ? localPosition : p.position + p.rotation * localPosition; }
            set { localPosition = p == null ? value : Quaternion.Inverse(p.rotation) * (value - p.position); }
        }

        public Quaternion rotation
        {
            get { return p == null ? localRotation : p.rotation * localRotation; }
            set { localRotation = p == null ? value : Quaternion.Inverse(p.rotation) * value; }
        }

        public Vector3 eulerAngles { set { rotation = Quaternion.Euler(value); } }
        public Vector3 forward { get { return rotation * new Vector3(0, 0, 1); } }
        public Vector3 up { get { return rotation * new Vector3(0, 1, 0); } }
        public Transform GetChild(int index) { return children[index]; }

        /// <summary>Turns position and rotation by degrees about the axis through point.</summary>
        public void RotateAround(Vector3 point, Vector3 axis, float angle)
        {
            Quaternion turn = Quaternion.AngleAxis(angle, axis);
            position = point + turn * (position - point);
            rotation = turn * rotation;
        }

        /// <summary>Turns the rotation by radians about the axis through this object's own position.</summary>
        public void RotateAroundLocal(Vector3 axis, float angle)
        {
            rotation = Quaternion.AngleAxis(angle * (180f / System.MathF.PI), axis) * rotation;
        }

        public void Translate(Vector3 translation, Space relativeTo)
        {
            position = position + (relativeTo == Space.Self ? rotation * translation : translation);
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awake, started;

        /// <summary>Calls the named method after delay seconds of scaled time, even if this object is deactivated meanwhile.</summary>
        public void Invoke(string methodName, float time)
        {
            Host.invokes.Add(new Host.Pending { owner = this, method = methodName, due = Time.time + time });
        }

        /// <summary>Steps the routine now and then once a frame; it stops when this object is deactivated.</summary>
        public void StartCoroutine(IEnumerator routine)
        {
            var c = new Host.Pending { owner = this, routine = routine };
            if (Host.Step(c)) Host.coroutines.Add(c);
        }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class Collider : Component
    {
        public bool enabled = true;
        public bool isTrigger;
    }

    public class SphereCollider : Collider
    {
        public float radius = 0.5f;
    }

    /// <summary>Only for UI clicks: the host sends OnClick to an object whose collider is enabled.</summary>
    public class BoxCollider : Collider { }

    public class Rigidbody : Component { }

    public class Renderer : Component
    {
        public bool isVisible { get { return gameObject.active; } }
    }

    public class Camera : Behaviour
    {
        /// <summary>The camera of the active object tagged MainCamera.</summary>
        public static Camera main
        {
            get
            {
                GameObject go = GameObject.FindWithTag("MainCamera");
                return go == null ? null : go.GetComponent<Camera>();
            }
        }
    }

    public class Material : Object
    {
        public Color color;
    }

    public class Shader : Object { }

    public class ParticleSystem : Component
    {
        public Color startColor;
    }

    public class AudioClip : Object { }

    /// <summary>The speaker is not here: playing only records which clip plays.</summary>
    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool loop;
        public bool isPlaying { get; private set; }
        public void Play() { isPlaying = clip != null; }
    }
}
