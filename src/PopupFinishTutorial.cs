/*
 * Marks the tutorial as finished when shown, then moves from the NPC panel to the new-plane panel
 * and then to level selection.
 */
using SkyGameKit;
using UnityEngine;

public class PopupFinishTutorial : MonoBehaviour {

    public GameObject panelNPC;
    public GameObject panelNewPlane;

    // Use this for initialization
    void Start () {
        CacheGame.SetTutorialGame(1);
    }

    public void ConfirmNPC()
    {
        panelNPC.SetActive(false);
        panelNewPlane.SetActive(true);
    }
    public void ConfirmPlane()
    {
        TCore.SoundManager.PlayClickButton();
        // Time scale is set back to 1 before the scene change.
        Time.timeScale = 1f;
        Singleton<MainScene>.Instance.LoadNewSceneFromMain("SelectLevel");
    }
}
