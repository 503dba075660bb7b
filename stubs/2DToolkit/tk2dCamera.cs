// Stand-in for 2D Toolkit: the tk2d camera component, which sits beside an engine Camera.
using UnityEngine;

public class tk2dCamera : MonoBehaviour
{
}
