// Stand-in for the Unity engine: objects, GameObjects, components and their lifecycle.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;
        public string name { get; set; } = string.Empty;

        public static bool operator ==(Object a, Object b)
        {
            bool aNull = ReferenceEquals(a, null) || a.destroyed;
            bool bNull = ReferenceEquals(b, null) || b.destroyed;
            if (aNull || bNull) return aNull && bNull;
            return ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public override bool Equals(object other) { return other is Object o ? this == o : other == null && destroyed; }
        public override int GetHashCode() { return base.GetHashCode(); }
        public override string ToString() { return name; }

        public static T Instantiate<T>(T original) where T : Object { return (T)Clone(original, null); }
        public static T Instantiate<T>(T original, Transform parent) where T : Object { return (T)Clone(original, parent); }

        static GameObject GameObjectOf(Object o) { return o is GameObject g ? g : ((Component)o).gameObject; }

        static Object Clone(Object original, Transform parent)
        {
            if (original == null) throw new ArgumentException("The Object you want to instantiate is null.");
            // Sprites and textures come back as the same instance, not copied as Unity's
            // Instantiate copies them.
            if (original is Sprite || original is Texture2D) return original;
            GameObject source = GameObjectOf(original);
            GameObject copy = GameObject.CopyOf(source, parent);
            if (original is GameObject) return copy;
            int index = Array.IndexOf(source.components.ToArray(), (Component)original);
            return copy.components[index];
        }

        public static void Destroy(Object obj)
        {
            if (obj == null) return;
            PlayerLoop.pendingDestroy.Add(obj);
        }
        public static void DestroyImmediate(Object obj) { PlayerLoop.DestroyNow(obj); }

        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = GameObjectOf(target);
            go.transform.root.gameObject.scene = SceneManagement.Scene.DontDestroy;
        }

        public static T FindObjectOfType<T>() where T : Object { return FindObjectsOfType<T>().FirstOrDefault(); }
        public static T[] FindObjectsOfType<T>() where T : Object { return FindObjectsOfType(typeof(T)).Cast<T>().ToArray(); }
        public static Object[] FindObjectsOfType(Type type) { return FindObjectsOfType(type, false); }
        public static Object[] FindObjectsOfType(Type type, bool includeInactive)
        {
            var found = new List<Object>();
            foreach (GameObject go in GameObject.all.ToArray())
            {
                if (go.destroyed || (!includeInactive && !go.activeInHierarchy)) continue;
                if (type.IsInstanceOfType(go)) found.Add(go);
                foreach (Component c in go.components)
                    if (type.IsInstanceOfType(c) && !c.destroyed && (!(c is Behaviour b) || b.enabled)) found.Add(c);
            }
            return found.ToArray();
        }
    }

    [AttributeUsage(AttributeTargets.Field)] public class SerializeField : Attribute { }
    [AttributeUsage(AttributeTargets.Field)] public class HideInInspector : Attribute { }
    [AttributeUsage(AttributeTargets.Field)] public class TooltipAttribute : Attribute { public TooltipAttribute(string tooltip) { } }

    public class GameObject : Object
    {
        internal static readonly List<GameObject> all = new List<GameObject>();
        internal readonly List<Component> components = new List<Component>();
        internal SceneManagement.Scene scene;
        bool selfActive = true;
        public string tag = "Untagged";

        public GameObject() : this("New Game Object") { }
        public GameObject(string name, params Type[] components)
        {
            this.name = name;
            scene = SceneManagement.SceneManager.activeScene;
            all.Add(this);
            // Every GameObject here starts with a RectTransform, where Unity gives a plain
            // Transform unless a RectTransform is asked for.
            AddInternal(typeof(RectTransform), false);
            foreach (Type t in components) AddComponent(t);
        }

        public Transform transform { get { return (Transform)components[0]; } }
        public GameObject gameObject { get { return this; } }
        public bool activeSelf { get { return selfActive; } }
        public bool activeInHierarchy { get { return !destroyed && selfActive && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

        public void SetActive(bool value)
        {
            if (selfActive == value || destroyed) return;
            bool wasActive = activeInHierarchy;
            selfActive = value;
            bool isActive = activeInHierarchy;
            if (wasActive != isActive) PropagateActive(isActive);
        }

        internal void PropagateActive(bool active)
        {
            foreach (Component c in components.ToArray())
                if (c is MonoBehaviour mb) { if (active) mb.Activate(); else mb.Deactivate(); }
            foreach (Transform child in transform.children.ToArray())
                if (child.gameObject.selfActive) child.gameObject.PropagateActive(active);
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
        public Component AddComponent(Type type) { return AddInternal(type, SceneWiring.building); }

        internal Component AddInternal(Type type, bool wire)
        {
            if (typeof(Transform).IsAssignableFrom(type) && components.Count > 0) return transform;
            var c = (Component)Activator.CreateInstance(type, true);
            c.gameObject = this;
            c.name = name;
            components.Add(c);
            if (wire) SceneWiring.Wire(c);
            if (c is MonoBehaviour mb && activeInHierarchy)
            {
                if (SceneWiring.building) SceneWiring.pending.Add(mb);
                else mb.Activate();
            }
            return c;
        }

        public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }
        public Component GetComponent(Type type) { return components.FirstOrDefault(c => type.IsInstanceOfType(c) && !c.destroyed); }
        public T[] GetComponents<T>() { return components.Where(c => c is T && !c.destroyed).Cast<T>().ToArray(); }
        public T GetComponentInChildren<T>(bool includeInactive) { return GetComponentsInChildren<T>(includeInactive).FirstOrDefault(); }
        public T[] GetComponentsInChildren<T>() { return GetComponentsInChildren<T>(false); }
        public T[] GetComponentsInChildren<T>(bool includeInactive)
        {
            var found = new List<T>();
            Collect(this, includeInactive, found);
            return found.ToArray();
        }
        static void Collect<T>(GameObject go, bool includeInactive, List<T> found)
        {
            if (!includeInactive && !go.activeInHierarchy) return;
            found.AddRange(go.GetComponents<T>());
            foreach (Transform child in go.transform.children) Collect(child.gameObject, includeInactive, found);
        }
        public T GetComponentInParent<T>()
        {
            // Searches every parent whether active or not; Unity's GetComponentInParent without an
            // argument skips inactive GameObjects.
            for (Transform t = transform; t != null; t = t.parent)
            {
                T c = t.gameObject.GetComponent<T>();
                if (c != null) return c;
            }
            return default(T);
        }

        public bool CompareTag(string tag) { return this.tag == tag; }



        internal static GameObject CopyOf(GameObject source, Transform parent)
        {
            var map = new Dictionary<object, object>();
            GameObject copy = CopyTree(source, parent, map, true);
            foreach (var pair in map)
                if (pair.Key is Component)
                    foreach (FieldInfo f in SceneWiring.Fields(pair.Key.GetType()))
                    {
                        object v = f.GetValue(pair.Key);
                        if (v != null && map.TryGetValue(v, out object mapped)) f.SetValue(pair.Value, mapped);
                    }
            if (copy.activeInHierarchy) copy.PropagateActive(true);
            return copy;
        }

        static GameObject CopyTree(GameObject source, Transform parent, Dictionary<object, object> map, bool root)
        {
            var copy = new GameObject(root ? source.name + "(Clone)" : source.name);
            copy.selfActive = false;
            map[source] = copy;
            map[source.transform] = copy.transform;
            copy.tag = source.tag;
            copy.transform.CopyFrom(source.transform);
            if (parent != null) copy.transform.SetParent(parent, false);
            for (int i = 1; i < source.components.Count; i++)
            {
                Component c = source.components[i];
                var clone = (Component)Activator.CreateInstance(c.GetType(), true);
                foreach (FieldInfo f in SceneWiring.AllFields(c.GetType())) f.SetValue(clone, f.GetValue(c));
                clone.gameObject = copy;
                clone.name = copy.name;
                clone.destroyed = false;
                if (clone is MonoBehaviour mb) mb.ResetLifecycle();
                copy.components.Add(clone);
                map[c] = clone;
            }
            foreach (Transform child in source.transform.children.ToArray())
                CopyTree(child.gameObject, copy.transform, map, false);
            copy.selfActive = source.selfActive;
            return copy;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
        public T[] GetComponents<T>() { return gameObject.GetComponents<T>(); }
        public T GetComponentInChildren<T>(bool includeInactive) { return gameObject.GetComponentInChildren<T>(includeInactive); }
        public T[] GetComponentsInChildren<T>() { return gameObject.GetComponentsInChildren<T>(); }
        public T[] GetComponentsInChildren<T>(bool includeInactive) { return gameObject.GetComponentsInChildren<T>(includeInactive); }
        public T GetComponentInParent<T>() { return gameObject.GetComponentInParent<T>(); }
        public bool CompareTag(string tag) { return gameObject.CompareTag(tag); }
    }

    public class Behaviour : Component
    {
        bool isEnabled = true;
        public bool enabled
        {
            get { return isEnabled; }
            set
            {
                if (isEnabled == value) return;
                isEnabled = value;
                if (this is MonoBehaviour mb && gameObject.activeInHierarchy)
                {
                    if (value) mb.Activate(); else mb.CallLifecycle("OnDisable");
                }
            }
        }
    }
}
