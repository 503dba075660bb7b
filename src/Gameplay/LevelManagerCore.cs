using System;
using System.Collections.Generic;
using System.Linq;
using SkyGameKit;
using UnityEngine;

/// <summary>
/// Runs the level's waves one after another and keeps the game state; OnGameStateChange is how a
/// state is set, and every listener hears it. A level starts with no power-ups picked up; its time
/// counts while it is played; once the last wave is cleared the level is won.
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

    void Start()
    {
        MainScene.Instance.totalEnemyCanDie = waves.Sum(wave => wave.GetComponentsInChildren<EnemyController>(true).Length);
        GameContext.numItemPowerGet = 0;
    }

    void Update()
    {
        if (GameState == GameStateType.Play)
        {
            MainScene.Instance.timePlayLevel += Time.deltaTime;
        }
    }

    /// <summary>Starts the next wave; after the last one the level is won, while it is played.</summary>
    public virtual void NextWave()
    {
        if (currentWave + 1 >= waves.Count)
        {
            if (GameState == GameStateType.Play)
            {
                Win();
            }
            return;
        }
        currentWave++;
        waves[currentWave].gameObject.SetActive(true);
    }

    /// <summary>The ship flies off, then the level-complete popup opens.</summary>
    private void Win()
    {
        OnGameStateChange.Invoke(GameStateType.Win);
        MainScene.Instance.gameFinished = true;
        PlayerController ship = FindObjectOfType<PlayerController>();
        if (ship != null)
        {
            ship.PlayerWin();
        }
        PlayerControllerFalcon aircraft = FindObjectOfType<PlayerControllerFalcon>();
        if (aircraft != null)
        {
            aircraft.PlayerWin();
        }
        // PlayerWin flies the ship off from 3.6 s, for 1.6 s.
        this.Delay(5.2f, () => MainScene.Instance.popupGameComplete.gameObject.SetActive(true), true);
    }

    /// <summary>The wave running now; null before the first.</summary>
    public MonoBehaviour GetCurrentWave()
    {
        return currentWave >= 0 ? waves[currentWave] : null;
    }
}
