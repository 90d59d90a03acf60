// Stand-in for the Unity engine (not Unity itself): objects, components and their life cycle,
// as the game's scripts rely on them. It draws nothing and plays no sound.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;
        public virtual string name { get; set; }

        static bool IsNull(Object o) { return ReferenceEquals(o, null) || o.destroyed; }
        public static bool operator ==(Object a, Object b)
        {
            if (IsNull(a) || IsNull(b)) return IsNull(a) && IsNull(b);
            return ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public static implicit operator bool(Object o) { return !IsNull(o); }
        public override bool Equals(object o) { return o is Object other ? this == other : o == null && IsNull(this); }
        public override int GetHashCode() { return base.GetHashCode(); }
        public override string ToString() { return name; }

        // Copies the object, its children and components with their field values; references that
        // lead inside the copied tree point at the copy's own parts. The copy runs its Awake.
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            GameObject source = original as GameObject ?? ((Component)original).gameObject;
            var map = new Dictionary<Object, Object>();
            GameObject copy = CloneTree(source, map);
            foreach (var pair in map)
                if (pair.Key is Component from && !(from is Transform)) CopyFields(from, (Component)pair.Value, map);
            copy.name = source.name + "(Clone)";
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            Host.Activated(copy);
            return map[original];
        }

        static GameObject CloneTree(GameObject source, Dictionary<Object, Object> map)
        {
            var copy = new GameObject(source.name) { tag = source.tag };
            copy.activeSelfValue = source.activeSelf;
            map[source] = copy;
            map[source.transform] = copy.transform;
            copy.transform.CopyFrom(source.transform);
            foreach (Component c in source.components)
                if (!(c is Transform)) map[c] = copy.AddComponent(c.GetType(), false);
            for (int i = 0; i < source.transform.childCount; i++)
            {
                GameObject child = CloneTree(source.transform.GetChild(i).gameObject, map);
                Vector3 local = child.transform.localPosition;
                child.transform.parent = copy.transform;
                child.transform.localPosition = local;
            }
            return copy;
        }

        static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
        {
            for (Type t = from.GetType(); t != typeof(Component) && t != typeof(MonoBehaviour); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    f.SetValue(to, Remap(f.GetValue(from), map));
        }

        static object Remap(object value, Dictionary<Object, Object> map)
        {
            if (value is Object o && map.TryGetValue(o, out Object mapped)) return mapped;
            if (value is Object[] array)
            {
                var copy = (Object[])array.Clone();
                for (int i = 0; i < copy.Length; i++)
                    if (copy[i] is Object e && map.TryGetValue(e, out Object m)) copy[i] = m;
                return copy;
            }
            return value;
        }

        /// <summary>
        /// Destruction happens at once in this stub, and no OnDestroy is sent, unlike Unity, where
        /// Destroy waits until the end of the current frame and then calls OnDestroy on the
        /// scripts.
        /// </summary>
        public static void Destroy(Object obj) { DestroyImmediate(obj); }

        public static void DestroyImmediate(Object obj)
        {
            if (!obj) return;
            if (obj is GameObject go)
            {
                foreach (Transform child in go.transform.children.ToArray()) DestroyImmediate(child.gameObject);
                go.transform.parent = null;
                foreach (Component c in go.components) c.destroyed = true;
                Host.objects.Remove(go);
            }
            else if (obj is Component c)
                c.gameObject.components.Remove(c);
            obj.destroyed = true;
        }

        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target as GameObject ?? ((Component)target).gameObject;
            go.transform.root.gameObject.kept = true;
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool activeSelfValue = true, kept, prefab;
        public string tag = "Untagged";
        public Transform transform { get; private set; }

        public GameObject() : this("New Game Object") { }
        public GameObject(string name)
        {
            this.name = name;
            transform = (Transform)AddComponent(typeof(Transform), false);
            Host.objects.Add(this);
        }

        public bool activeSelf { get { return activeSelfValue; } }
        public bool active { get { return activeSelfValue; } }
        public bool activeInHierarchy
        {
            get
            {
                if (destroyed || !activeSelfValue) return false;
                Transform parent = transform.parent;
                return parent == null ? !prefab : parent.gameObject.activeInHierarchy;
            }
        }

        public void SetActive(bool value)
        {
            // Deactivating only clears the flag here and sends no OnDisable, unlike Unity, which
            // calls OnDisable on the enabled scripts of the object and its active children.
            if (activeSelfValue == value) return;
            activeSelfValue = value;
            if (value) Host.Activated(this);
        }

        internal Component AddComponent(Type type, bool awake)
        {
            var c = (Component)Activator.CreateInstance(type, true);
            c.gameObject = this;
            components.Add(c);
            Serialization.Defaults(c);
            if (awake && c is MonoBehaviour b && activeInHierarchy) Host.Awake(b);
            return c;
        }
        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T), true); }
        public Component AddComponent(string className) { return AddComponent(Serialization.FindType(className), true); }

        public T GetComponent<T>() where T : Component { return (T)GetComponent(typeof(T)); }
        public Component GetComponent(Type type)
        {
            foreach (Component c in components) if (type.IsInstanceOfType(c)) return c;
            return null;
        }

        public Renderer renderer { get { return GetComponent<Renderer>(); } }
        public AudioSource audio { get { return GetComponent<AudioSource>(); } }
        public Camera camera { get { return GetComponent<Camera>(); } }
        public Collider collider { get { return GetComponent<Collider>(); } }
        public Animation animation { get { return GetComponent<Animation>(); } }

        // Finds only active objects of the scene.
        public static GameObject Find(string name)
        {
            foreach (GameObject go in Host.objects.ToArray()) if (go.name == name && go.activeInHierarchy) return go;
            return null;
        }
        public static GameObject FindWithTag(string tag)
        {
            foreach (GameObject go in Host.objects.ToArray()) if (go.tag == tag && go.activeInHierarchy) return go;
            return null;
        }

        public void SendMessage(string methodName) { SendMessage(methodName, null); }
        public void SendMessage(string methodName, object value)
        {
            bool received = false;
            foreach (Component c in components.ToArray())
                if (c is MonoBehaviour b) received |= Host.Call(b, methodName, value, true);
            if (!received) Debug.LogError("SendMessage " + methodName + " has no receiver!");
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
        public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }

        public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
        public Renderer renderer { get { return gameObject.renderer; } }
        public AudioSource audio { get { return gameObject.audio; } }
        public Camera camera { get { return gameObject.camera; } }
        public Collider collider { get { return gameObject.collider; } }
        public Animation animation { get { return gameObject.animation; } }
        public void SendMessage(string methodName) { gameObject.SendMessage(methodName); }
        public void SendMessage(string methodName, object value) { gameObject.SendMessage(methodName, value); }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        public Coroutine StartCoroutine(IEnumerator routine) { return Host.StartCoroutine(this, routine); }
        public void Invoke(string methodName, float time) { Host.Invoke(this, methodName, time); }
        public static void print(object message) { Debug.Log(message); }
    }

    public class Transform : Component
    {
        Vector3 local;
        Transform parentValue;
        internal readonly List<Transform> children = new List<Transform>();
        public Vector3 localScale = new Vector3(1, 1, 1);
        public Quaternion rotation = Quaternion.identity;

        internal Vector3 localPosition { get { return local; } set { local = value; } }
        public Vector3 position
        {
            // World position is only the parent's position plus the local offset, so the parent's
            // rotation and scale are ignored, unlike Unity, where a child's position is also
            // rotated and scaled by its parents.
            get { return parentValue == null ? local : parentValue.position + local; }
            set { local = parentValue == null ? value : value - parentValue.position; }
        }
        // Setting the parent keeps the world position, as in Unity.
        public Transform parent
        {
            get { return parentValue; }
            set
            {
                Vector3 world = position;
                if (parentValue != null) parentValue.children.Remove(this);
                parentValue = value;
                if (value != null) value.children.Add(this);
                position = world;
            }
        }
        internal Transform root { get { return parentValue == null ? this : parentValue.root; } }
        public int childCount { get { return children.Count; } }
        public Transform GetChild(int index) { return children[index]; }

        internal void CopyFrom(Transform other)
        {
            local = other.local;
            localScale = other.localScale;
            rotation = other.rotation;
        }
    }

    // Unity leaves a script's public arrays empty and its serializable class fields filled in.
    static class Serialization
    {
        internal static void Defaults(Component c)
        {
            if (!(c is MonoBehaviour)) return;
            // Only public fields get these defaults in this stub, whereas Unity also fills private
            // fields marked with SerializeField.
            foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
            {
                if (f.GetValue(c) != null) continue;
                if (f.FieldType.IsArray) f.SetValue(c, Array.CreateInstance(f.FieldType.GetElementType(), 0));
                else if (f.FieldType.IsDefined(typeof(SerializableAttribute), false) && f.FieldType.IsClass && !typeof(Object).IsAssignableFrom(f.FieldType)
                    && f.FieldType.GetConstructor(Type.EmptyTypes) != null)
                    f.SetValue(c, Activator.CreateInstance(f.FieldType));
            }
        }

        internal static Type FindType(string name)
        {
            return typeof(Component).Assembly.GetType("UnityEngine." + name, true);
        }
    }
}
