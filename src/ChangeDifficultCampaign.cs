/*
 * Switches the campaign difficulty between Normal, Hard and Hell and keeps the selector's sprites
 * in step with the mode stored in CacheGame. Each button handler checks the unlock gate, writes
 * the new mode to CacheGame, and then calls ChangeData. ChangeData reads the mode back to pick
 * sprites and refresh maxLevel, and only then does the handler notify MSLManager and broadcast
 * OnChangeDifficultMode. Start runs ChangeData once so the UI matches the saved mode on load.
 */
using SkyGameKit;
using UnityEngine;
using I2.Loc;
using com.ootii.Messages;
using TCore;

public class ChangeDifficultCampaign : Singleton<ChangeDifficultCampaign>
{

    public UISprite sNomal, sHard, sHell;
    public GameObject objBgNomal, objBgHard, objBgHell;
    //Số level tối đa đã đạt được của campaign hiện tại
    [HideInInspector]
    public int maxLevel;

    void Start()
    {
        ChangeData();
    }

    /// <summary>
    /// Star icon whose sprite colour follows the mode: blue for Normal, gold for Hard, red for
    /// Hell.
    /// </summary>
    public UISprite sIconStarTop;
    public void ButtonNomal()
    {
        SoundManager.PlayClickButton();
        // Normal has no unlock gate, and picking the mode that is already current does nothing, so
        // no log or message fires twice.
        if (CacheGame.GetDifficultCampaign() != "Normal")
        {
            CacheGame.SetDifficultCampaign("Normal");
            // The mode is saved first because ChangeData reads it back from CacheGame, and the
            // broadcast comes after ChangeData so listeners see the new mode and maxLevel.
            this.ChangeData();
            FirebaseLogSpaceWar.LogClickButton("Nomal_Mode");
            MSLManager.Instance.OnChangeDifficultMode(); //Update HUD khi thào đổi mode

            MessageDispatcher.SendMessage(this, "OnChangeDifficultMode", this, 0f);
        }
    }
    public void ButtonHard()
    {
        SoundManager.PlayClickButton();
        // The check is strictly greater than 7: a value of 8 unlocks Hard, while 7 still shows the
        // toast.
        if (CacheGame.GetMaxLevel3Difficult() > 7)
        {
            if (CacheGame.GetDifficultCampaign() != "Hard")
            {
                CacheGame.SetDifficultCampaign("Hard");
                this.ChangeData();
                FirebaseLogSpaceWar.LogClickButton("Hard_Mode");
                MSLManager.Instance.OnChangeDifficultMode(); //Update HUD khi thào đổi mode

                MessageDispatcher.SendMessage(this, "OnChangeDifficultMode", this, 0f);
            }
        }
        else
        {
            PopupManagerDortalor.Instance.ShowTextNotifiToast(ScriptLocalization.msg_unlock_by_level.Replace("%{level_number}", "7"));
        }
    }
    public void ButtonHell()
    {
        SoundManager.PlayClickButton();
        // Hell needs a value above 14, for example 15; otherwise the toast reports 14.
        if (CacheGame.GetMaxLevel3Difficult() > 14)
        {
            if (CacheGame.GetDifficultCampaign() != "Hell")
            {
                CacheGame.SetDifficultCampaign("Hell");
                this.ChangeData();
                FirebaseLogSpaceWar.LogClickButton("Hell_Mode");
                MSLManager.Instance.OnChangeDifficultMode(); //Update HUD khi thào đổi mode

                MessageDispatcher.SendMessage(this, "OnChangeDifficultMode", this, 0f);
            }
        }
        else
        {
            PopupManagerDortalor.Instance.ShowTextNotifiToast(ScriptLocalization.msg_unlock_by_level.Replace("%{level_number}", "14"));
        }
    }

    private void ChangeData()
    {
        switch (CacheGame.GetDifficultCampaign())
        {
            case "Normal":
                sIconStarTop.spriteName = "icon_bluestar_ingame";
                sNomal.spriteName = "btn_lv_nomal_a";
                sHard.spriteName = "btn_lv_hard";
                sHell.spriteName = "btn_lv_hell";
                break;

            case "Hard":
                sIconStarTop.spriteName = "icon_goldstar_ingame";
                sNomal.spriteName = "btn_lv_nomal";
                sHard.spriteName = "btn_lv_hard_a";
                sHell.spriteName = "btn_lv_hell";
                break;

            case "Hell":
                sIconStarTop.spriteName = "icon_redstar_ingame";
                sNomal.spriteName = "btn_lv_nomal";
                sHard.spriteName = "btn_lv_hard";
                sHell.spriteName = "btn_lv_hell_a";
                break;

            // An unknown stored mode leaves all sprites as they were, but maxLevel is still
            // refreshed below.
            default:
                break;
        }

        maxLevel = CacheGame.GetMaxLevel(CacheGame.GetDifficultCampaign());
       
    }

}
