using SkyGameKit;
using UnityEngine;

/// <summary>
/// One wave of a level: its enemies are its children and come on when the wave starts; once they
/// are all gone the level goes on to the next wave.
/// </summary>
public class WaveManager : MonoBehaviour
{
    void Update()
    {
        if (GetComponentsInChildren<EnemyController>().Length == 0)
        {
            enabled = false;
            SgkSingleton<LevelManagerCore>.Instance.NextWave();
        }
    }
}
