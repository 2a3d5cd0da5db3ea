/*
 * The live room's top menu has four buttons: hide the interface, open gifts, open common chat
 * phrases and quit. The gift button starts a request for gift data, and LiveManager later raises
 * acGift. InitGift then shows the gift list from gift_Info_list and hides this menu. Because
 * hiding deactivates the object, OnDisable removes InitGift from acGift, so a later acGift while
 * the menu is hidden does not reach it.
 */
using UnityEngine;
using UnityEngine.UI;

//头部的菜单
public class VrOnline_CaiDan : MonoBehaviour
{
    //按钮
    public Button btnYinCang;
    public Button btnGift;
    public Button btnYuyin;
    public Button btnTuiChu;
    void OnEnable()
    {
        btnYinCang.onClick.AddListener(YinCangUIMenu);
        btnGift.onClick.AddListener(OpenGiftPanel);
        btnYuyin.onClick.AddListener(OpenYuYinPanel);
        btnTuiChu.onClick.AddListener(TuiChu);

        // Subscribed only while enabled; OnDisable removes it, so each enable adds exactly one
        // handler.
        PersistentManager<LiveManager>.Instance.acGift += InitGift;
    }
    void OnDisable()
    {
        btnYinCang.onClick.RemoveListener(YinCangUIMenu);
        btnGift.onClick.RemoveListener(OpenGiftPanel);
        btnYuyin.onClick.RemoveListener(OpenYuYinPanel);
        btnTuiChu.onClick.RemoveListener(TuiChu);
        PersistentManager<LiveManager>.Instance.acGift -= InitGift;
    }
    void YinCangUIMenu()
    {
        // Sets isHideAuto on the circle control before hiding the main interface.
        PersistentManager<Manager>.Instance.CircleControl.isHideAuto = true;
        UIManager<VRLiveManager>.Instance.goMainUI.gameObject.SetActive(false);
        Debug.LogError("XXXXXXXXXXXXXX      YinCangUI        ");
    }
    /// <summary>
    /// The int argument is not read; the list is always rebuilt from LiveManager's gift_Info_list.
    /// </summary>
    public void InitGift(int value)
    {
        UIManager<VRLiveManager>.Instance.vrOnLine_LiWuLieBiao.gameObject.SetActive(true);
        UIManager<VRLiveManager>.Instance.vrOnLine_LiWuLieBiao.InitLiWuLieBiao(PersistentManager<LiveManager>.Instance.gift_Info_list);
        HideSelf();
    }
    void OpenGiftPanel()
    {
        // Clears isHideAutoOpen before the gift data request. The gift panel itself opens only
        // when acGift fires.
        PersistentManager<Manager>.Instance.CircleControl.isHideAutoOpen = false;
        StartCoroutine(PersistentManager<WWWManager>.Instance.SendGiftPost(PersistentManager<WWWManager>.Instance.GetGiftInfoUrl()));
    }
    void OpenYuYinPanel()
    {
        PersistentManager<Manager>.Instance.CircleControl.isHideAutoOpen = false;
        UIManager<VRLiveManager>.Instance.vrOnLine_LiaoTainChangYongYu.gameObject.SetActive(true);
        UIManager<VRLiveManager>.Instance.vrOnLine_LiaoTainChangYongYu.OpenPublicChatPanel();
        HideSelf();
    }
    public void HideSelf()
    {
        this.gameObject.SetActive(false);
    }
    void TuiChu()
    {
        // Leaves the live room's user group by its groupId before loading scene 3.
        PersistentManager<IOS>.Instance.UnityQuitUserGroup(PersistentManager<LiveManager>.Instance.liveInfo.groupId);
        PersistentManager<IOS>.Instance.StartScene(3);
    }
}
