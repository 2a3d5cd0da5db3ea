/*
 * Manages the chat room join dialog. SetConnectPanel shows the failure message with retry and
 * close buttons and hides vrOnLine_CaiDan. BeginConnect asks IOS to join the live group and
 * switches the dialog to its connecting state. SucceedConnect posts a system message through
 * ChatManager and closes the dialog, and CloseConnectPanel clears both buttons' listeners and
 * restores vrOnLine_CaiDan.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using LitJson;

public class VrOnline_TencentGroup : MonoBehaviour 
{
    public Button btn_Close;
    public Button btn_ChongShi;
    public GameObject Loading;
    public Text lb_Title;
    public Text lb_Content;
    public Text lb_btnContent;

    public void SetConnectPanel()
    {
        Debug.LogError("----------设置聊天室失败窗口");
        this.gameObject.SetActive(true);
        UIManager<VRLiveManager>.Instance.vrOnLine_CaiDan.gameObject.SetActive(false);
        Loading.SetActive(false);
        btn_ChongShi.gameObject.SetActive(true);

        lb_Title.text = "提示";
        lb_Content.text = "加入聊天室失败，请重试";
        lb_btnContent.text = "重试";

        try
        {
            // Listeners are removed before being added, so repeated failures do not stack
            // duplicate listeners on the same buttons.
            btn_ChongShi.onClick.RemoveListener(BeginConnect);
            btn_Close.onClick.RemoveListener(CloseConnectPanel);
        }
        catch
        {
        }
        btn_ChongShi.onClick.AddListener(BeginConnect);
        btn_Close.onClick.AddListener(CloseConnectPanel);
    }

    public void Connecting()
    {
        lb_Content.text = "正在加入聊天室...";
        // Retry listeners are cleared while a join is pending, so SetConnectPanel must run again
        // to reattach them.
        btn_ChongShi.onClick.RemoveAllListeners();
        btn_ChongShi.gameObject.SetActive(false);
        Loading.SetActive(true);
    }

    public void SucceedConnect()
    {
        PersistentManager<ChatManager>.Instance.Message("系统消息", PersistentManager<Manager>.Instance.Color_GongGao_Title, "加入聊天室成功", PersistentManager<Manager>.Instance.Color_GongGao_Content, PersistentManager<LiveManager>.Instance.master_Info.headpic);
        CloseConnectPanel();
    }

    public void CloseConnectPanel()
    {
        btn_ChongShi.onClick.RemoveAllListeners();
        btn_Close.onClick.RemoveAllListeners();
        this.gameObject.SetActive(false);
        UIManager<VRLiveManager>.Instance.vrOnLine_CaiDan.gameObject.SetActive(true);
    }

    public void BeginConnect()
    {
        // Sets isShowNotice on ChatManager before the join request goes to IOS with the live
        // info's groupId.
        PersistentManager<ChatManager>.Instance.isShowNotice = true;
        PersistentManager<IOS>.Instance.UnitySendUserGroup(PersistentManager<LiveManager>.Instance.liveInfo.groupId);
        Connecting();
    }
}
