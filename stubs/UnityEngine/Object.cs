// Stands in for the Unity engine (not rebuilt): objects, game objects, components and transforms.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        string objectName = "";
        internal bool destroyed;

        public virtual string name { get { return objectName; } set { objectName = value; } }

        static bool IsNull(Object o) { return (object)o == null || o.destroyed; }
        public static implicit operator bool(Object o) { return !IsNull(o); }
        public static bool operator ==(Object a, Object b)
        {
            if (IsNull(a) || IsNull(b)) return IsNull(a) && IsNull(b);
            return ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) { return !(a == b); }

        /// <summary>Takes effect at the end of the frame, or after t seconds of scaled time.</summary>
        public static void Destroy(Object obj, float t = 0)
        {
            if ((object)obj != null) PlayerLoop.ScheduleDestroy(obj, t);
        }

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            return Clone(original, position, rotation);
        }

        static T Clone<T>(T original, Vector3? position, Quaternion? rotation) where T : Object
        {
            GameObject source = original is Component c ? c.gameObject : original as GameObject;
            var map = new Dictionary<Object, Object>();
            PlayerLoop.suspended++;
            GameObject copy;
            try
            {
                copy = CloneTree(source, null, map);
                foreach (var pair in map)
                    if (pair.Key is Component from && !(from is Transform))
                        CopyFields(from, (Component)pair.Value, map);
            }
            finally { PlayerLoop.suspended--; }
            if (position.HasValue) copy.transform.position = position.Value;
            if (rotation.HasValue) copy.transform.rotation = rotation.Value;
            if (copy.activeInHierarchy) PlayerLoop.Activate(copy);
            return (T)map[original];
        }

        static GameObject CloneTree(GameObject source, Transform parent, Dictionary<Object, Object> map)
        {
            var copy = new GameObject(parent == null ? source.name + "(Clone)" : source.name);
            map[source] = copy;
            map[source.transform] = copy.transform;
            copy.tag = source.tag;
            copy.layer = source.layer;
            copy.active = source.active;
            if (parent != null) copy.transform.SetParent(parent, false);
            copy.transform.localPosition = source.transform.localPosition;
            copy.transform.localRotation = source.transform.localRotation;
            copy.transform.localScale = source.transform.localScale;
            foreach (var component in source.components)
            {
                // The copy keeps the plain Transform its GameObject constructor made, so a source
                // with a RectTransform yields a copy with a plain Transform; Unity's clone keeps
                // the RectTransform.
                if (component is Transform) continue;
                var clone = (Component)Activator.CreateInstance(component.GetType());
                copy.Attach(clone);
                map[component] = clone;
            }
            foreach (var child in source.transform.children)
                CloneTree(child.gameObject, copy.transform, map);
            return copy;
        }

        /// <summary>Copies the component's fields; references into the original tree point into the copy.</summary>
        static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
        {
            if (from is Behaviour b) ((Behaviour)to).enabledField = b.enabledField;
            // Every instance field is copied here, public or private, serialized or not. Unity's
            // Instantiate copies only serialized fields and leaves the rest at their initial
            // values. Unity also gives serialized lists and plain classes their own copies,
            // whereas here the clone shares the original's instance, and only arrays of engine
            // objects are copied.
            for (Type t = from.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
            {
                foreach (var field in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    object value = field.GetValue(from);
                    if (value is Object o && map.TryGetValue(o, out var mapped))
                        value = mapped;
                    else if (value is Array array && typeof(Object).IsAssignableFrom(array.GetType().GetElementType()))
                    {
                        var copy = (Array)array.Clone();
                        for (int i = 0; i < copy.Length; i++)
                            if (copy.GetValue(i) is Object e && map.TryGetValue(e, out var m))
                                copy.SetValue(m, i);
                        value = copy;
                    }
                    field.SetValue(to, value);
                }
            }
        }

        public override bool Equals(object other) { return ReferenceEquals(this, other); }
        public override int GetHashCode() { return base.GetHashCode(); }
        public override string ToString() { return name; }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool active = true;
        public string tag = "Untagged";
        public int layer;

        public Transform transform { get; private set; }

        public GameObject() : this("New Game Object") { }

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform();
            Attach(transform);
            PlayerLoop.objects.Add(this);
        }

        public GameObject gameObject { get { return this; } }
        public bool activeSelf { get { return active; } }
        public bool activeInHierarchy
        {
            get { return active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        internal void Attach(Component component)
        {
            component.gameObject = this;
            components.Add(component);
        }

        public void SetActive(bool value)
        {
            if (active == value) return;
            bool was = activeInHierarchy;
            active = value;
            if (was == activeInHierarchy) return;
            if (value) PlayerLoop.Activate(this);
            else PlayerLoop.Deactivate(this);
        }

        /// <summary>Adding a RectTransform replaces the object's Transform, as in the engine.</summary>
        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T();
            if (component is Transform rect)
            {
                component.gameObject = this;
                components[0] = rect;
                rect.Adopt(transform);
                transform = rect;
                return component;
            }
            Attach(component);
            if (component is MonoBehaviour mb && activeInHierarchy) PlayerLoop.Activate(mb);
            return component;
        }

        public T GetComponent<T>()
        {
            foreach (var c in components)
                if (c is T t) return t;
            return default(T);
        }

        public T[] GetComponents<T>()
        {
            var list = new List<T>();
            foreach (var c in components)
                if (c is T t) list.Add(t);
            return list.ToArray();
        }

        public T[] GetComponentsInChildren<T>(bool includeInactive = false)
        {
            var list = new List<T>();
            Collect(this, list, includeInactive);
            return list.ToArray();
        }

        static void Collect<T>(GameObject go, List<T> list, bool includeInactive)
        {
            if (!includeInactive && !go.activeInHierarchy) return;
            foreach (var c in go.components)
                if (c is T t) list.Add(t);
            foreach (var child in go.transform.children)
                Collect(child.gameObject, list, includeInactive);
        }

        public bool CompareTag(string tag) { return this.tag == tag; }

        /// <summary>Calls the named method, private ones too, on every script of this object.</summary>
        public void SendMessage(string methodName, object value = null)
        {
            foreach (var c in components.ToArray())
                if (c is MonoBehaviour mb)
                    PlayerLoop.Call(mb, methodName, value);
        }

        /// <summary>
        /// A tag that is not defined gives an empty array in this stub, unlike Unity, which throws.
        /// </summary>
        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            return PlayerLoop.objects.FindAll(g => g.tag == tag && g.activeInHierarchy).ToArray();
        }

        /// <summary>The first active object with this name.</summary>
        public static GameObject Find(string name)
        {
            // Compares the whole name only, so a path such as "Parent/Child" matches only an
            // object literally named that; Unity's Find also accepts such a path.
            return PlayerLoop.objects.Find(g => g.name == name && g.activeInHierarchy);
        }

        /// <summary>
        /// A tag that is not defined gives null here, unlike Unity, which throws.
        /// </summary>
        public static GameObject FindGameObjectWithTag(string tag)
        {
            return PlayerLoop.objects.Find(g => g.tag == tag && g.activeInHierarchy);
        }

        public static GameObject FindWithTag(string tag) { return FindGameObjectWithTag(tag); }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
        public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
        public bool CompareTag(string tag) { return gameObject.CompareTag(tag); }
        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
        public T[] GetComponentsInChildren<T>(bool includeInactive = false) { return gameObject.GetComponentsInChildren<T>(includeInactive); }
    }

    public class Behaviour : Component
    {
        internal bool enabledField = true;

        /// <summary>On a script of an active object, switching this runs OnEnable or OnDisable.</summary>
        public bool enabled
        {
            get { return enabledField; }
            set
            {
                if (enabledField == value) return;
                enabledField = value;
                if (this is MonoBehaviour mb && gameObject.activeInHierarchy)
                {
                    if (value) PlayerLoop.Activate(mb);
                    else PlayerLoop.Deactivate(mb);
                }
            }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started, live;

        public static void print(object message) { Debug.Log(message); }

        public Coroutine StartCoroutine(IEnumerator routine) { return PlayerLoop.StartCoroutine(this, routine); }

        public Coroutine StartCoroutine(string methodName)
        {
            var method = PlayerLoop.Find(GetType(), methodName, 0);
            var c = PlayerLoop.StartCoroutine(this, (IEnumerator)method.Invoke(this, null));
            if (c != null) c.methodName = methodName;
            return c;
        }

        public void StopCoroutine(string methodName) { PlayerLoop.StopCoroutines(c => c.owner == this && c.methodName == methodName); }

        public void StopCoroutine(IEnumerator routine) { PlayerLoop.StopCoroutines(c => c.owner == this && c.routine == routine); }
        public void StopCoroutine(Coroutine routine) { PlayerLoop.StopCoroutines(c => c == routine); }
        public void StopAllCoroutines() { PlayerLoop.StopCoroutines(c => c.owner == this); }

        public void Invoke(string methodName, float time) { PlayerLoop.Invoke(this, methodName, time); }
    }

    public class YieldInstruction { }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal string methodName;
        internal int resumeFrame;
        internal float resumeTime;
        internal Coroutine waitingFor;
        internal bool done;
    }

    public class AsyncOperation : YieldInstruction { }

    public class Transform : Component
    {
        Transform parentField;
        internal readonly List<Transform> children = new List<Transform>();

        public Vector3 localPosition { get; set; }
        public Quaternion localRotation { get; set; } = Quaternion.identity;
        /// <summary>Kept as a value only: the parent's scale does not change its children's positions.</summary>
        public Vector3 localScale { get; set; } = Vector3.one;

        public Vector3 position
        {
            get { return parentField == null ? localPosition : parentField.position + parentField.rotation * localPosition; }
            set { localPosition = parentField == null ? value : Quaternion.Inverse(parentField.rotation) * (value - parentField.position); }
        }

        public Quaternion rotation
        {
            get { return parentField == null ? localRotation : parentField.rotation * localRotation; }
            set { localRotation = parentField == null ? value : Quaternion.Inverse(parentField.rotation) * value; }
        }

        public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }
        public Vector3 forward { get { return rotation * Vector3.forward; } }
        public Vector3 up { get { return rotation * Vector3.up; } }

        public Transform parent { get { return parentField; } set { SetParent(value); } }
        public Transform root { get { return parentField == null ? this : parentField.root; } }
        public int childCount { get { return children.Count; } }
        /// <summary>
        /// An index out of range throws ArgumentOutOfRangeException from the list here; Unity
        /// throws a UnityException instead.
        /// </summary>
        public Transform GetChild(int index) { return children[index]; }

        public void SetParent(Transform newParent, bool worldPositionStays = true)
        {
            Vector3 p = position;
            Quaternion r = rotation;
            bool was = gameObject != null && gameObject.activeInHierarchy;
            if (parentField != null) parentField.children.Remove(this);
            parentField = newParent;
            if (newParent != null) newParent.children.Add(this);
            if (worldPositionStays) { position = p; rotation = r; }
            if (gameObject == null || was == gameObject.activeInHierarchy) return;
            if (was) PlayerLoop.Deactivate(gameObject);
            else PlayerLoop.Activate(gameObject);
        }

        internal void Adopt(Transform old)
        {
            localPosition = old.localPosition;
            localRotation = old.localRotation;
            parentField = old.parentField;
            if (parentField != null) parentField.children[parentField.children.IndexOf(old)] = this;
            foreach (var child in old.children) child.parentField = this;
            children.AddRange(old.children);
            old.children.Clear();
            old.parentField = null;
        }

        public void LookAt(Transform target) { LookAt(target.position); }
        public void LookAt(Vector3 worldPosition)
        {
            Vector3 d = worldPosition - position;
            if (d.magnitude > 0) rotation = Quaternion.LookRotation(d);
        }

        public void Rotate(float xAngle, float yAngle, float zAngle)
        {
            localRotation = localRotation * Quaternion.Euler(xAngle, yAngle, zAngle);
        }

        public void Translate(Vector3 translation) { position = position + rotation * translation; }
    }

    public class RectTransform : Transform { }
}
