/*
 * Shows a boss health bar by refilling its sprite and storing the max HP; each HP update then sets
 * the fill to current over max, floored at zero.
 */
using UnityEngine;
using SkyGameKit;

public class PanelBossHealbar : Singleton<PanelBossHealbar> {
	public GameObject bgHealbar_Border;
	public UISprite bgHealbar_Filled;

	private float maxHP;
	private float currHP;

	public void ShowBossHealbar(int maxHpBoss)
	{
		bgHealbar_Filled.fillAmount = 1;

		bgHealbar_Border.SetActive(true);
		maxHP = maxHpBoss;
	}

	public void HideBossHealbar()
	{
		bgHealbar_Border.SetActive(false);
	}

	public void ChangeBossHealbar(int currHPBoss)
	{
		currHP = currHPBoss;
		// Both fields are floats, so this is a fractional ratio: 250 of 1000 gives a fill of 0.25.
		bgHealbar_Filled.fillAmount = (currHP / maxHP);
		if (bgHealbar_Filled.fillAmount < 0)
			bgHealbar_Filled.fillAmount = 0;
	}
}
