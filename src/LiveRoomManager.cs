using UnityEngine;

/// <summary>
/// What the VR and the portrait live rooms share: the loading panel and the stream, whose first
/// frame hides the loading panel.
/// </summary>
public class LiveRoomManager<T> : UIManager<T> where T : MonoBehaviour
{
    public VrOnline_PanelLoading panelLoading;
    public MediaPlayerCtrl scrMedia;

    public void SetLoadingPanel(bool isShow, string content)
    {
        SetLoadingPanel(isShow, content, false);
    }
    public void SetLoadingPanel(bool isShow, string content, bool isShowBtn)
    {
        panelLoading.gameObject.SetActive(isShow);
        panelLoading.SetLoadingPanel(content, isShowBtn);
    }

    public void PlayLiveVideo(string url)
    {
        scrMedia.OnReady -= scrMedia.Play;
        scrMedia.OnReady += scrMedia.Play;
        scrMedia.OnVideoFirstFrameReady -= HideLoading;
        scrMedia.OnVideoFirstFrameReady += HideLoading;
        scrMedia.Load(url);
    }

    void HideLoading()
    {
        panelLoading.gameObject.SetActive(false);
    }
}
