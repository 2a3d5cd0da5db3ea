/*
 * Fills and drives the portrait live room. Init hands its host panel and visitor list to the
 * shared room setup, and AddMemberList appends one visitor. SetTaskPanel hides the single task
 * panel when there is no task; otherwise it copies the task's one user into a Task_User_Info and
 * passes it to PanelTask as a one-item list. Exit leaves the current live's chat group and starts
 * scene 0.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// Root of the portrait live room (scene 2): the same room as the VR one, with portrait panels and
/// a single task.
/// </summary>
public class ShuPinCanvas : LiveRoomManager<ShuPinCanvas>
{
    public VrOnline_LiaoTian messagePanel;
    public VrOnline_SongLiWu showGiftPanel;
    public ConnectPanel ConnectPanel;
    public VrOnline_ZhuBoInfo zhuBoInfo;
    public VrOnline_VisiterList visiterList;
    public PanelTask panelTask;

    public void AddMemberList(MemberListInfo info)
    {
        visiterList.AddVisiter(info);
    }

    public void SetTaskPanel(bool isHaveTask, Task_Info info)
    {
        panelTask.gameObject.SetActive(isHaveTask);
        if (!isHaveTask)
        {
            return;
        }
        Task_User_Info user = new Task_User_Info();
        user.uid = info.uid;
        user.nickname = info.nickname;
        user.headpic = info.headpic;
        user.count = info.count;
        panelTask.SetTaskInfo(info.taskName, info.taskBrief, info.giftLogo, info.completeValue, info.taskValue, new ArrayList { user });
    }

    //主播信息、观众、任务
    public void Init()
    {
        InitRoom(zhuBoInfo, visiterList);
    }

    //退出直播间
    public void Exit()
    {
        PersistentManager<IOS>.Instance.UnityQuitUserGroup(PersistentManager<LiveManager>.Instance.liveInfo.groupId);
        PersistentManager<IOS>.Instance.StartScene(0);
    }
}
