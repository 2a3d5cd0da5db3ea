/*
 * One entry in the gift list. Init copies the gift's id, price, logo and task marker from a
 * GiftInfo. Send compares the price with the account balance: an affordable gift starts the send
 * request, otherwise the gift list closes and the low-balance panel opens.
 */
using UnityEngine;
using UnityEngine.UI;

public class VrOnLineGiftItem : MonoBehaviour
{
    public int id;
    public Image logo;
    public Text price;
    /// <summary>
    /// Kept separately from the price label, so the balance check compares numbers instead of
    /// parsing the text.
    /// </summary>
    int priceValue;
    //通过任务获得的。
    public GameObject isTask;
    public Button btn_Send;
    void OnEnable()
    {
        btn_Send.onClick.AddListener(Send);
    }
    void OnDisable()
    {
        if (btn_Send != null)
        {
            btn_Send.onClick.RemoveListener(Send);
        }
    }
    void Send()//礼物单击时的处理函数
    {
        // A price equal to the balance is still sent; only a strictly greater price opens the
        // low-balance panel.
        if (priceValue > PersistentManager<LiveManager>.Instance.account_Info.userAccount)//进行判断当前积分够不够，不够进行充值
        {
            ShowChongzhi();
            return;
        }
        // SendGiftPost returns an enumerator that runs as a coroutine on this object. Deactivating
        // this item before it finishes stops it.
        StartCoroutine(PersistentManager<WWWManager>.Instance.SendGiftPost(id, priceValue));
    }
    public void Init(GiftInfo value)
    {
        price.gameObject.SetActive(true);
        id = value.id;
        priceValue = value.price;
        price.text = value.price.ToString();
        isTask.SetActive(value.isTask);
        PersistentManager<WWWManager>.Instance.SetAsyncImage(logo, value.logo);
        
    }
    void ShowChongzhi()
    {
        UIManager<VRLiveManager>.Instance.vrOnLine_LiWuLieBiao.gameObject.SetActive(false);
        UIManager<VRLiveManager>.Instance.vrOnLine_YuEBuZu.gameObject.SetActive(true);
    }
}
