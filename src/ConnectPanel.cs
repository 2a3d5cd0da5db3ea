/*
 * Runs the portrait room's chat-room prompt. SetConnectPanel shows it in its failed state with
 * Retry visible. Retry hides itself, marks ChatManager to show notices and asks IOS to join the
 * current live's group. SucceedConnect then posts a system message with the host's picture and
 * closes the prompt. Listeners are added in OnEnable and removed in OnDisable, so each activation
 * wires the buttons exactly once.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The portrait room's prompt for joining the chat room, with retry and close.
/// </summary>
public class ConnectPanel : MonoBehaviour
{
    public Button btn_Close;
    public Button btn_ChongShi;
    public Text lb_Content;

    void OnEnable()
    {
        btn_ChongShi.onClick.AddListener(BeginConnect);
        btn_Close.onClick.AddListener(Close);
    }
    void OnDisable()
    {
        btn_ChongShi.onClick.RemoveListener(BeginConnect);
        btn_Close.onClick.RemoveListener(Close);
    }

    public void SetConnectPanel()
    {
        this.gameObject.SetActive(true);
        lb_Content.text = "加入聊天室失败，请重试";
        btn_ChongShi.gameObject.SetActive(true);
    }

    public void SucceedConnect()
    {
        PersistentManager<ChatManager>.Instance.Message("系统消息", PersistentManager<Manager>.Instance.Color_GongGao_Title, "加入聊天室成功", PersistentManager<Manager>.Instance.Color_GongGao_Content, PersistentManager<LiveManager>.Instance.master_Info.headpic);
        Close();
    }

    void BeginConnect()
    {
        PersistentManager<ChatManager>.Instance.isShowNotice = true;
        PersistentManager<IOS>.Instance.UnitySendUserGroup(PersistentManager<LiveManager>.Instance.liveInfo.groupId);
        lb_Content.text = "正在加入聊天室...";
        btn_ChongShi.gameObject.SetActive(false);
    }

    void Close()
    {
        this.gameObject.SetActive(false);
    }
}
