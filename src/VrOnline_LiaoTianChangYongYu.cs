/*
 * Switches between the normal chat list panel and the public chat panel, keeping only one of them
 * active. Opening the public panel starts speech capture, and opening the list reloads it from
 * LiveManager.NormalChatList. CloseAllPanel hides both panels and shows vrOnLine_CaiDan again.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
public class VrOnline_LiaoTianChangYongYu : MonoBehaviour 
{
    public VrOnline_NormalChatList norChatlist;
    public VrOnline_PublicChat publicChat;
	public void OpenPublicChatPanel()
    {
        norChatlist.gameObject.SetActive(false);
        publicChat.gameObject.SetActive(true);
        publicChat.StartSpeach();
    }
    public void OpenNormalChatListPanel()
    {
        norChatlist.gameObject.SetActive(true);
        publicChat.gameObject.SetActive(false);
        norChatlist.InitChatList(PersistentManager<LiveManager>.Instance.NormalChatList);
    }
	public void CloseAllPanel()
	{
		norChatlist.gameObject.SetActive(false);
		publicChat.gameObject.SetActive(false);
		UIManager<VRLiveManager>.Instance.vrOnLine_CaiDan.gameObject.SetActive(true);
	}
}
