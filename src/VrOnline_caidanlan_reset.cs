/*
 * One button turns off auto-hide on the circle control and shows the main UI. The other recenters
 * the VR view through CarVr.Recenter. Both listeners exist only while enabled.
 */
using UnityEngine;
using UnityEngine.UI;
public class VrOnline_caidanlan_reset : MonoBehaviour {
    public Button btnShow;
    public Button btnReset;
    void OnEnable()
    {
        btnShow.onClick.AddListener(ShowUIMenu);
        btnReset.onClick.AddListener(ResetUI);
    }
    void OnDisable()
    {
        btnShow.onClick.RemoveListener(ShowUIMenu);
        btnReset.onClick.RemoveListener(ResetUI);
    }


    void ShowUIMenu()
    {
        // Auto-hide is switched off so the menu shown next stays up.
        PersistentManager<Manager>.Instance.CircleControl.isHideAuto = false;
        UIManager<VRLiveManager>.Instance.goMainUI.gameObject.SetActive(true);
        Debug.LogError("XXXXX     ShowUIMenu ");
        
    }
    void ResetUI()
    {
        PersistentManager<Manager>.Instance.CarVr.Recenter();
    }

}
