/*
 * Drives the active-skill button for the player's aircraft. Once the player is initialised, it
 * sets the skill icon for the aircraft type, listens for changes to the skill count, and runs a
 * first cooldown. Pressing the button triggers the skill, spends one charge and marks a skill as
 * playing. When the skill time ends, another cooldown starts if charges remain. The collider is
 * enabled only when charges are above zero, no cooldown is running and no skill is playing. In the
 * tutorial scene the panel's slide-in is held back until wave 6.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using SkyGameKit;
using UnityEngine;
using UnityEngine.SceneManagement;

public class PanelSkillController : MonoBehaviour
{
    /// <summary>
    /// SetDataStart indexes this map directly, so an aircraft type missing here throws
    /// KeyNotFoundException; two types map to an empty sprite name.
    /// </summary>
    public static Dictionary<AircraftTypeEnum, string> NameSpriteSkillButton = new Dictionary<AircraftTypeEnum, string>()
    {
        {AircraftTypeEnum.BataFD, "Skill9"},
        {AircraftTypeEnum.SkyWraith, "Skill10"},
        {AircraftTypeEnum.FuryOfAres, "Skill11"},
        {AircraftTypeEnum.CandyPine, ""},
        {AircraftTypeEnum.RadiantStar, ""},
        {AircraftTypeEnum.MacBird, "Skill12"},
        {AircraftTypeEnum.TwilightX, "Skill13"}

    };
    const string NAME_SPRITE_BG_ACTIVE = "btn_skill";
    const string NAME_SPRITE_BG_DEACTIVE = "btn_skill_d";
    public TweenAlpha tweenAlphaFadeUp;
    public TweenAlpha tweenAlphaFadeDown;
    public UISprite sBG, sSkill, sfadeCoolDown;
    public UILabel lNumSkill;
    public BoxCollider colliderButton;
    public TweenRotation tweenGlowButton;
    public TweenPosition tweenPositionPanel;
    public GameObject fxTutorial;
    /// <summary>
    /// True while a cooldown fill tween runs; BoxColliderStatus keeps the button disabled while it
    /// is set.
    /// </summary>
    private bool isCoolDownButtonRunning;
    private Aircraft aircraftIns;
    /// <summary>
    /// Only the tutorial scene holds back the slide tween and attaches a wave listener; OnDisable
    /// detaches it under the same scene-name check.
    /// </summary>
    void Start()
    {
        StartCoroutine(InitButtonSkill());
        if (SceneManager.GetActiveScene().name == "LevelTutorial")
        {
            tweenPositionPanel.enabled = false;
            LevelManager.OnNextWave += OnNextWave;
        }
        else tweenPositionPanel.enabled = true;
    }

    private void OnNextWave(int numWaveOrigi)
    {
        if (numWaveOrigi == 6)
        {
            ShowTutorial();
        }
    }
    
    void ShowTutorial()
    {
        fxTutorial.SetActive(true);
        tweenPositionPanel.enabled = true;
    }

    private void OnDisable()
    {
        if (SceneManager.GetActiveScene().name == "LevelTutorial")
        {
            LevelManager.OnNextWave -= OnNextWave;
        }
    }

    IEnumerator InitButtonSkill()
    {
        // WaitUntil checks this every frame, so the aircraft is read only after the player
        // campaign reports it is initialised.
        yield return new WaitUntil(() =>
        {
            return Singleton<PlayerManager>.Instance.playerCampaign.initPlayerCompleted == true;
        });
        aircraftIns = Singleton<PlayerManager>.Instance.playerCampaign.Aircraft;
        SetDataStart();
    }

    void SetDataStart()
    {
        sSkill.spriteName = "" + NameSpriteSkillButton[aircraftIns.AircraftType];

        // Subscribing before the zero-amount change lets any notification from that call already
        // update the label.
        aircraftIns.onUsingSkillNumberChange += OnUsingSkillNumberChange;
        aircraftIns.ChangeUsingSkillNumber(0);

        // The flag is set before BoxColliderStatus so the button starts disabled. The fill drains
        // from 1 to 0 over 2 s after a 3.5 s delay, and SetUpdate(true) runs it on unscaled time.
        isCoolDownButtonRunning = true;
        sBG.spriteName = NAME_SPRITE_BG_DEACTIVE;
        sfadeCoolDown.fillAmount = 1;
        colliderButton.enabled = BoxColliderStatus();
        DOTween.To(() => sfadeCoolDown.fillAmount, x => sfadeCoolDown.fillAmount = x, 0, 2).SetDelay(3.5f).SetUpdate(true)
            .OnComplete(() =>
            {
                isCoolDownButtonRunning = false;
                sBG.spriteName = NAME_SPRITE_BG_ACTIVE;
                RunGlowReadyButton();
                colliderButton.enabled = BoxColliderStatus();
            });
    }

    void OnUsingSkillNumberChange(int usingSkillNumber)
    {
        lNumSkill.text = "" + usingSkillNumber;
        // Restarts the cooldown only when the button sits idle and off, for example when a charge
        // goes from 0 to 1 after the last one was spent, and the game has not finished.
        if (usingSkillNumber > 0 && isCoolDownButtonRunning == false && colliderButton.enabled == false && Singleton<MainScene>.Instance.activeSkillIsPlaying == false && Singleton<MainScene>.Instance.gameFinished == false)
        {
            CoolDownButtonReadyAgain();
        }
    }

    void RunGlowReadyButton()
    {
        tweenGlowButton.gameObject.SetActive(true);
        tweenGlowButton.ResetToBeginning();
        // Shows the glow for 1.2 seconds, starting from a reset tween.
        this.Delay(1.2f, () =>
        {
            tweenGlowButton.gameObject.SetActive(false);
        });
    }

    bool BoxColliderStatus()
    {
        if (aircraftIns.UsingSkillNumber > 0 && isCoolDownButtonRunning == false && Singleton<MainScene>.Instance.activeSkillIsPlaying == false)
            return true;
        return false;
    }

    public void BtnUseSkill()
    {
        // Presses are ignored while the aircraft is stopped.
        if (aircraftIns.aircraftIsStopMove == false)
        {
            ShowEffectTextStart();
            aircraftIns.UseActiveSkill();
            ActionUseSkill();
        }
    }

    void ActionUseSkill()
    {
        // Adds one to the time-sphere achievement and daily-quest counters.
        CacheGame.SetNumberAchievementAchieved(GameContext.TypeItemAchievements.UseTimeSphere.ToString(), CacheGame.GetNumberAchievementAchieved(GameContext.TypeItemAchievements.UseTimeSphere.ToString()) + 1);
        CacheGame.SetNumberDailyQuestAchieved(GameContext.TypeItemDailyQuest.UseTimeSphereEasy.ToString(), CacheGame.GetNumberDailyQuestAchieved(GameContext.TypeItemDailyQuest.UseTimeSphereEasy.ToString()) + 1);
        // Set before BoxColliderStatus below, so the collider stays off for the whole active skill.
        Singleton<MainScene>.Instance.activeSkillIsPlaying = true;
        Singleton<EffectList>.Instance.timeSpherescreen.SetActive(true);

        sBG.spriteName = NAME_SPRITE_BG_DEACTIVE;
        sfadeCoolDown.fillAmount = 1;
        // Spends one charge; because activeSkillIsPlaying is already true, the collider goes off
        // even if charges remain.
        aircraftIns.ChangeUsingSkillNumber(-1);
        colliderButton.enabled = BoxColliderStatus();

        // When UsingSkillTime ends, the flag and screen effect are cleared. With no charges left,
        // a cooldown waits until OnUsingSkillNumberChange sees a new charge.
        this.Delay(aircraftIns.UsingSkillTime, () =>
        {
            Singleton<MainScene>.Instance.activeSkillIsPlaying = false;
            Singleton<EffectList>.Instance.timeSpherescreen.SetActive(false);
            if (aircraftIns.UsingSkillNumber > 0)
            {
                CoolDownButtonReadyAgain();
            }
        });
        fxTutorial.SetActive(false);
    }

    void CoolDownButtonReadyAgain()
    {
        isCoolDownButtonRunning = true;
        // Drains the fill from its current value, 1 after a use, to 0 over
        // UsingSkillCountdownTime. On completion BoxColliderStatus still keeps the button off if a
        // skill started in the meantime.
        DOTween.To(() => sfadeCoolDown.fillAmount, x => sfadeCoolDown.fillAmount = x, 0, aircraftIns.UsingSkillCountdownTime).SetDelay(0.1f)
            .OnComplete(() =>
            {
                sBG.spriteName = NAME_SPRITE_BG_ACTIVE;
                isCoolDownButtonRunning = false;
                colliderButton.enabled = BoxColliderStatus();
                RunGlowReadyButton();
            });
    }

    /// <summary>
    /// Shows the fade-up tween and disables the fade-down one; ChangeAlphaDown mirrors this.
    /// </summary>
    void ChangeAlphaUp()
    {
        tweenAlphaFadeUp.gameObject.SetActive(true);
        tweenAlphaFadeDown.gameObject.SetActive(false);
        tweenAlphaFadeUp.ResetToBeginning();
        tweenAlphaFadeUp.enabled = true;
        tweenAlphaFadeDown.enabled = false;
    }

    void ChangeAlphaDown()
    {
        tweenAlphaFadeDown.gameObject.SetActive(true);
        tweenAlphaFadeUp.gameObject.SetActive(false);
        tweenAlphaFadeDown.ResetToBeginning();
        tweenAlphaFadeDown.enabled = true;
        tweenAlphaFadeUp.enabled = false;
    }

    /// <summary>
    /// Hides both fade objects, ending either fade.
    /// </summary>
    public void TweenAlphaDown_Callback()
    {
        tweenAlphaFadeUp.gameObject.SetActive(false);
        tweenAlphaFadeDown.gameObject.SetActive(false);
    }

    public void ShowEffectTextStart()
    {
        Singleton<EffectList>.Instance.activeSkillText.SetActive(true);
        Singleton<EffectList>.Instance.activeSkillText.GetComponent<ParticleSystem>().Play(true);
        // Plays the activation text particles for 2 seconds, then stops and hides them.
        this.Delay(2.0f, () =>
        {
            Singleton<EffectList>.Instance.activeSkillText.GetComponent<ParticleSystem>().Stop();
            Singleton<EffectList>.Instance.activeSkillText.SetActive(false);
        });
    }
}
