// Stand-in for the Unity engine: colliders with simple bounds, trigger contacts (OnTriggerEnter2D), Physics2D.OverlapAreaAll and the OnMouse messages.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    /// <summary>A 3D collider: here only its on/off state and a box in the x/y plane for the pointer.</summary>
    public class Collider : Component
    {
        public bool enabled = true;
        public Collider() { Physics2D.Hook(); }
        internal virtual bool Contains(Vector2 point) { return false; }
    }

    public class BoxCollider : Collider
    {
        public Vector3 size = Vector3.one;
        internal override bool Contains(Vector2 point)
        {
            Vector3 c = transform.position;
            Vector3 s = transform.lossyScale;
            return Mathf.Abs(point.x - c.x) <= size.x * Mathf.Abs(s.x) / 2f && Mathf.Abs(point.y - c.y) <= size.y * Mathf.Abs(s.y) / 2f;
        }
    }

    public class Collider2D : Behaviour
    {
        public bool isTrigger;
        public Collider2D() { Physics2D.Hook(); }
        internal virtual bool Contains(Vector2 point) { return false; }
        internal virtual bool Overlaps(Collider2D other) { return false; }
        internal virtual bool OverlapsBox(Vector2 min, Vector2 max) { return false; }
    }

    public class CircleCollider2D : Collider2D
    {
        public float radius = 0.5f;
        internal Vector2 Center { get { return transform.position; } }
        /// <summary>
        /// Scales the radius by the x scale alone; Unity scales a circle by the larger of the x and
        /// y scales.
        /// </summary>
        internal float Radius { get { return radius * Mathf.Abs(transform.lossyScale.x); } }
        internal override bool Contains(Vector2 point) { return Vector2.Distance(point, Center) <= Radius; }
        internal override bool Overlaps(Collider2D other)
        {
            CircleCollider2D c = other as CircleCollider2D;
            // Only two circles can touch here; any other pair of shapes never overlaps, unlike in
            // Unity.
            return c != null && Vector2.Distance(Center, c.Center) <= Radius + c.Radius;
        }
        internal override bool OverlapsBox(Vector2 min, Vector2 max)
        {
            Vector2 nearest = new Vector2(Mathf.Clamp(Center.x, min.x, max.x), Mathf.Clamp(Center.y, min.y, max.y));
            return Vector2.Distance(nearest, Center) <= Radius;
        }
    }

    /// <summary>
    /// Each frame, two enabled colliders that start to overlap, one of them a trigger, send
    /// OnTriggerEnter2D once to each side. A mouse press on a collider sends OnMouseDown, then
    /// OnMouseDrag while held and OnMouseUp on release.
    /// </summary>
    public static class Physics2D
    {
        static bool hooked;
        static readonly HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();
        static Component mouseTarget;

        internal static void Hook()
        {
            if (hooked) return;
            hooked = true;
            PlayerLoop.OnFrame += (dt, udt) => { Pointer(); Contacts(); };
            PlayerLoop.OnReset += () => { touching.Clear(); mouseTarget = null; };
        }

        static bool Live(Component c)
        {
            if (c.destroyed || !c.gameObject.activeInHierarchy) return false;
            return c is Collider2D c2 ? c2.enabled : ((Collider)c).enabled;
        }

        static Collider2D[] Colliders2D()
        {
            return GameObject.all.ToArray().SelectMany(g => g.components.OfType<Collider2D>()).Where(Live).ToArray();
        }

        public static Collider2D[] OverlapAreaAll(Vector2 pointA, Vector2 pointB)
        {
            Vector2 min = new Vector2(Mathf.Min(pointA.x, pointB.x), Mathf.Min(pointA.y, pointB.y));
            Vector2 max = new Vector2(Mathf.Max(pointA.x, pointB.x), Mathf.Max(pointA.y, pointB.y));
            return Colliders2D().Where(c => c.OverlapsBox(min, max)).ToArray();
        }

        /// <summary>
        /// Sends only OnTriggerEnter2D and needs no Rigidbody2D on either side; Unity also sends
        /// OnTriggerStay2D and OnTriggerExit2D and needs a Rigidbody2D for trigger contacts.
        /// </summary>
        static void Contacts()
        {
            Collider2D[] all = Colliders2D();
            var now = new HashSet<(Collider2D, Collider2D)>();
            for (int i = 0; i < all.Length; i++)
                for (int j = i + 1; j < all.Length; j++)
                    if ((all[i].isTrigger || all[j].isTrigger) && all[i].gameObject != all[j].gameObject && all[i].Overlaps(all[j]))
                        now.Add((all[i], all[j]));
            foreach (var pair in now.ToArray())
            {
                if (touching.Contains(pair)) continue;
                Send(pair.Item1.gameObject, "OnTriggerEnter2D", pair.Item2);
                if (Live(pair.Item2) && Live(pair.Item1)) Send(pair.Item2.gameObject, "OnTriggerEnter2D", pair.Item1);
            }
            touching.Clear();
            touching.UnionWith(now);
        }

        static void Send(GameObject go, string message, object arg)
        {
            if (go.destroyed || !go.activeInHierarchy) return;
            foreach (Component c in go.components.ToArray())
                if (c is MonoBehaviour mb && !mb.destroyed) mb.CallLifecycle(message, arg);
        }

        static void Pointer()
        {
            if (Input.GetMouseButtonDown(0))
            {
                Camera cam = Camera.main;
                if (cam == null) return;
                Vector2 at = cam.ScreenToWorldPoint(Input.mousePosition);
                // Takes the last collider under the pointer in object order, not the one nearest
                // the camera as Unity's raycast does.
                mouseTarget = GameObject.all.ToArray().Where(g => g.activeInHierarchy)
                    .SelectMany(g => g.components.Where(c => c is Collider || c is Collider2D)).Where(Live)
                    .LastOrDefault(c => c is Collider2D c2 ? c2.Contains(at) : ((Collider)c).Contains(at));
                if (mouseTarget != null) Send(mouseTarget.gameObject, "OnMouseDown", null);
            }
            else if (mouseTarget != null && Input.GetMouseButton(0))
            {
                Send(mouseTarget.gameObject, "OnMouseDrag", null);
            }
            if (mouseTarget != null && Input.GetMouseButtonUp(0))
            {
                Send(mouseTarget.gameObject, "OnMouseUp", null);
                mouseTarget = null;
            }
        }
    }
}
