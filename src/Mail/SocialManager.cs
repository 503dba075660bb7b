using DorleNoGame.Tools;

/// <summary>The player's Facebook login; the id stays empty while not logged in.</summary>
public class SocialManager : PersistentSingleton<SocialManager>
{
    private string facebookUserId = string.Empty;

    public string FBGetUserID()
    {
        return facebookUserId;
    }
}
