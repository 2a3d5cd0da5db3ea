/*
 * Builds the live room's backend URLs from the session fields in LiveManager's init_Info, posts
 * them with WWW and hands every finished request, failed or not, to the matching LiveManager
 * handler. The methods that return IEnumerator only build a coroutine, which the caller must run
 * with StartCoroutine. Update counts a time-out from BeginConnect. A post without error ends it
 * through ConnectSucceed; otherwise, after waitTime seconds, it calls Manager's SetLoading with
 * its message.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections;

/// <summary>
/// Sends the live room's requests to the backend and hands each reply to its LiveManager reader.
/// BeginConnect starts a time-out that any reply from the backend ends.
/// </summary>
public class WWWManager : PersistentManager<WWWManager>
{
    private const string liveHost = "http://dynamic.vrvideo.example/vrapp/dynamic.php?mod=live&ctl=live&act=";

    public float waitTime = 10f;
    private float elapsedTime;
    private bool isConnecting;

    void Update()
    {
        if (isConnecting)
        {
            elapsedTime += Time.deltaTime;
            // Clearing the flag first makes the message show once per BeginConnect. With waitTime
            // 10 at 60 frames a second, that is after about 600 frames.
            if (elapsedTime >= waitTime)
            {
                isConnecting = false;
                PersistentManager<Manager>.Instance.SetLoading(true, "网络连接超时，请检查网络后重试", true);
            }
        }
    }

    public void BeginConnect()
    {
        elapsedTime = 0f;
        isConnecting = true;
    }

    public void ConnectSucceed()
    {
        isConnecting = false;
    }

    string GetUrl(string act)
    {
        InitInfo info = PersistentManager<LiveManager>.Instance.init_Info;
        // Each URL is the action name placed right after act=, then the session fields in a fixed
        // order, and callers append their own parameters after token.
        return liveHost + act + "&lid=" + info.lid + "&uid=" + info.useruid + "&pcode=" + info.pcode +
               "&version=" + info.version + "&devid=" + info.devid + "&token=" + info.token;
    }

    IEnumerator Post(string url, Action<WWW> reader)
    {
        WWWForm form = new WWWForm();
        // Giving WWW a form makes it send a POST, while the session and request values all travel
        // in the URL.
        form.AddField("id", "123");
        WWW www = new WWW(url, form);
        yield return www;
        if (string.IsNullOrEmpty(www.error))
        {
            ConnectSucceed();
        }
        else
        {
            Debug.LogError(www.error + "   " + www.url);
        }
        reader(www);
    }

    public string GetLiveInfoUrl()
    {
        return GetUrl("getLiveInfo");
    }
    public IEnumerator SendLivePost(string url)
    {
        return Post(url, PersistentManager<LiveManager>.Instance.InitLiveInfo);
    }
    public IEnumerator GetLiveVideoUrl()
    {
        return Post(GetUrl("getLiveUrl"), PersistentManager<LiveManager>.Instance.LiveVideoUrl);
    }
    public IEnumerator SendOnlineNumPost()
    {
        return Post(GetUrl("getOnlineNum"), PersistentManager<LiveManager>.Instance.OnLineNum);
    }
    public string GetGiftInfoUrl()
    {
        return GetUrl("getGiftList");
    }
    public IEnumerator SendGiftPost(string url)
    {
        return Post(url, PersistentManager<LiveManager>.Instance.LiveGiftInfo);
    }
    public IEnumerator SendGiftPost(int id, int price)
    {
        // For gift 3 at price 50, the URL ends in &token=...&giftId=3&price=50.
        return Post(GetUrl("sendGift") + "&giftId=" + id + "&price=" + price, PersistentManager<LiveManager>.Instance.GiftSucceedReceive);
    }
    public string GetAccountUrl()
    {
        return GetUrl("getAccount");
    }
    public IEnumerator SendAccountPost(string url)
    {
        return Post(url, PersistentManager<LiveManager>.Instance.AccountInfo);
    }
    public IEnumerator SendTaskPost()
    {
        return Post(GetUrl("getTask"), PersistentManager<LiveManager>.Instance.TaskInfo);
    }
    public IEnumerator SendNormalChatPost()
    {
        return Post(GetUrl("getChatList"), PersistentManager<LiveManager>.Instance.ChatNormalList);
    }
    //直播列表，每页8个
    public string GetOnlineListUrl(string page)
    {
        // A page of "2" gives ...&p=2&s=8, where s fixes the page size at 8.
        return GetUrl("getOnlineList") + "&p=" + page + "&s=8";
    }

    public void SetAsyncImage(Image image, string url)
    {
        StartCoroutine(LoadAsyncImage(image, url));
    }

    IEnumerator LoadAsyncImage(Image image, string url)
    {
        WWW www = new WWW(url);
        yield return www;
        // A destroyed Image compares equal to null in Unity, so a download that finishes after its
        // Image is gone is dropped.
        if (!string.IsNullOrEmpty(www.error) || image == null)
        {
            yield break;
        }
        Texture2D tex = www.texture;
        if (tex != null)
        {
            image.overrideSprite = Sprite.Create(tex, new Rect(0, 0, tex.width, tex.height), new Vector2(0.5f, 0.5f));
        }
    }
}
