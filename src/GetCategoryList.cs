using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The category buttons of the VR menu, with their titles and category ids.
/// </summary>
public class GetCategoryList : MonoBehaviour
{
    public List<VideoListBtn> listBtn = new List<VideoListBtn>();
    public List<string> titles = new List<string>();
    public List<string> cids = new List<string>();

    void Awake()
    {
        for (int i = 0; i < listBtn.Count; i++)
        {
            listBtn[i].SetTitle(titles[i]);
            listBtn[i].SetCID(cids[i]);
        }
    }
    //第一个频道为选中状态
    public void InitBtn()
    {
        InitAllBtn();
        listBtn[0].SetImageChoice();
    }
    public void InitAllBtn()
    {
        foreach (VideoListBtn btn in listBtn)
        {
            btn.SetImageNormal();
        }
    }
}
