/*
 * Runs the video playback screen. PlayeVideo hides the main menu and shows the loading view, then
 * loads the address into MediaPlayerCtrl. It subscribes Play to OnReady, and the error,
 * first-frame and end handlers. On the first frame VideoInit reveals the pause, play and option
 * controls. When a video ends, PlayNext unloads it and asks PrepareVideoList for the next one.
 * Click and ExitLoading stop playback and return to the menu. Every frame Update copies the player
 * position into the time label and slider.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using DG.Tweening;

public class VideoControl : MonoBehaviour
{
    //视频列表控制器
    public PrepareVideoList prepareVideoList;
    //视频标题
    public Text title;
    //滑动条
    public Slider proceSlider;
    //TV视频对象
    public MediaPlayerCtrl scrMedia;
    //主菜单对象
    public GameObject menuCanvas;
    //播放按钮
    public GameObject goPlayVideo;
    //暂停按钮
    public GameObject goPauseVideo;
    //播放暂停  样式的面板
    public GameObject goVideoMenuPanel;
    //返回按钮
    public GameObject goBackBtn;
    //打开设置面板按钮
    public GameObject goOpenOption;
    //关闭设置面板按钮
    public GameObject goCloseOption;
    //视频设置面板
    public GameObject goOptionPanel;
    //视频缓冲界面
    public Text wait;
    public GameObject IOS_InitVideo_Loading;
    //当前播放时间
    public Text currentTime;
    //视频总时间
    public Text allTime;
    //音量
    public List<GameObject> voice;
    /// <summary>
    /// Sets the shared isPlayingVideo flag and reads the device's maximum volume before loading.
    /// The slider resets to 0 so the previous video's progress is not shown during loading.
    /// </summary>
    public void PlayeVideo(string url)
    {
        UIManager<VrManager>.Instance.isPlayingVideo = true;
        UIManager<VrManager>.Instance.GetDeviceMaxVolume();
        proceSlider.value = 0;
        InitMenu();
        scrMedia.gameObject.SetActive(true);
        Debug.LogError("----------url="+url);
        // Unloads whatever was loaded before, so the new address replaces it.
        scrMedia.UnLoad();
        scrMedia.m_strFileName = url;
        scrMedia.Load(url);
        // Play is removed before it is subscribed, so OnReady holds one Play handler however
        // many videos are played.
        scrMedia.OnReady -= Play;
        scrMedia.OnReady += Play;
        // This adds the three handlers without removing them first. PlayNext, ExitLoading and
        // Click each call RemoveVideoListen, so the next PlayeVideo starts with none attached.
        InitVideoListen();
    }
    void OnError(MediaPlayerCtrl.MEDIAPLAYER_ERROR errorCode, MediaPlayerCtrl.MEDIAPLAYER_ERROR errorCodeExtra)
    {
        Debug.Log("OnError");
    }
    void Play()
    {
        Debug.Log("----------------Play");
        scrMedia.Play();
    }
    public void InitVideoListen()
    {
        Debug.LogError("--------------InitVideoListen");
        scrMedia.OnVideoError += OnError;
        scrMedia.OnVideoFirstFrameReady += VideoInit;
        scrMedia.OnEnd += PlayNext;//设置视频结束时的委托
    }
    public void RemoveVideoListen()
    {
        scrMedia.OnVideoError -= OnError;
        scrMedia.OnVideoFirstFrameReady -= VideoInit;
        scrMedia.OnEnd -= PlayNext;//设置视频结束时的委托
    }
    /// <summary>
    /// The button listeners are added on enable and removed on disable, so the buttons call into
    /// this screen only while it is active.
    /// </summary>
    void OnEnable()
    {
        goBackBtn.GetComponent<Button>().onClick.AddListener(Click);
        goPlayVideo.GetComponent<Button>().onClick.AddListener(ContiuePlayVideo);
        goPauseVideo.GetComponent<Button>().onClick.AddListener(PauseVideo);
        goOpenOption.GetComponent<Button>().onClick.AddListener(OpenOptionPanel);
        goCloseOption.GetComponent<Button>().onClick.AddListener(CloseOptionPanel);
    }
    void OnDisable()
    {
        goBackBtn.GetComponent<Button>().onClick.RemoveListener(Click);
        goPlayVideo.GetComponent<Button>().onClick.RemoveListener(ContiuePlayVideo);
        goPauseVideo.GetComponent<Button>().onClick.RemoveListener(PauseVideo);
        goOpenOption.GetComponent<Button>().onClick.RemoveListener(OpenOptionPanel);
        goCloseOption.GetComponent<Button>().onClick.RemoveListener(CloseOptionPanel);
    }
 
    /// <summary>
    /// Runs when the player reports the end of a video. It stops and unloads the player, clears the
    /// file name and detaches the handlers before asking the list for the next video.
    /// </summary>
    void PlayNext()
    {
        scrMedia.Stop();
        scrMedia.UnLoad();
        scrMedia.m_strFileName = string.Empty;
        Debug.LogError("XXXXXXXXXXX   播放下一个视频");
        RemoveVideoListen();
        prepareVideoList.PlayeNextVideo();
    }
    /// <summary>
    /// Unlike Click, this leaves isPlayingVideo unchanged and does not touch the play and pause
    /// panel.
    /// </summary>
    public void ExitLoading()
    {
        RemoveVideoListen();
        scrMedia.Stop();
        scrMedia.gameObject.SetActive(false);
        wait.gameObject.SetActive(false);
        menuCanvas.gameObject.SetActive(true);
        this.gameObject.SetActive(false);
        IOS_InitVideo_Loading.gameObject.SetActive(false);
    }
    /// <summary>
    /// Runs on the first decoded frame, once the duration is known. The total time can only be set
    /// from here on.
    /// </summary>
    void VideoInit()
    {
        Debug.LogError("--------------VideoInit");
        SetVideoAllTime();
        wait.gameObject.SetActive(false);
        IOS_InitVideo_Loading.SetActive(false);
        goPauseVideo.gameObject.SetActive(true);
        goPlayVideo.gameObject.SetActive(false);
        goVideoMenuPanel.SetActive(true);
        goOpenOption.SetActive(true);
        goCloseOption.SetActive(false);
        goOptionPanel.SetActive(false);
    }
    /// <summary>
    /// Shows the loading text and the platform loading object while the play and pause panel stays
    /// hidden.
    /// </summary>
    private void InitMenu()
    {
        goVideoMenuPanel.SetActive(false);
        menuCanvas.SetActive(false);
        wait.gameObject.SetActive(true);
        IOS_InitVideo_Loading.SetActive(true);
    }
    private void CloseOptionPanel()
    {
        goOpenOption.SetActive(true);
        goCloseOption.SetActive(false);
        goOptionPanel.SetActive(false);
    }
    private void OpenOptionPanel()
    {
        goCloseOption.SetActive(true);
        goOpenOption.SetActive(false);
        goOptionPanel.SetActive(true);
    }
    private void ContiuePlayVideo()
    {
        goPauseVideo.gameObject.SetActive(true);
        goPlayVideo.gameObject.SetActive(false);
        scrMedia.Play();
    }
    private void PauseVideo()
    {
        goPauseVideo.gameObject.SetActive(false);
        goPlayVideo.gameObject.SetActive(true);
        scrMedia.Pause();
    }
    /// <summary>
    /// Handles the back button. It detaches the handlers, clears isPlayingVideo, stops and hides
    /// the player and all loading views, and shows the main menu again. It then deactivates this
    /// object, which runs OnDisable.
    /// </summary>
    public void Click()
    {
        RemoveVideoListen();
        UIManager<VrManager>.Instance.isPlayingVideo = false;
        scrMedia.Stop();
        scrMedia.gameObject.SetActive(false);
        wait.gameObject.SetActive(false);
        IOS_InitVideo_Loading.SetActive(false);
        goVideoMenuPanel.SetActive(false);
        menuCanvas.SetActive(true);
        this.gameObject.SetActive(false);
    }
    /// <summary>
    /// Shows one bar per tenth of value and passes value to the device volume. For example, 0.45
    /// gives (int)4.5 = 4, so voice[0] to voice[3] are shown. Value times ten must not exceed the
    /// number of bars, or indexing throws.
    /// </summary>
    public void SetVoiceValue(float value)
    {
        foreach (GameObject go in voice)
        {
            go.SetActive(false);
        }
        for (int i =0;i<((int)(value*10));i++)
        {
            voice[i].gameObject.SetActive(true);
        }
        UIManager<VrManager>.Instance.SetDeviceVolume(value);
    }
    /// <summary>
    /// Redraws the same bars as SetVoiceValue but leaves the device volume alone. Use it to show a
    /// volume that was read rather than set.
    /// </summary>
    public void SetPlayerValue(float value)
    {
        foreach (GameObject go in voice)
        {
            go.SetActive(false);
        }
        for (int i = 0; i < ((int)(value * 10)); i++)
        {
            voice[i].gameObject.SetActive(true);
        }
    }
    /// <summary>
    /// Turns milliseconds into HH:MM:SS, with each part padded to two digits. For example, 3725000
    /// ms gives 3725 s, which is 1 h, 2 min and 5 s, so the text is "01:02:05". Hours of 100 or
    /// more print in full.
    /// </summary>
    string TransTimeSecondIntToString(long value)
    {
        long totalSecond = value / 1000;//INT 相当于  Math.floor(),整平后
        string time = string.Empty;
        try
        {
            //计算小时数
            long hour = totalSecond / 3600;
            //计算分钟数
            long minute = totalSecond % 3600 / 60;
            //计算秒数
            long second = totalSecond % 60;
            //添加小时数
            if (hour < 10)
                time += "0" + hour.ToString();
            else
                time += hour.ToString();
            time += ":";
            if (minute < 10)
                time += "0" + minute.ToString();
            else
                time += minute.ToString();
            time += ":";
            if (second < 10)
                time += "0" + second.ToString();
            else
                time += second.ToString();
        }
        catch (System.Exception ex)
        {
            Debug.LogWarning("Catch:" + ex.Message);
        }
        return time;
    }

    /// <summary>
    /// Runs every frame, even before the first frame of video is ready. The slider gets position
    /// divided by duration, so it moves from 0 to 1 during playback.
    /// </summary>
    void Update()
    {
        SetVideoCurrentTime(scrMedia.GetSeekPosition());
        SetSlidervalue(scrMedia.GetSeekPosition() / (float)scrMedia.GetDuration());
    }
    public void SetVideoAllTime()
    {
        allTime.text = TransTimeSecondIntToString(scrMedia.GetDuration());
    }
    public void SetVideoCurrentTime(long value)
    {
        currentTime.text = TransTimeSecondIntToString(value);
    }
    public void SetSlidervalue(float value)
    {
        proceSlider.value = value;
    }

    public void SetSeekPosition(float position)
    {
        Debug.LogError("-------"+position);
    }
}
