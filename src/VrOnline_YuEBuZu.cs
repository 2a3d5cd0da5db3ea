/*
 * Closing this panel shows the gift list panel again and hides this one. The button listener is
 * attached only while the panel is enabled.
 */
using UnityEngine;
using UnityEngine.UI;
public class VrOnline_YuEBuZu : MonoBehaviour {
    public Button btn_Close;

    void OnDisable()
    {
        btn_Close.onClick.RemoveListener(ClosePanel);
    }
    void OnEnable()
    {
        btn_Close.onClick.AddListener(ClosePanel);
    }
    void ClosePanel()
    {
        UIManager<VRLiveManager>.Instance.vrOnLine_LiWuLieBiao.gameObject.SetActive(true);
        this.gameObject.SetActive(false);
    }

}
