/*
 * Shows a loading screen and loads a scene asynchronously while showing a percentage. Either
 * public load method activates its own screen, sets loadingOpened, stops all DOTween and LeanTween
 * animations and starts the coroutine. The static Instance is assigned in Awake.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections;
using UnityEngine.UI;

public class LoadingSceneManager : MonoBehaviour 
{
	[SerializeField] UILabel percentText;
	[SerializeField] GameObject homeUI;
    [SerializeField] GameObject mainUI;

    [HideInInspector] public bool loadingOpened = false;

	AsyncOperation progress;
	static LoadingSceneManager instance;
	void Awake()
	{
		instance = this;
	}

	public void LoadSceneHomeUI(string sceneName)
    {
        homeUI.SetActive(true);
        loadingOpened = true;

        // Passing false kills the tweens without completing them.
        DG.Tweening.DOTween.KillAll(false);
		LeanTween.cancelAll();

        StartCoroutine(FakeProgress(sceneName));
    }
    public void LoadSceneMainUI(string sceneName)
    {
        mainUI.SetActive(true);
        loadingOpened = true;

        DG.Tweening.DOTween.KillAll(false);
		LeanTween.cancelAll();

        StartCoroutine(FakeProgress(sceneName));
    }

    void OnDestroy()
	{
		StopAllCoroutines();
    }

	IEnumerator FakeProgress(string sceneName)
	{
		progress = SceneManager.LoadSceneAsync(sceneName);
		// With activation held back, Unity stops reported progress at 0.9, which is why the loop
		// ends there.
		progress.allowSceneActivation = false;

		while (progress.progress < 0.9f)
		{
			// Scales 0–0.9 to 0–100; for example, progress 0.45 gives 50%.
			int percentNumber = (int)(progress.progress * 100f / 0.9f);
			if (percentText != null)
				percentText.text = percentNumber.ToString() + "%";
			yield return null;
		}

		if (percentText != null)
			percentText.text = "100%";

		// Waits one frame so that 100% is drawn before the scene switches.
		yield return null;
        
        progress.allowSceneActivation = true;
	}

	public static LoadingSceneManager Instance
	{
		get { return instance; }
	}
}
