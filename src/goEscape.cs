/*
 * When Escape is pressed (the Android back key), this calls Application.Quit. It then calls
 * onBackPressed on the current Unity player activity through JNI.
 */
using UnityEngine;

public class goEscape : MonoBehaviour {


	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            Debug.LogError("XXXXXXXX  Escape Script");
            Application.Quit();
            AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");//UnityPlayer为导出的类名
            AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
            jo.Call("onBackPressed");
        }
	}

}
