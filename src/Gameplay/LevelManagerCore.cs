using System;
using System.Collections.Generic;
using SkyGameKit;
using UnityEngine;

/// <summary>
/// Runs the level's waves one after another and keeps the game state; OnGameStateChange is how a
/// state is set, and every listener hears it.
/// </summary>
public class LevelManagerCore : SgkSingleton<LevelManagerCore>
{
    public List<WaveManager> waves = new List<WaveManager>();
    public Action<GameStateType> OnGameStateChange;

    protected int currentWave = -1;

    public GameStateType GameState { get; private set; }

    protected override void Awake()
    {
        base.Awake();
        OnGameStateChange += state => GameState = state;
    }

    /// <summary>Starts the next wave, if there is one.</summary>
    public virtual void NextWave()
    {
        if (currentWave + 1 >= waves.Count)
        {
            return;
        }
        currentWave++;
        waves[currentWave].gameObject.SetActive(true);
    }

    /// <summary>The wave running now; null before the first.</summary>
    public MonoBehaviour GetCurrentWave()
    {
        return currentWave >= 0 ? waves[currentWave] : null;
    }
}
