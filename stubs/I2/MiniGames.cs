// Stand-in for I2 MiniGames: a prize wheel that stops on a slot picked by the slots' probabilities.
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

namespace I2.MiniGames
{
    /// <summary>A slot of a mini game; Probability is its weight in the draw.</summary>
    public class MiniGame_Reward : MonoBehaviour
    {
        public float Probability = 1f;
    }

    /// <summary>
    /// A round picks one of mRewards by their probabilities and, after the round time, raises
    /// _OnReward with the picked slot's index. StopPlay ends a round without a reward.
    /// </summary>
    public class MiniGame : MonoBehaviour
    {
        public List<MiniGame_Reward> mRewards = new List<MiniGame_Reward>();
        public UnityEvent<int> _OnReward = new UnityEvent<int>();
        const float RoundTime = 3f;
        bool playing;

        public void StartRound()
        {
            if (playing) return;
            playing = true;
            StartCoroutine(Round(PickReward()));
        }

        public void StopPlay()
        {
            StopAllCoroutines();
            playing = false;
        }

        int PickReward()
        {
            float total = 0f;
            foreach (MiniGame_Reward r in mRewards) total += r.Probability;
            float roll = Random.Range(0f, total);
            for (int i = 0; i < mRewards.Count; i++)
            {
                roll -= mRewards[i].Probability;
                if (roll < 0f) return i;
            }
            return mRewards.Count - 1;
        }

        IEnumerator Round(int index)
        {
            yield return new WaitForSeconds(RoundTime);
            playing = false;
            _OnReward.Invoke(index);
        }
    }

    /// <summary>The prize wheel: a mini game whose round is a spin.</summary>
    public class PrizeWheel : MiniGame
    {
    }

    /// <summary>
    /// Runs a mini game: each time it is shown it starts playing (raising _OnStartPlaying on its
    /// first frame), and AllowRound plays one round of the game.
    /// </summary>
    public class MiniGame_Controller : MonoBehaviour
    {
        public MiniGame _Game;
        public UnityEvent _OnStartPlaying = new UnityEvent();
        bool playing;

        void Update()
        {
            if (!playing)
            {
                playing = true;
                _OnStartPlaying.Invoke();
            }
        }

        void OnDisable()
        {
            playing = false;
        }

        public void AllowRound()
        {
            _Game.StartRound();
        }
    }
}
