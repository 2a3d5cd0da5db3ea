/*
 * Drives the VR menu scene. At Start it opens the video list with the first category button's id,
 * parsed as an int, and 0. ShowTip opens the tip with a fixed message about a failed network
 * connection. BackShu dismisses the native VR view and returns to scene 0. Volume goes through
 * Android's AudioManager, reached from Manager's AndroidJo.
 */
using UnityEngine;

/// <summary>
/// Root of the VR menu and player (scene 3): opens the first category at start, shows tips and
/// sets the device's music volume through the activity's AudioManager.
/// </summary>
public class VrManager : UIManager<VrManager>
{
    //Android AudioManager.STREAM_MUSIC
    private const int STREAM_MUSIC = 3;

    public Loading loading;
    public bool isPlayingVideo;
    public VideoControl videoControlPanel;
    public TipPanel tipPanel;
    public GetVideoList videoList;

    private int maxVolume;

    void OnEnable()
    {
        PersistentManager<IOS>.Instance.acPlayeVideo += PlayeVideo;
    }
    void OnDisable()
    {
        PersistentManager<IOS>.Instance.acPlayeVideo -= PlayeVideo;
    }
    void Start()
    {
        videoList.InitVideo(int.Parse(videoList.CategoryList.listBtn[0].cid), 0);
    }

    public void ShowTip()
    {
        tipPanel.gameObject.SetActive(true);
        tipPanel.SetTip("网络连接失败，请检查网络后重试");
    }

    AndroidJavaObject GetAudioManager()
    {
        return PersistentManager<Manager>.Instance.AndroidJo.Call<AndroidJavaObject>("getSystemService", "audio");
    }

    //读取设备音量，并显示在音量条上
    public void GetDeviceMaxVolume()
    {
        AndroidJavaObject audioManager = GetAudioManager();
        maxVolume = audioManager.Call<int>("getStreamMaxVolume", STREAM_MUSIC);
        int volume = audioManager.Call<int>("getStreamVolume", STREAM_MUSIC);
        // The float cast avoids integer division. For example, 7 of 15 gives about 0.47 instead of
        // 0.
        videoControlPanel.SetPlayerValue((float)volume / maxVolume);
    }

    public void SetDeviceVolume(float value)
    {
        // maxVolume is cached only by GetDeviceMaxVolume and stays 0 until that has run. The cast
        // truncates, so 0.5 with a maximum of 15 sets 7.
        GetAudioManager().Call("setStreamVolume", STREAM_MUSIC, (int)(value * maxVolume), 0);
    }

    //退出VR，回到原生界面
    public void BackShu()
    {
        PersistentManager<IOS>.Instance.UnityDissmisVRShowController();
        PersistentManager<IOS>.Instance.StartScene(0);
    }

    void PlayeVideo(bool isPlay)
    {
        // Play and pause from IOS are ignored unless a video is flagged as playing.
        if (!isPlayingVideo)
        {
            return;
        }
        if (isPlay)
        {
            videoControlPanel.scrMedia.Play();
        }
        else
        {
            videoControlPanel.scrMedia.Pause();
        }
    }
}
