using System;

/// <summary>
/// The campaign level: tells listeners the number (from 1) of each wave that starts.
/// </summary>
public class LevelManager : LevelManagerCore
{
    public static event Action<int> OnNextWave;

    public override void NextWave()
    {
        int before = currentWave;
        base.NextWave();
        if (currentWave != before && OnNextWave != null)
        {
            OnNextWave(currentWave + 1);
        }
    }
}
