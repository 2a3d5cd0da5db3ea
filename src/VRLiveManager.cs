/*
 * Drives the VR live room. InitVrLineManager runs the shared room setup, then starts the requests
 * for common phrases and the account balance. SetTaskInfo shows the task panel only when there are
 * tasks, and BackToShuPin leaves the chat group, dismisses the native VR view and returns to scene
 * 0. While enabled, it plays or pauses the stream when IOS raises acPlayeVideo.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Root of the VR live room (scene 1): holds its panels, shows the loading panel, fills the room
/// once the stream url is known and plays the stream.
/// </summary>
public class VRLiveManager : LiveRoomManager<VRLiveManager>
{
    public GameObject goMainUI;
    public VrOnline_CaiDan vrOnLine_CaiDan;
    public VrOnline_LiWuLieBiao vrOnLine_LiWuLieBiao;
    public VrOnline_LiaoTianChangYongYu vrOnLine_LiaoTainChangYongYu;
    public VrOnline_LiaoTian vrOnLine_LiaoTian;
    public VrOnline_SongLiWu vrOnLine_SongLiWu;
    public VrOnline_TencentGroup vrOnLine_TencentGroup;
    public VrOnline_VisiterList vrOnLine_VisiterList;
    public VrOnline_YuEBuZu vrOnLine_YuEBuZu;
    public VrOnline_ZhuBoInfo vrOnLine_ZhuBoInfo;
    public VrOnline_RenWu vrOnLine_RenWu;

    void OnEnable()
    {
        // IOS outlives the scene, so this handler is removed in OnDisable. Otherwise a room that
        // has been left would keep receiving play and pause calls.
        PersistentManager<IOS>.Instance.acPlayeVideo += PlayeVideo;
    }
    void OnDisable()
    {
        PersistentManager<IOS>.Instance.acPlayeVideo -= PlayeVideo;
    }

    //主播信息、观众、任务、常用语、余额
    public void InitVrLineManager()
    {
        WWWManager www = PersistentManager<WWWManager>.Instance;
        InitRoom(vrOnLine_ZhuBoInfo, vrOnLine_VisiterList);
        StartCoroutine(www.SendNormalChatPost());
        StartCoroutine(www.SendAccountPost(www.GetAccountUrl()));
    }

    public void SetTaskInfo(bool isHaveTask, List<AllTask_Vr_Info> taskList)
    {
        vrOnLine_RenWu.gameObject.SetActive(isHaveTask);
        if (isHaveTask)
        {
            vrOnLine_RenWu.InitTask(taskList);
        }
    }

    //退出直播间，回到原生界面
    public void BackToShuPin()
    {
        PersistentManager<IOS>.Instance.UnityQuitUserGroup(PersistentManager<LiveManager>.Instance.liveInfo.groupId);
        PersistentManager<IOS>.Instance.UnityDissmisVRShowController();
        PersistentManager<IOS>.Instance.StartScene(0);
    }

    void PlayeVideo(bool isPlay)
    {
        if (isPlay)
        {
            scrMedia.Play();
        }
        else
        {
            scrMedia.Pause();
        }
    }
}
