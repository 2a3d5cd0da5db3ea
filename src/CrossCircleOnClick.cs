/*
 * Turns a completed gaze dwell into UI input. A Button on the same object gets a pointer-click
 * event; otherwise a Slider gets a value from where the screen centre falls across it.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;


public class CrossCircleOnClick : MonoBehaviour {
    [SerializeField]
    private Button uiButton;

    private Slider slider;
    // Use this for initialization
    void Awake()
    {
        uiButton = gameObject.GetComponent<Button>();
        slider = gameObject.GetComponent<Slider>();

    }
    public void OnClick () {
        if (uiButton != null)
        {
                        
            ExecuteEvents.Execute(uiButton.gameObject, new PointerEventData(EventSystem.current), ExecuteEvents.pointerClickHandler);
        }
        else if(slider!=null)
        {
            CaculatePoint();
        }
    }

    void CaculatePoint()
    {
        float AlphaL = 0.1f;
        float LdirX=AlphaL * slider.GetComponent<RectTransform>().rect.width;
        Vector3 Ldir = new Vector3(AlphaL * slider.transform.position.x - LdirX / 2, AlphaL * slider.transform.position.y, slider.transform.position.z);
        float AlphaR = 0.1f;
        Vector3 Rdir = new Vector3(AlphaR * slider.transform.position.x + LdirX / 2, AlphaR * slider.transform.position.y, slider.transform.position.z);
        float Progress = 0;
        Vector3 LCenter = UnityEngine.Camera.main.WorldToScreenPoint(Ldir);
        Vector3 RCenter = UnityEngine.Camera.main.WorldToScreenPoint(Rdir);
        Vector3 Center = new Vector3(UnityEngine.Camera.main.pixelWidth / 2, UnityEngine.Camera.main.pixelHeight / 2, 0);
        // Progress is the screen centre's position between the projected left and right ends; for
        // example, ends at x 400 and 800 with the centre at 640 give 0.6. It is not clamped here
        // and goes to the video seek bar as well as the slider.
        Progress = (Center.x - LCenter.x) / (RCenter.x - LCenter.x);
        UIManager<VrManager>.Instance.videoControlPanel.scrMedia.SetSeekBarValue(Progress);
        slider.value = Progress;
    }

}
