/*
 * Shows a paged view of gift entries, twelve per page, on a fixed set of VrOnLineGiftItem slots.
 * InitLiWuLieBiao copies the incoming list into giftList, hides every slot, requests the account
 * balance and fills page one. PrePage and NextPage then redraw a chosen page from giftList by
 * index. Button listeners and the acAccount handler are attached in OnEnable and detached in
 * OnDisable, so the balance text is updated only while the panel is active.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using System.Collections.Generic;

public class VrOnline_LiWuLieBiao : MonoBehaviour
{
    public Button btnPrePage;
    public Button btnNextPage;
    public Button btnClosePanel;
    public Text PageText;
    public Text accouontNum;

    int pageCount;
    int pageNow = 1;

    /// <summary>
    /// Slots are filled by their position on the page, 0 to 11, so a full page needs at least
    /// twelve slots here.
    /// </summary>
    public List<VrOnLineGiftItem> giftItem = new List<VrOnLineGiftItem>();
    //礼物列表
    List<GiftInfo> giftList = new List<GiftInfo>();

    public void InitLiWuLieBiao(List<GiftInfo> info)
    {
        // Paging reads this copy later, so it keeps working even if the caller changes its own
        // list afterwards.
        giftList.Clear();
        for (int i = 0; i < info.Count; i++)
        {
            giftList.Add(info[i]);
        }

        SetAllGiftHide();
        // Starts the balance request as a coroutine on this component; the page is filled without
        // waiting for it.
        StartCoroutine(PersistentManager<WWWManager>.Instance.SendAccountPost(PersistentManager<WWWManager>.Instance.GetAccountUrl()));
        // Ceiling of count over 12: 25 gifts give 3 pages, 12 give 1, and an empty list gives 0,
        // so the label reads 1/0.
        pageCount = Mathf.CeilToInt((float)info.Count / 12);
        pageNow = 1;
        PageText.text = "1/" + pageCount.ToString() + "页";

        if (info.Count <= 12)
        {
            for (int a = 0; a < info.Count; a++)
            {
                giftItem[a].gameObject.SetActive(true);
                giftItem[a].Init(info[a]);
            }
        }
        else
        {
            for (int a = 0; a < 12; a++)
            {
                giftItem[a].gameObject.SetActive(true);
                giftItem[a].Init(info[a]);
            }
        }
    }

    public void SetAllGiftHide()
    {
        foreach (VrOnLineGiftItem item in giftItem)
        {
            item.gameObject.SetActive(false);
        }
    }

    public void SetAccount(int value)
    {
        // Replaces the whole label with a fixed prefix followed by the balance value.
        accouontNum.text =  "账户余额：" + value.ToString();
    }

    void PrePage()
    {
        if (pageNow == 1)
        {
            return;
        }
        pageNow--;
        SetAllGiftHide();
        PageText.text = pageNow + "/" + pageCount + "页";

        int indexTemp = 0;
        // Page n covers indexes 12n-12 through 12n-1, so page 2 is 12 to 23. There is no end check
        // because any page before the current one is full.
        for (int i = 12 * pageNow - 12; i <= 12 * pageNow - 1; i++)
        {
            giftItem[indexTemp].gameObject.SetActive(true);
            giftItem[indexTemp].Init(giftList[i]);
            indexTemp++;
        }
    }

    void NextPage()
    {
        if (pageNow >= pageCount)
        {
            return;
        }
        pageNow++;
        SetAllGiftHide();
        PageText.text = pageNow + "/" + pageCount + "页";
        int indexTemp = 0;
        for (int i = 12 * pageNow - 12; i <= 12 * pageNow - 1; i++)
        {
            // Stops at the end of the list so a partial last page leaves the remaining slots
            // hidden; with 25 gifts, page 3 shows only index 24.
            if (i == giftList.Count)
            {
                return;
            }
            giftItem[indexTemp].gameObject.SetActive(true);
            giftItem[indexTemp].Init(giftList[i]);
            indexTemp++;
        }
    }
    void ClosePanel()
    {
        // Sets the flag on CircleControl, then hides this panel and shows vrOnLine_CaiDan again.
        PersistentManager<Manager>.Instance.CircleControl.isHideAutoOpen = true;
        this.gameObject.SetActive(false);
        UIManager<VRLiveManager>.Instance.vrOnLine_CaiDan.gameObject.SetActive(true);
    }

    void OnEnable()
    {
        btnPrePage.onClick.AddListener(PrePage);
        btnNextPage.onClick.AddListener(NextPage);
        btnClosePanel.onClick.AddListener(ClosePanel);

        PersistentManager<LiveManager>.Instance.acAccount += SetAccount;
    }

    void OnDisable()
    {
        PersistentManager<LiveManager>.Instance.acAccount -= SetAccount;
        btnPrePage.onClick.RemoveListener(PrePage);
        btnNextPage.onClick.RemoveListener(NextPage);
        btnClosePanel.onClick.RemoveListener(ClosePanel);
    }
}
