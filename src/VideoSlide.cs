/*
 * Pages through a channel's video list. nowPageNum is zero-based and displayed one higher. Pre and
 * Next ask GetVideoList for the neighbouring page of cid, then update the page number. SetPage and
 * SetAllPage take text, and any non-empty text must be an integer or int.Parse throws.
 */
using UnityEngine;
using UnityEngine.UI;

public class VideoSlide : MonoBehaviour
{

    public Text page_text;
    public Text allPage_text;
    public Image pre_btn;
    public Image next_btn;
    //当前页码
    public int nowPageNum;
    //总共页码
    public int AllPageNum;
    //频道id
    public int cid;

    public GetVideoList videolist_Panel;
    
    //设置页码

    public void SetPage(string num)
    {
        // An empty string only blanks the label, so nowPageNum keeps its previous value.
        if (num.Equals(string.Empty))
        {
            page_text.text = string.Empty;
        }
        else
        {
            nowPageNum = int.Parse(num);
            // For example, "2" stores page 2 and shows "3".
            page_text.text = (int.Parse(num) + 1).ToString();
        }
        
    }
    public  void SetAllPage(string num)
    {
        if(num.Equals(string.Empty))
        {
            allPage_text.text = string.Empty;
        }
        else
        {
            AllPageNum = int.Parse(num);
            // For example, "5" shows " / 5" after the current page.
            allPage_text.text = " / " + num;
        }
    }
    void InitBtn()
    {
        
    }
    void OnEnable()
    {
        pre_btn.gameObject.GetComponent<Button>().onClick.AddListener(Pre);
        next_btn.gameObject.GetComponent<Button>().onClick.AddListener(Next);
    }
    void OnDisable()
    {
        pre_btn.gameObject.GetComponent<Button>().onClick.RemoveListener(Pre);
        next_btn.gameObject.GetComponent<Button>().onClick.RemoveListener(Next);
    }
    void Pre()
    {
        // Stops at page 0.
        if(nowPageNum>0)
        {
            videolist_Panel.getCategoryId(cid,nowPageNum-1,false);
            nowPageNum--;
            SetPage(nowPageNum.ToString());
        }
    }
    void Next()
    {
        // With five pages, the last valid index is 4, so Next does nothing at page 4.
        if(nowPageNum + 1 < AllPageNum)
        {
            videolist_Panel.getCategoryId(cid,nowPageNum+1,false);
            nowPageNum++;
            SetPage(nowPageNum.ToString());
        }
    }
    void Update()
    {

    }
}
