/*
 * Pages through a copy of a list of chat strings three at a time, using a fixed set of
 * normalChatItem slots. InitChatList copies the strings, hides all slots and fills page one.
 * PrePage and NextPage redraw the chosen page from the stored copy. The public-chat and close
 * buttons hand off to vrOnLine_LiaoTainChangYongYu through UIManager, and all four button
 * listeners are added in OnEnable and removed in OnDisable.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using System.Collections.Generic;
public class VrOnline_NormalChatList : MonoBehaviour
{
    public Button btn_publicChat;
    public Button btn_closeChatPanel;
    public Button btn_PrePage;
    public Button btn_NextPage;
    public Text yeshu;
    /// <summary>
    /// Holds the number of stored strings; NextPage compares indexes against it to stop at the end
    /// of the list.
    /// </summary>
    public int chatCount = 0;
    List<string> chatListDate = new List<string>();
    int pageCount = 1;
    int nowPage = 1;
    /// <summary>
    /// Slots are filled by their position on the page, 0 to 2, so a full page needs at least three
    /// slots here.
    /// </summary>
    public List<normalChatItem> normalChatItemList = new List<normalChatItem>();

    void OnEnable()
    {
        btn_publicChat.onClick.AddListener(OpenPublicChatPanel);
        btn_closeChatPanel.onClick.AddListener(CloseChatListPanel);
        btn_PrePage.onClick.AddListener(PrePage);
        btn_NextPage.onClick.AddListener(NextPage);
    }
    void CloseChatListPanel()
    {
        UIManager<VRLiveManager>.Instance.vrOnLine_LiaoTainChangYongYu.CloseAllPanel();
    }
    void OpenPublicChatPanel()
    {
        UIManager<VRLiveManager>.Instance.vrOnLine_LiaoTainChangYongYu.OpenPublicChatPanel();
    }
    public void InitChatList(List<string> chatInfo)
    {
        Debug.LogError("XXXXXXXXXXXXXXXXXXXXXXXX  chatInfo.Count = " + chatInfo.Count);
        foreach (normalChatItem item in normalChatItemList)
        {
            item.gameObject.SetActive(false);
        }

        // Paging reads this copy later, so it stays valid even if the caller's list changes.
        chatListDate.Clear();
        for (int i = 0; i < chatInfo.Count; i++)
        {
            chatListDate.Add(chatInfo[i]);
        }
        chatCount = chatInfo.Count;
        // Ceiling of count over 3: 7 strings give 3 pages, 3 give 1, and 0 give 0 pages, although
        // the branch below still labels that case 1/1.
        pageCount = Mathf.CeilToInt((float)chatCount / 3);
        nowPage = 1;
        Debug.LogError("XXXXXXXXXXXXXXXXXXXXXXXX  init  count = " + chatCount);
        // Three or fewer strings fit on one page, so the label is fixed at 1/1 and only chatCount
        // slots are shown.
        if (chatCount < 4)
        {
            yeshu.text = "1/1页";
            for (int i = 0; i < chatCount; i++)
            {
                normalChatItemList[i].gameObject.SetActive(true);
                normalChatItemList[i].SetNorChatItem(chatInfo[i]);
            }
        }
        else
        {
            yeshu.text = "1/" + pageCount + "页";
            for (int i = 0; i < 3; i++)
            {
                normalChatItemList[i].gameObject.SetActive(true);
                normalChatItemList[i].SetNorChatItem(chatInfo[i]);
            }
        }
    }


    public void PrePage()
    {
        if (nowPage == 1)
        {
            return;
        }
        nowPage--;
        foreach (normalChatItem item in normalChatItemList)
        {
            item.gameObject.SetActive(false);
        }
        yeshu.text = nowPage + "/" + pageCount + "页";
        int indexTemp = 0;
        // Page n covers indexes 3n-3 through 3n-1, so page 2 is 3 to 5. There is no end check
        // because pages before the current one are always full.
        for (int i = 3 * nowPage - 3; i <= 3 * nowPage - 1; i++)
        {
            normalChatItemList[indexTemp].gameObject.SetActive(true);
            normalChatItemList[indexTemp].SetNorChatItem(chatListDate[i]);
            indexTemp++;
        }
    }

    public void NextPage()
    {
        if (nowPage >= pageCount)
        {
            return;
        }
        nowPage++;
        foreach (normalChatItem item in normalChatItemList)
        {
            item.gameObject.SetActive(false);
        }
        yeshu.text = nowPage + "/" + pageCount + "页";
        int indexTemp = 0;
        for (int i = 3 * nowPage - 3; i <= 3 * nowPage - 1; i++)
        {
            // Stops at the end of a partial last page; with 7 strings, page 3 shows only index 6
            // and leaves two slots hidden.
            if (i == chatCount)
            {
                return;
            }
            normalChatItemList[indexTemp].gameObject.SetActive(true);
            normalChatItemList[indexTemp].SetNorChatItem(chatListDate[i]);
            indexTemp++;
        }
    }


    void OnDisable()
    {
        btn_publicChat.onClick.RemoveListener(OpenPublicChatPanel);
        btn_closeChatPanel.onClick.RemoveListener(CloseChatListPanel);
        btn_PrePage.onClick.RemoveListener(PrePage);
        btn_NextPage.onClick.RemoveListener(NextPage);
    }
}
