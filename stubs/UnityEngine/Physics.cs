// Stand-in for the Unity engine: the animator, kept as a component that can be switched on and off.
namespace UnityEngine
{
    public class Animator : Behaviour { }
}
