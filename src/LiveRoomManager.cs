using UnityEngine;

/// <summary>
/// What the VR and the portrait live rooms share: the loading panel, the stream, whose first
/// frame hides the loading panel, and filling the room.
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

    /// <summary>
    /// Host info, oneself among the visitors, the visitor list and the tasks.
    /// </summary>
    protected void InitRoom(VrOnline_ZhuBoInfo zhuBoInfo, VrOnline_VisiterList visiterList)
    {
        LiveManager live = PersistentManager<LiveManager>.Instance;
        zhuBoInfo.SetMasterInfo(live.master_Info.headpic, live.master_Info.nickname, live.liveInfo.onlineNumber, int.Parse(live.master_Info.id));
        PersistentManager<ChatManager>.Instance.AddVisiterMessage_MySelf();
        visiterList.InitVisiterList(live.memberList);
        StartCoroutine(PersistentManager<WWWManager>.Instance.SendTaskPost());
    }

    void HideLoading()
    {
        panelLoading.gameObject.SetActive(false);
    }
}
