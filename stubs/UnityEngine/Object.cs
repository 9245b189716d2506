// Stand-in for the Unity engine, not Unity's code: Object, GameObject, Component, Behaviour,
// MonoBehaviour and Transform, with only the members the scripts call. A destroyed object compares
// equal to null, components are added with their serialized fields made as the scene loader
// makes them, and Instantiate clones an object with its components' field values and children.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
    public class Object {
        string objectName;
        internal bool destroyed;

        public virtual string name { get => objectName; set => objectName = value; }

        public static bool operator ==(Object a, Object b) {
            bool aNull = a is null || a.destroyed, bNull = b is null || b.destroyed;
            return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) => !(a == b);
        public static implicit operator bool(Object o) => !(o is null) && !o.destroyed;
        public override bool Equals(object o) => ReferenceEquals(this, o);
        public override int GetHashCode() => base.GetHashCode();
        internal Object Copy() => (Object)MemberwiseClone();

        public static T Instantiate<T>(T original) where T : Object => EngineHost.Clone(original);

        /// <summary>
        /// The rotation argument is ignored here and only the position is set, unlike Unity, which
        /// gives the clone that rotation.
        /// </summary>
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object {
            T clone = EngineHost.Clone(original);
            ((clone as GameObject) ?? ((Component)(Object)clone).gameObject).transform.position = position;
            return clone;
        }

        public static void Destroy(Object obj) => EngineHost.toDestroy.Add(obj);
        public static void DestroyImmediate(Object obj) => EngineHost.DestroyNow(obj);
        public static T FindObjectOfType<T>() where T : Object => FindObjectsOfType<T>().FirstOrDefault();

        /// <summary>The active objects of the loaded scene, or their components, of type T.</summary>
        public static T[] FindObjectsOfType<T>() where T : Object =>
            EngineHost.objects.Where(g => g.activeInHierarchy)
                .SelectMany(g => g.components.Cast<Object>().Prepend(g)).OfType<T>().ToArray();
    }

    public class GameObject : Object {
        internal readonly List<Component> components = new List<Component>();
        internal bool activeSelf = true;
        public string tag = "Untagged";
        public int layer;

        public GameObject(string name) {
            this.name = name;
            components.Add(new Transform { gameObject = this });
            EngineHost.objects.Add(this);
        }

        public GameObject gameObject => this;
        public Transform transform => (Transform)components[0];
        public bool activeInHierarchy => activeSelf && (transform.parent is null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value) {
            bool was = activeInHierarchy;
            activeSelf = value;
            if (was != activeInHierarchy) EngineHost.ActiveChanged(this, !was);
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
        public bool CompareTag(string tag) => this.tag == tag;
        /// <summary>
        /// The name is compared whole, while Unity reads a name containing '/' as a path through
        /// the hierarchy.
        /// </summary>
        public static GameObject Find(string name) => EngineHost.objects.FirstOrDefault(g => g.name == name && g.activeInHierarchy);
        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        /// <summary>Adds the required components first, then fills the serialized fields left null.</summary>
        public Component AddComponent(Type type) {
            foreach (RequireComponent r in type.GetCustomAttributes(typeof(RequireComponent), true))
                if (!components.Any(r.requiredComponent.IsInstanceOfType)) AddComponent(r.requiredComponent);
            var component = (Component)Activator.CreateInstance(type);
            component.gameObject = this;
            foreach (var field in type.GetFields().Where(f => !f.IsStatic && f.GetValue(component) == null)) {
                Type t = field.FieldType;
                if (t == typeof(string)) field.SetValue(component, "");
                else if (t.IsArray) field.SetValue(component, Array.CreateInstance(t.GetElementType(), 0));
                else if (t.IsDefined(typeof(SerializableAttribute), false) && !t.IsAbstract) field.SetValue(component, Activator.CreateInstance(t));
            }
            components.Add(component);
            EngineHost.Added(component);
            return component;
        }
    }

    public class Component : Object {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public override string name { get => gameObject.name; set => gameObject.name = value; }
        public T GetComponent<T>() => gameObject.GetComponent<T>();
        public bool CompareTag(string tag) => gameObject.CompareTag(tag);
    }

    public class Behaviour : Component { }

    public class MonoBehaviour : Behaviour {
        internal bool awoken, started;

        public void Invoke(string methodName, float time) => EngineHost.invokes.Add((this, methodName, EngineHost.time + time));
        public void CancelInvoke() => EngineHost.invokes.RemoveAll(i => i.target == (object)this);

        /// <summary>Runs the routine to its first yield now; the frame loop resumes it.</summary>
        public void StartCoroutine(IEnumerator routine) => EngineHost.Resume(new EngineHost.Coroutine(this, routine));
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class RequireComponent : Attribute {
        public readonly Type requiredComponent;
        public RequireComponent(Type requiredComponent) => this.requiredComponent = requiredComponent;
    }

    /// <summary>Position without rotation; a child's position is its parent's plus its local one.</summary>
    public class Transform : Component {
        internal Transform parent;
        internal readonly List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public Vector3 localScale = Vector3.one;

        public Vector3 position {
            // The parent's scale is not applied here, unlike Unity, where the local offset is
            // scaled by the parent's scale and turned by its rotation.
            get => parent is null ? localPosition : parent.position + localPosition;
            set => localPosition = parent is null ? value : value - parent.position;
        }

        public int childCount => children.Count;
        public Transform GetChild(int index) => children[index];
        public void Translate(Vector3 translation) => position += translation;

        /// <summary>Keeps the world position, as the engine does by default.</summary>
        public void SetParent(Transform parent) {
            Vector3 world = position;
            this.parent?.children.Remove(this);
            this.parent = parent;
            parent?.children.Add(this);
            position = world;
        }
    }
}
