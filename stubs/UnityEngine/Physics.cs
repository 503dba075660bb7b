// Stand-in for the Unity engine: colliders and the animator, kept as components that can be switched on and off.
namespace UnityEngine
{
    public class Collider : Component
    {
        public bool enabled = true;
    }

    public class BoxCollider : Collider { }

    public class Animator : Behaviour { }
}
