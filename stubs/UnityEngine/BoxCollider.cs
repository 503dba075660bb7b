// Stand-in for the Unity engine: a box collider holds its size.
namespace UnityEngine
{
    public class BoxCollider : Component
    {
        public Vector3 size = Vector3.one;
    }
}
