using DorleNoGame.Tools;

/// <summary>The player's Facebook login; there is no user id while not logged in.</summary>
public class SocialManager : PersistentSingleton<SocialManager>
{
    private string facebookUserId;

    public string FBGetUserID()
    {
        return facebookUserId;
    }
}
