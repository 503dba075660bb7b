using UnityEngine;

/// <summary>
/// One wave of a level: its enemies are its children and come on when the wave starts.
/// </summary>
public class WaveManager : MonoBehaviour
{
}
