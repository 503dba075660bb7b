// Stand-in for the Unity engine: what a saved scene gives a component (its serialized references filled).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// Engine scenes are not written. While a scene builder runs (or a test calls Add), each null
    /// serialized reference of an added component (public or [SerializeField] field of a GameObject
    /// or Component type) gets a blank object parented under the owner. A GameObject reference and a
    /// reference to one of the game's own components start inactive, as closed popups do; widgets
    /// (labels, sprites, tweens) start active. Arrays and lists stay as the builder sets them.
    /// </summary>
    public static class SceneWiring
    {
        internal static bool building;
        internal static readonly List<MonoBehaviour> pending = new List<MonoBehaviour>();
        static readonly Assembly standIns = typeof(SceneWiring).Assembly;

        /// <summary>Adds a component the way a scene holds it: references filled, then Awake and OnEnable.</summary>
        public static T Add<T>(GameObject go) where T : Component
        {
            bool outer = !building;
            building = true;
            T c = go.AddComponent<T>();
            if (outer) Finish();
            return c;
        }

        /// <summary>Runs a scene builder: everything it adds is wired, then woken in order.</summary>
        public static void Build(Action builder)
        {
            bool outer = !building;
            building = true;
            try { builder(); }
            finally { if (outer) Finish(); }
        }

        static void Finish()
        {
            building = false;
            MonoBehaviour[] woken = pending.ToArray();
            pending.Clear();
            foreach (MonoBehaviour mb in woken)
                if (!mb.destroyed && mb.gameObject.activeInHierarchy) mb.Activate();
        }

        internal static IEnumerable<FieldInfo> AllFields(Type type)
        {
            for (Type t = type; t != null && t != typeof(object); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    yield return f;
        }

        internal static IEnumerable<FieldInfo> Fields(Type type)
        {
            return AllFields(type).Where(f => f.DeclaringType.Assembly != standIns
                && f.GetCustomAttribute<NonSerializedAttribute>() == null && (f.IsPublic || f.GetCustomAttribute<SerializeField>() != null));
        }

        internal static void Wire(Component owner, int depth = 0)
        {
            if (depth > 3) return;
            foreach (FieldInfo f in Fields(owner.GetType()))
            {
                Type t = f.FieldType;
                if (!(typeof(GameObject) == t || typeof(Component).IsAssignableFrom(t))) continue;
                if (t.IsAbstract || t == typeof(Component) || t == typeof(Behaviour) || t == typeof(MonoBehaviour)) continue;
                if ((object)f.GetValue(owner) != null) continue;
                var child = new GameObject(f.Name);
                child.transform.SetParent(owner.transform, false);
                bool own = t.Assembly != standIns;
                if (t == typeof(GameObject) || own) child.SetActive(false);
                if (t == typeof(GameObject)) { f.SetValue(owner, child); continue; }
                if (typeof(Transform).IsAssignableFrom(t)) { f.SetValue(owner, child.transform); continue; }
                Component c = child.AddInternal(t, false);
                f.SetValue(owner, c);
                Wire(c, depth + 1);
            }
        }
    }
}
