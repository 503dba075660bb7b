/*
 * Downloads run as coroutines on this object, which survives scene loads. A finished download is
 * stored by id, and the RefreshAvatar message then lets rows swap in the new sprite.
 */
using System.Collections;
using System.Collections.Generic;
using com.ootii.Messages;
using DorleNoGame.Tools;
using UnityEngine;

/// <summary>
/// Players' avatars by Facebook id: downloads each once and sends RefreshAvatar when one arrives.
/// Until then rows show the default avatar (a blank placeholder).
/// </summary>
public class CacheAvatarManager : PersistentSingleton<CacheAvatarManager>
{
    public Sprite defaultAvatar;
    public Dictionary<string, Sprite> dictImageDownloaded = new Dictionary<string, Sprite>();

    protected override void Awake()
    {
        // The base singleton logic runs first, so a duplicate copy is destroyed before it builds a
        // sprite.
        base.Awake();
        if (defaultAvatar == null)
        {
            // A 1×1 texture whose rect covers all of it, with the pivot centred.
            defaultAvatar = Sprite.Create(new Texture2D(1, 1), new Rect(0f, 0f, 1f, 1f), new Vector2(0.5f, 0.5f));
        }
    }

    public void DownloadImageFormUrl(string url, string facebookId)
    {
        StartCoroutine(Download(url, facebookId));
    }

    private IEnumerator Download(string url, string facebookId)
    {
        WWW www = new WWW(url);
        yield return www;
        if (!string.IsNullOrEmpty(www.error))
        {
            // On failure nothing is stored and no message is sent, so rows keep the default
            // avatar.
            Debug.Log("Avatar " + facebookId + ": " + www.error);
            yield break;
        }
        Texture2D texture = www.texture;
        // Replaces any sprite already stored for this id, using the whole texture.
        dictImageDownloaded[facebookId] = Sprite.Create(texture, new Rect(0f, 0f, texture.width, texture.height), new Vector2(0.5f, 0.5f));
        // The id travels as the message data with no delay, so listeners can tell whose avatar
        // arrived.
        MessageDispatcher.SendMessage(this, EventName.LoadProfile.RefreshAvatar.ToString(), facebookId, 0f);
    }
}
