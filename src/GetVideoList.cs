/*
 * Fills a fixed set of video panels with one page of a category and starts playback when a panel
 * is clicked. InitVideo and getCategoryId both call LoadListPicture, which picks the live list for
 * category 47 and the regular list for any other. The chosen coroutine downloads the page, writes
 * id, title and live flag into the videoPanel entries, subscribes PlayeVideo to each, then starts
 * one LoadImage per entry. The list coroutines and Update share w, isDownloading and elapsedTime
 * so Update can time a request out. LoadImage counts finished covers in loadPicNum against
 * videoCount to hide the loading indicator, and signed requests combine GetDeviceInfo,
 * GetTimeStamp and Md5Sum.
 */
using LitJson;
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
using System;
using System.Text;
using System.IO;
using System.Security.Cryptography;

public class GetVideoList : MonoBehaviour
{

    public Sprite picNor;
    public Image eximage;
    public VideoControl videoControl;
    public PrepareVideoList prepareVideoList;
    public GetCategoryList CategoryList;

    public VideoSlide videoSlide_panel;
    public Font customFont;
    public int flag;
    public TipPanel tipPanel;


    #region Des
    /// <summary>
    /// Fixed values sent as query parameters by the signed requests below.
    /// </summary>
    private const string version = "2.2";
    private const string pcode = "100610001";
    private const string ENCRYPT_KEY_REGIST = "YOUR_REGIST_KEY";
    private const string ENCRYPT_KEY = "YOUR_ENCRYPT_KEY";
    private const string plat = "1020";
    private const string pay = "0";

    /// <summary>
    /// Timeout state: a list coroutine sets isDownloading and stores its request in w, and Update
    /// counts elapsedTime against waitTime.
    /// </summary>
    private float elapsedTime;
    private bool isDownloading;
    private WWW w;
    #endregion

    /// <summary>
    /// videoCount is the number of entries on the current page and loadPicNum the number of covers
    /// finished so far.
    /// </summary>
    private int videoCount, loadPicNum;
    /// <summary>
    /// These lists are index-aligned: entry i of each belongs to the same slot of the grid.
    /// </summary>
    public List<VideoPanel> videoPanel = new List<VideoPanel>();
    public List<GameObject> videoPlayBtn = new List<GameObject>();
    public List<GameObject> videoOnline = new List<GameObject>();
    public List<GameObject> videoOnlineDefalutBg = new List<GameObject>();
    public List<GameObject> videoBgDown = new List<GameObject>();
    private AndroidJavaObject jo;

    public object ApolloInterface { get; private set; }
    /// <summary>
    /// Seconds a list request may run before Update abandons it.
    /// </summary>
    float waitTime = 10f;



    /// <summary>
    /// Loads the page, then sets up the category buttons through CategoryList.
    /// </summary>
    public void InitVideo(int cid, int page)
    {
        LoadListPicture(cid, page);
        CategoryList.InitBtn();
    }
    /// <summary>
    /// Clears the grid first; with isResetList set, all category buttons are reset as well.
    /// </summary>
    public void getCategoryId(int cid, int page, bool isResetList)
    {
        ResetPhotoList();
        if (isResetList)
        {
            CategoryList.InitAllBtn();
        }
        LoadListPicture(cid, page);
    }

    /// <summary>
    /// Registers the device. The key is the lowercase MD5 of
    /// "&lt;device&gt;_&lt;tm&gt;_&lt;registration key&gt;", where tm is in seconds. Only an error
    /// is acted on; the response body is not read.
    /// </summary>
    IEnumerator InitGame()
    {
        WWWForm form = new WWWForm();
        form.AddField("id", "123");
        long tm = GetTimeStamp(true);

        WWW w = new WWW("http://api.sso.vrvideo.example/www/dynamic.php?ctl=user&mod=glasses&act=addUser&plat=" +
                        plat + "&devid=" + GetDeviceInfo() + "&pay=" + pay + "&&pcode=" + pcode +
                        "&version=" + version + "&tm=" + tm + "&key=" +
                        Md5Sum(GetDeviceInfo() + "_" + tm + "_" + ENCRYPT_KEY_REGIST), form);
        while (!w.isDone)
        {
            yield return new WaitForEndOfFrame();
        }

        if (w.error != null)
        {
            UIManager<VrManager>.Instance.ShowTip();
            Debug.LogError(w.error + "   " + w.url);
        }
    }

    /// <summary>
    /// Clears the page labels and the first eight panels, so videoPanel must hold at least eight
    /// entries.
    /// </summary>
    public void ResetPhotoList()
    {
        videoSlide_panel.SetAllPage(string.Empty);
        videoSlide_panel.SetPage(string.Empty);

        for (int i = 0; i < 8; i++)
        {
            videoPanel[i].pic.GetComponent<Image>().overrideSprite = picNor;
            // Each load adds PlayeVideo with +=. Removing it here keeps a panel from holding it
            // twice after getCategoryId reloads the grid.
            videoPanel[i].acPlayVideo -= PlayeVideo;
            videoPanel[i].title.GetComponent<Text>().text = string.Empty;
        }
    }

    /// <summary>
    /// Watchdog for list requests. After waitTime seconds (10 by default), it shows the tip,
    /// disposes w and stops counting.
    /// </summary>
    void Update()
    {
        if (isDownloading)
        {
            elapsedTime += Time.deltaTime;
            if (elapsedTime >= waitTime)
            {
                isDownloading = false;
                UIManager<VrManager>.Instance.ShowTip();
                elapsedTime = 0f;
                w.Dispose();
                Debug.LogError("XXXXX     wait");
            }
        }
    }

    /// <summary>
    /// StopAllCoroutines cancels any list fetch or cover download from an earlier page, so late
    /// replies cannot overwrite the new one.
    /// </summary>
    private void LoadListPicture(int cid, int page)
    {
        StopAllCoroutines();
        // Indexes videoBgDown and videoPlayBtn by videoOnline's count, so they must be at least as
        // long.
        for (int i = 0; i < videoOnline.Count; i++)
        {
            videoOnline[i].gameObject.SetActive(false);
            videoBgDown[i].gameObject.SetActive(false);
            videoPlayBtn[i].gameObject.SetActive(false);
        }

        // Category 47 uses the live list and shows the default backgrounds; LoadImage hides each
        // one as its cover finishes.
        if (cid == 47)
        {
            StartCoroutine(GetLivePhotos(cid, page));
            for (int i = 0; i < videoOnlineDefalutBg.Count; i++)
            {
                videoOnlineDefalutBg[i].gameObject.SetActive(true);
            }
        }
        else
        {
            StartCoroutine(GetPhotos(cid, page));
            for (int i = 0; i < videoOnlineDefalutBg.Count; i++)
            {
                videoOnlineDefalutBg[i].gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Live list: the page URL comes from WWWManager, and the reply nests pageNum and the data
    /// array under "body".
    /// </summary>
    IEnumerator GetLivePhotos(int cid, int page)
    {
        loadPicNum = 0;
        UIManager<VrManager>.Instance.loading.gameObject.SetActive(true);
        videoSlide_panel.cid = cid;
        w = new WWW(PersistentManager<WWWManager>.Instance.GetOnlineListUrl(page.ToString()));
        elapsedTime = 0f;
        isDownloading = true;
        while (!w.isDone)
        {
            // Yielding the WWW resumes when it finishes, so the loop body runs once in the normal
            // case.
            yield return w;
        }
        isDownloading = false;
        if (w.error != null)
        {
            UIManager<VrManager>.Instance.ShowTip();
            Debug.LogError(w.error + page + cid + "   " + w.url);
            yield break;
        }
        Debug.LogError("----- text=" + w.text + "---------url=" + w.url);
        JsonData jd = JsonMapper.ToObject(w.text);

        string pageNum = jd["body"]["pageNum"].ToString();
        videoSlide_panel.SetAllPage(pageNum);
        videoSlide_panel.SetPage(page.ToString());
        for (int i = 0; i < jd["body"]["data"].Count; i++)
        {
            videoPanel[i].vid = int.Parse(jd["body"]["data"][i]["id"].ToString());
            videoPanel[i].title_str = jd["body"]["data"][i]["title"].ToString();


            // Only "0" and "1" are handled; any other livestate leaves the panel's previous
            // isLiveVideo value.
            if (jd["body"]["data"][i]["livestate"].ToString().Equals("0"))
            {
                videoPanel[i].isLiveVideo = false;
            }
            else if (jd["body"]["data"][i]["livestate"].ToString().Equals("1"))
            {
                videoPanel[i].isLiveVideo = true;
            }
            videoPanel[i].title.GetComponent<Text>().text = videoPanel[i].title_str;
            videoPanel[i].index = i;
            videoPanel[i].acPlayVideo += PlayeVideo;
        }
        videoCount = jd["body"]["data"].Count;
        for (int i = 0; i < jd["body"]["data"].Count; i++)
        {
            StartCoroutine(LoadImage(i, jd["body"]["data"][i]["coverpic"].ToString()));

            // Marks every entry on this page as an online item.
            videoOnline[i].gameObject.SetActive(true);

        }
        flag = 1;
    }

    /// <summary>
    /// Regular list. It asks for eight items per page (s=8), matching the eight panels, and filters
    /// by cid as the subcategory. The reply has pageNum and data at the top level.
    /// </summary>
    IEnumerator GetPhotos(int cid, int page)
    {
        loadPicNum = 0;
        UIManager<VrManager>.Instance.loading.gameObject.SetActive(true);

        // Hands the page and category to PrepareVideoList before the request starts.
        prepareVideoList.InitPreparePageInfo(page, cid);

        videoSlide_panel.cid = cid;
        WWWForm form = new WWWForm();
        form.AddField("id", "123");
        w = new WWW ("http://mms.vrvideo.example/www/dynamic.php?mod=mob&ctl=videoList&act=getunity&category=38&vtype=hd&p=" + page + "&s=8&subcategoryid="+ cid +
                     "&filterVip="+0, form);



        elapsedTime = 0f;
        isDownloading = true;

        while (!w.isDone)
        {
            yield return w;
        }
        isDownloading = false;
        if (w.error != null)
        {
            UIManager<VrManager>.Instance.ShowTip();
            Debug.LogError(w.error + page + cid + "   " + w.url);
            yield break;
        }
        JsonData jd = JsonMapper.ToObject(w.text);
        string pageNum = jd["pageNum"].ToString();

        videoSlide_panel.SetAllPage(pageNum);
        videoSlide_panel.SetPage(page.ToString());
        for (int i = 0; i < jd["data"].Count; i++)
        {
            // store_uri is the play URL that PlayeVideo later receives for non-live items.
            videoPanel[i].url = jd["data"][i]["store_uri"].ToString();
            videoPanel[i].isLiveVideo = false;
            videoPanel[i].vid = int.Parse(jd["data"][i]["id"].ToString());
            videoPanel[i].title_str = jd["data"][i]["name_cn"].ToString();
            videoPanel[i].title.GetComponent<Text>().text = videoPanel[i].title_str;
            videoPanel[i].index = i;
            videoPanel[i].acPlayVideo += PlayeVideo;
        }
        videoCount = jd["data"].Count;
        for (int i = 0; i < jd["data"].Count; i++)
        {
            StartCoroutine(LoadImage(i, jd["data"][i]["pic"].ToString()));
        }
        flag = 1;
    }



    /// <summary>
    /// Downloads one cover into slot _i. The Image is captured before waiting, so the cover lands
    /// in the slot it was started for.
    /// </summary>
    IEnumerator LoadImage(int _i, string _imageUrl)
    {
        Image image = videoPanel[_i].pic.GetComponent<Image>();

        WWW www = new WWW(_imageUrl);

        yield return www;

        // Counts finished covers whether or not they failed: with videoCount 8, the indicator
        // hides when the eighth one finishes, in any order. With an empty data list no LoadImage
        // starts, so nothing here hides it.
        loadPicNum += 1;
        if (loadPicNum == videoCount)
        {
            UIManager<VrManager>.Instance.loading.gameObject.SetActive(false);
        }
        if (string.IsNullOrEmpty(www.error))
        {
            string mymime = www.responseHeaders["CONTENT-TYPE"];
            string[] allmime = mymime.Split('/');

            if (allmime[0] == "image")
            {
                if (allmime[1].ToLower() == "png" || allmime[1].ToLower() == "jpeg" || allmime[1].ToLower() == "jpg")
                {
                    Texture2D tex = www.texture;
                    Sprite sprite = null;
                    if (tex != null)
                    {
                        sprite = Sprite.Create(tex, new Rect(0, 0, tex.width, tex.height), new Vector2(0.5f, 0.5f));
                    }
                    if (sprite != null)
                    {
                        image.overrideSprite = sprite;
                    }
                }
                else
                {
                    // Cover types other than png or jpeg are also saved to persistent storage
                    // under the slot index, then shown if Unity decodes them.
                    Debug.LogError("XXXXX  写入文件中");

                    string filename = "video panel" + _i;
                    string dir = Application.persistentDataPath + "/Resources/";
                    if (!Directory.Exists(dir))
                    {
                        Directory.CreateDirectory(dir);
                    }
                    string path = dir + filename + "." + allmime[1];

                    File.WriteAllBytes(path, www.bytes);
                    Texture2D tex = www.texture;
                    Sprite sprite = null;
                    if (tex != null)
                    {
                        sprite = Sprite.Create(tex, new Rect(0, 0, tex.width, tex.height), new Vector2(0.5f, 0.5f));
                    }
                    if (sprite != null)
                    {
                        image.overrideSprite = sprite;
                    }
                }
            }
        }
        // The slot's play button and lower background are shown even when the cover failed.
        videoPlayBtn[_i].gameObject.SetActive(true);
        videoBgDown[_i].gameObject.SetActive(true);
        videoOnlineDefalutBg[_i].gameObject.SetActive(false);

        // Runs after every cover, freeing textures no longer referenced.
        Resources.UnloadUnusedAssets();
        GC.Collect();
    }

    /// <summary>
    /// Handler for a panel's acPlayVideo. PrepareVideoList gets the index and the whole panel list
    /// before either branch. Live items pass their vid as the live id and open scene 1; other items
    /// play their url.
    /// </summary>
    private void PlayeVideo(string url, bool isLiveVideo, int vid,int index)
    {
        prepareVideoList.InitPrepare (index, videoPanel);
        if (isLiveVideo)
        {
            PersistentManager<LiveManager>.Instance.init_Info.lid = vid.ToString();
            PersistentManager<IOS>.Instance.StartScene(1);
        }
        else
        {
            PlayeNormalVideo(url);
        }
    }
    /// <summary>
    /// Fetches play info for a video, signed with ENCRYPT_KEY in the same
    /// "&lt;device&gt;_&lt;tm&gt;_&lt;key&gt;" form. A status other than "1" shows a tip. State "0"
    /// and "4" each show their own tip, and state "1" plays the returned url.
    /// </summary>
    private IEnumerator GetVipVideoInfo(int vid)
    {
        WWWForm form = new WWWForm();
        form.AddField("id", "123");

        WWW w = new WWW("http://dynamic.vrvideo.example/vrapp/dynamic.php?mod=minfo&ctl=videofileapi&act=index&devid=" + GetDeviceInfo() + "&playid=0&tm=" + GetTimeStamp(true) + "&key=" + Md5Sum(GetDeviceInfo() + "_" + GetTimeStamp(true) + "_" + ENCRYPT_KEY) + "&pcode=" + pcode + "&version=" + version + "&devid=" + GetDeviceInfo() + "&vid=" + vid, form);
        while (!w.isDone)
        {
            yield return new WaitForEndOfFrame();
        }

        if (w.error != null)
        {
            UIManager<VrManager>.Instance.ShowTip();
            Debug.LogError(w.error);
        }
        JsonData jd = JsonMapper.ToObject(w.text);
        string status = jd["header"]["status"].ToString();
        string state = jd["body"]["data"]["state"].ToString();
        string url = jd["body"]["data"]["url"].ToString();
        string title = jd["body"]["data"]["title"].ToString();

        status.Trim();
        state.Trim();

        if (!status.Equals("1"))
        {
            tipPanel.gameObject.SetActive(true);
            tipPanel.SetTip("状态为非1，未知错误");
        }
        if (state.Equals("0"))
        {
            tipPanel.gameObject.SetActive(true);
            tipPanel.SetTip("请购买VIP");
        }
        else if (state.Equals("4"))
        {
            tipPanel.gameObject.SetActive(true);
            tipPanel.SetTip("地址异常");
        }
        else if (state.Equals("1") && url != null)
        {
            PlayeVipVideo(url);
        }
        Debug.LogError("XXXXXXXXXXXXXXXXX   GetVipVideoInfo   status=" + status + "state =" + state + "url = " + url + "  title =" + title);

    }
    /// <summary>
    /// Activates the player before playing; PlayeVipVideo does not.
    /// </summary>
    private void PlayeNormalVideo(string url)
    {
        Debug.LogError("----------------PlayeNormalVideo");
        videoControl.gameObject.SetActive(true);
        videoControl.PlayeVideo(url);
    }
    private void PlayeVipVideo(string url)
    {

        Debug.LogError("----------------PlayeVipVideo");
        videoControl.PlayeVideo(url);
    }
    /// <summary>
    /// Hashes the ASCII bytes of input and returns 32 lowercase hex characters: each byte is
    /// written as two uppercase digits, then the whole string is lowercased. Characters outside
    /// ASCII are encoded as '?' before hashing.
    /// </summary>
    public string Md5Sum(string input)
    {
        MD5 md5 = System.Security.Cryptography.MD5.Create();
        byte[] inputBytes = System.Text.Encoding.ASCII.GetBytes(input);
        byte[] hash = md5.ComputeHash(inputBytes);

        // Convert the byte array to hexadecimal string
        StringBuilder sb = new StringBuilder();
        for (int i = 0; i < hash.Length; i++)
        {
            sb.Append(hash[i].ToString("X2"));
        }
        return sb.ToString().ToLower();
    }


    /// <summary>
    /// Time since the Unix epoch in UTC: seconds when bflag is true, milliseconds otherwise.
    /// Convert.ToInt64 rounds rather than truncates, so 1.6 seconds gives 2.
    /// </summary>
    public static long GetTimeStamp(bool bflag = true)
    {
        TimeSpan ts = DateTime.UtcNow - new DateTime(1970, 1, 1, 0, 0, 0, 0);

        long ret;
        if (bflag)
        {
            ret = Convert.ToInt64(ts.TotalSeconds);
        }
        else
        {
            ret = Convert.ToInt64(ts.TotalMilliseconds);
        }
        return ret;
    }

    /// <summary>
    /// Android only: calls getSerialnum on the current Unity activity and keeps that activity in
    /// jo. The "0" default is always overwritten by the call's result.
    /// </summary>
    private string GetDeviceInfo()
    {
        string deviceinfo = "0";
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
        deviceinfo = jo.Call<string>("getSerialnum");
        return deviceinfo;
    }
}
