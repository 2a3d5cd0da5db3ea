/*
 * Pages viewer head pictures through five Image slots. InitVisiterList rebuilds the URL list from
 * LiveManager's member list and draws the first page. The two buttons move ListNum, the current
 * page index, forward or back by five. AddVisiter puts a new picture at the front and redraws only
 * while page 0 is shown. Pictures load through WWWManager.SetAsyncImage, and empty slots get a
 * null overrideSprite.
 */
using UnityEngine;
using System.Collections.Generic;

using UnityEngine.UI;
public class VrOnline_VisiterList : MonoBehaviour {
    public List<string> All_VisiterPic = new List<string>();
    /// <summary>
    /// Every draw loop indexes slots 0 to 4, so this needs at least five entries.
    /// </summary>
    public List<Image> visiterPic = new List<Image>();
    public Button btnPre;
    public Button btnNext;
    int ListNum = 0;
    void OnEnable() {
        
            // Listeners are added here and removed in OnDisable, so re-enabling does not stack
            // duplicate handlers.
            btnPre.onClick.AddListener(PreVisiterList);
            btnNext.onClick.AddListener(NextVisiterList);


    }
    private void OnDisable()
    {
        btnPre.onClick.RemoveListener(PreVisiterList);
        btnNext.onClick.RemoveListener(NextVisiterList);
    }
    public void AddVisiter(MemberListInfo info) {
        
        if (All_VisiterPic.Count == 0)
            All_VisiterPic.Add(info.headpic);
        else {
            // The newest viewer goes to index 0, so it lands in the first slot of page 0.
            All_VisiterPic.Insert(0, info.headpic);
        }
        if (ListNum ==0)
        {
            // On page 0 the list is rebuilt from LiveManager.memberList, which replaces the list
            // the insert just changed.
            InitVisiterList(PersistentManager<LiveManager>.Instance.memberList);
        }
        
    }
    //初始化观众列表
    public void InitVisiterList(List<MemberListInfo> info)
    {

        ListNum = 0;
        All_VisiterPic.Clear();
        for (int a=0;a<info.Count;a++)
        {
            // The loop count comes from the argument, but each URL is read from
            // LiveManager.memberList.
            All_VisiterPic.Add(PersistentManager<LiveManager>.Instance.memberList[a].headpic);
        }
        // Fewer than five viewers fill only that many slots; the rest go back to their own
        // picture.
        if (All_VisiterPic.Count < 5)
        {
            for (int i = 0; i < All_VisiterPic.Count; i++)
            {
                PersistentManager<WWWManager>.Instance.SetAsyncImage(visiterPic[i], All_VisiterPic[i]);
            }
            for (int i = All_VisiterPic.Count; i < 5; i++)
            {
                visiterPic[i].overrideSprite = null;
            }
        }
        else
        {
            for (int i = 0; i < 5; i++)
            {
                PersistentManager<WWWManager>.Instance.SetAsyncImage(visiterPic[i], All_VisiterPic[i]);
            }
        }
    }
    //观众列表向后翻
    public void PreVisiterList()
    {
        
        if (ListNum > 0)
        {
            // Moving back shows the previous five pictures, then decrements.
            if ((ListNum - 1) * 5 < All_VisiterPic.Count)
            {
                for (int i = 0; i < 5; i++)
                {
                    // With ListNum 2 and 12 pictures, this draws indices 5 to 9 and then ListNum
                    // becomes 1.
                    PersistentManager<WWWManager>.Instance.SetAsyncImage(visiterPic[i], All_VisiterPic[(ListNum - 1) * 5 + i]);
                }
                ListNum--;
            }
            else if (ListNum * 5 > All_VisiterPic.Count)
            {
                for (int i = 0; i < All_VisiterPic.Count - ListNum * 5; i++)
                {
                    PersistentManager<WWWManager>.Instance.SetAsyncImage(visiterPic[i], All_VisiterPic[ListNum * 5 + i]);
                }
                ListNum--;
            }
        }
    }
    //观众列表向前翻
    public void NextVisiterList()
    {
        // Moving forward draws the page after the current ListNum and then increments, so with 12
        // viewers pages begin at 0, 5 and 10.
        if ((ListNum+2)*5 <= All_VisiterPic.Count)
        {
            for (int i = 0; i < 5; i++)
            {
                PersistentManager<WWWManager>.Instance.SetAsyncImage(visiterPic[i], All_VisiterPic[(ListNum+1)*5+i]);
            }
            ListNum++;
        }
        else if ((ListNum + 1) * 5 < All_VisiterPic.Count)
        {
            // This handles a partial last page. With 12 pictures and ListNum 1, indices 10 and 11
            // fill slots 0 and 1, slots 2 to 4 are cleared, and ListNum becomes 2. A further press
            // does nothing, because 15 is not below 12.
            for (int i = 0; i < All_VisiterPic.Count - (ListNum + 1) * 5; i++)
            {
                PersistentManager<WWWManager>.Instance.SetAsyncImage(visiterPic[i], All_VisiterPic[(ListNum + 1) * 5 + i]);
            }
            for (int i = All_VisiterPic.Count - (ListNum + 1) * 5; i < 5; i++)
            {
                visiterPic[i].overrideSprite = null;
            }

            ListNum++;
        }
    }
}
