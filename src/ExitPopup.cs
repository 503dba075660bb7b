/*
 * Closes the app when the player confirms the exit popup, or hides the popup if they decline.
 */
using UnityEngine;

public class ExitPopup : MonoBehaviour {
	public void ButtonYes() {
		TCore.SoundManager.PlayClickButton();
		Application.Quit();
	}

	public void ButtonNo() {
		TCore.SoundManager.PlayClickButton();
		gameObject.SetActive(false);
	}
}
