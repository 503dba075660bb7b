using SkyGameKit;

/// <summary>
/// The level scene's controller.
/// </summary>
public partial class MainScene : Singleton<MainScene>
{
    /// <summary>Leaves the level through the main loading screen.</summary>
    public void LoadNewSceneFromMain(string sceneName)
    {
        LoadingSceneManager.Instance.LoadSceneMainUI(sceneName);
    }
}
