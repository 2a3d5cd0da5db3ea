/*
 * Drives a VR gaze reticle. Each frame it decides from the head object's rotation whether the
 * crosshair is visible, then raycasts along this transform's forward axis. When the gaze rests on
 * an object tagged canSelectUITag, it fills a radial loader through the shader's _Angle property.
 * A full fill clicks the target once, and losing the hit or switching target resets the fill.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using System.Collections;
using System.Collections.Generic;



public class CrossCircleControl : MonoBehaviour {
    private Canvas needRayCastHitCanvas;

    [SerializeField]
    private string canSelectUITag;

    [SerializeField]
    private string canShowUITag;

    /// <summary>
    /// Its material must support _Angle; Awake switches it to the Custom/CrossLoadAlpha shader.
    /// </summary>
    public MeshRenderer GvrReticlePointerLoadCircle;

    private float AlphaAngle;

    private float timer;

    [SerializeField]
    private float loadTime=1;

    /// <summary>
    /// null means there is no current hit, so Update closes the loader; 1 means a hit was recorded
    /// and the loader may advance next frame.
    /// </summary>
    int? TimeFlag;

	Vector2 screenCenter;

    /// <summary>
    /// Allows only one click per full fill; it is cleared after the click and set again by
    /// OnCrossCircleClose.
    /// </summary>
    bool makeOnesFlag;

    [HideInInspector]
    public GameObject rayCaseGB;
    [HideInInspector]
    public GameObject[] rayCaseUIGB;

    public GameObject circle;

	public GameObject HeadGo;


	public float minXXX;

	public float minYYY;

	public float maxYYY;

	public float hideXMin;
	public float hideXMax;
	public float hideYMin;
	public float hideYMax;

	public float minX;
	public float maxX;
	public float minY;
	public float maxY;

	public float minY2;
	public float maxY2;

	private bool isShow=true;
    private bool isShowHideCircleModel=true;
	public bool  isHideAuto=false;

	public bool  isHideAutoOpen=false;

    public void CiclePointControl(bool value)
    {
        circle.gameObject.SetActive(value);
        GvrReticlePointerLoadCircle.gameObject.SetActive(value);
    }


    public void SetCircle(bool value,bool isShowHideCircleModel)
    {
        this.isShowHideCircleModel = isShowHideCircleModel;
        circle.gameObject.SetActive(value);
        isShow = value;
    }

    void Awake () {
        screenCenter = new Vector2(Screen.width / 2, Screen.height / 2);
        AlphaAngle=0;
		TimeFlag =null;
        GvrReticlePointerLoadCircle = GvrReticlePointerLoadCircle.GetComponent<MeshRenderer>();
        GvrReticlePointerLoadCircle.material.shader = Shader.Find("Custom/CrossLoadAlpha");
    }

    void Start()
    {
        OnCrossCircleClose();
    }

    void Update () {

		// These checks compare raw quaternion components, not Euler angles. Inside the window
		// where x is between -0.4 and 0.1 and y is between -0.4 and 0.3, the reticle is hidden and
		// the rest of Update is skipped.
		if (isHideAutoOpen) {

			if (HeadGo.transform.rotation.x>-0.4f&&HeadGo.transform.rotation.x<0.1f) {
				if (HeadGo.transform.rotation.y>-0.4f&&HeadGo.transform.rotation.y<0.3f){

					PersistentManager<Manager>.Instance.CircleControl.SetCircle (false,false);
					return;

				}
                else
                {
                    PersistentManager<Manager>.Instance.CircleControl.SetCircle(false,false);
                    // When y is below -0.4 the reticle is shown again; when y is above 0.3 it
                    // stays hidden.
                    if (HeadGo.transform.rotation.y < -0.4f)
                    {
                        PersistentManager<Manager>.Instance.CircleControl.SetCircle(true,true);
                    }
                }
			} else {

                PersistentManager<Manager>.Instance.CircleControl.SetCircle(true, true);
            }

		} else {

            PersistentManager<Manager>.Instance.CircleControl.SetCircle(true, true);
        }

		// This block runs after the first, so when both modes are on it has the final say: the
		// reticle shows only when x exceeds minXXX and y lies outside minYYY..maxYYY.
		if (isHideAuto) {
			
			if(HeadGo.transform.rotation.x>minXXX)
			{
				if (HeadGo.transform.rotation.y>maxYYY||HeadGo.transform.rotation.y<minYYY) {

                    PersistentManager<Manager>.Instance.CircleControl.SetCircle(true, true);
                }
				else
				{
					PersistentManager<Manager>.Instance.CircleControl.SetCircle(false,false);
					return;
				}
			
			}
			else
			{
					
					PersistentManager<Manager>.Instance.CircleControl .SetCircle (false,false);
					return;

			}

		}
		
        if (isShow) {
            if (TimeFlag != null) {
				 
				// The fill advances only while a target tagged canSelectUITag is under the ray;
				// TimeFlag was set by the previous frame's raycast.
				if (TimeFlag != 0&&rayCaseGB!=null&&rayCaseGB.tag==canSelectUITag) 
				{
					OnCrossCircleOpen ();
				}
			}

			if (TimeFlag == null) 
			{
                OnCrossCircleClose();
				timer = 0;
                   
			}	

            // RayCheckObj returns this object when nothing is hit, which clears TimeFlag. A new
            // target closes the loader and zeroes timer before it is stored.
            if (RayCheckObj() == gameObject)
            {
                TimeFlag = null;
            }
            else
            {
                if (RayCheckObj() != rayCaseGB)
                {
                    OnCrossCircleClose();
                    timer = 0;
                }
                rayCaseGB = RayCheckObj();
                TimeFlag = 1;

            }
		}

    }

    void OnCrossCircleOpen()
    {
        GvrReticlePointerLoadCircle.enabled = true;
        // LoadTimeCon adds this frame's deltaTime to timer before its first yield, so the angle
        // below already includes it.
        StartCoroutine(LoadTimeCon());
        // timer counts seconds of dwell, so loadTime acts as a rate. With loadTime 1 the circle
        // fills after 1 s; with loadTime 2, 0.25 s gives an angle of 3.14 (half a fill) and a full
        // fill comes at 0.5 s.
        AlphaAngle = timer * loadTime * 6.283f;
        GvrReticlePointerLoadCircle.material.SetFloat("_Angle",AlphaAngle);
        if (AlphaAngle >= 6.283f)
        {
            GvrReticlePointerLoadCircle.material.SetFloat("_Angle", 6.283f);
			if (makeOnesFlag) {
                if (rayCaseGB.GetComponent<CrossCircleOnClick>() == null)
                {
                    rayCaseGB.AddComponent<CrossCircleOnClick>().OnClick();
                }
                else
                {
                    rayCaseGB.GetComponent<CrossCircleOnClick>().OnClick();
                }
				makeOnesFlag=false;
			}
        }
        
    }

    void OnCrossCircleClose()
    {
        GvrReticlePointerLoadCircle.material.SetFloat("_Angle", 0);
        GvrReticlePointerLoadCircle.enabled = false;
		makeOnesFlag = true;

    }

    GameObject RayCheckObj()
    {
        Ray ray = new Ray(this.transform.position, this.transform.forward);
        RaycastHit hit;
        if (Physics.Raycast(ray, out hit))
        {
            return hit.collider.gameObject;
        }
        return gameObject;
    }



    List<RaycastResult> RayCheckUGUI(Canvas canvas,Vector2 screenPosition)
    {
        PointerEventData m_PointerEventData = new PointerEventData(EventSystem.current);
        m_PointerEventData.position = screenPosition;

        GraphicRaycaster m_Raycaster = canvas.gameObject.GetComponent<GraphicRaycaster>();
        List<RaycastResult> results = new List<RaycastResult>();
        m_Raycaster.Raycast(m_PointerEventData, results);
        return results;
    }

    IEnumerator LoadTimeCon()
    {
        if (timer < 6.283f)
        {
            timer += Time.deltaTime;
        }
        else
        {
            timer = 6.283f;
        }
        yield return null;
	
    }

}
