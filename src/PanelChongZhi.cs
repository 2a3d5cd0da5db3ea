/*
 * Wires two buttons while the panel is active: one calls UnityShowPayController on
 * PersistentManager<IOS>.Instance, the other deactivates this GameObject.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class PanelChongZhi : MonoBehaviour
{
    public Button btn_chongzhi;
    public Button btn_Close;

    private void OnEnable()
    {
        btn_chongzhi.onClick.AddListener(ChongZhi);
        btn_Close.onClick.AddListener(Close);
    }

    private void OnDisable()
    {
        // Each enable adds the handlers again, so removing them here stops a click from firing
        // twice after the panel is shown again.
        btn_chongzhi.onClick.RemoveListener(ChongZhi);
        btn_Close.onClick.RemoveListener(Close);
    }

    void ChongZhi()
    {
        PersistentManager<IOS>.Instance.UnityShowPayController();
    }

    void Close()
    {
        // Deactivating runs OnDisable, which detaches both handlers.
        gameObject.SetActive(false);

    }
}
