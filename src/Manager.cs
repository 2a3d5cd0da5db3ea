/*
 * Holds the current scene number and routes loading, playback, scene setup and back actions to the
 * UI manager of that scene. Scene 1 uses VRLiveManager, scene 2 uses ShuPinCanvas, scene 3 uses
 * VrManager for back, and scene 0 uses the iOS bridge. LiveManager reads scenceNum and the chat
 * colour strings kept here. InitLiveInfo marks the connection as begun and then posts the
 * live-info request.
 */
using UnityEngine;
using System;
using LitJson;
using DG.Tweening;

public class Manager : PersistentManager<Manager> {

	public Cardboard CarVr;
	public CrossCircleControl CircleControl;
	public GameObject goCircleControl;

	public AndroidJavaObject AndroidJo;

	public Action<bool> isCanMoveVideo;

	public GameObject Downloading;
	public GameObject PanelWait;
	public GameObject PanelShuPinWait;


	public string Color_GongGao_Title;
	public string Color_GongGao_Content;
	public string Color_XiTongXiaoXi_Title;
	public string Color_XiTongXiaoXi_Content;
	public string Color_YongHuMing_Title;
	public string Color_YongHuMing_Content;
	public string Color_LiWuTiShi_Title;
	public string Color_LiWuTiShi_Content;

	/// <summary>
	/// Starts at 0; the routing methods below and LiveManager switch on it.
	/// </summary>
	public int scenceNum = 0;

	void Awake () {

		// Reads the currentActivity of UnityPlayer once in Awake and keeps it in AndroidJo.
		AndroidJavaClass jc = new AndroidJavaClass ("com.unity3d.player.UnityPlayer");
		AndroidJo = jc.GetStatic<AndroidJavaObject> ("currentActivity");
	}

	public void InitLiveInfo(){

		PersistentManager<WWWManager>.Instance.BeginConnect ();
		StartCoroutine (PersistentManager<WWWManager>.Instance.SendLivePost (PersistentManager<WWWManager>.Instance.GetLiveInfoUrl ()));
	}

	public void SetLoading(bool isShowLoading, string content, bool isShowBtn){
		// Scenes 0 and 3, and any other value, show no loading panel.
		switch (scenceNum) {
		case 1:
			UIManager<VRLiveManager>.Instance.SetLoadingPanel (isShowLoading, content, isShowBtn);
			break;
		case 2:
			UIManager<ShuPinCanvas>.Instance.SetLoadingPanel (isShowLoading, content, isShowBtn);
			break;
		case 3:

			break;
		case 0:

			break;
		default:
			break;
		}

	}

	//链接拉流视频
	public void PlayeVideo(string url){
		
		// Each scene initialises its UI before playing the URL; scene numbers other than 1 and 2
		// ignore the call.
		if ( scenceNum == 1) {
			UIManager<VRLiveManager>.Instance.InitVrLineManager ();
			UIManager<VRLiveManager>.Instance.PlayLiveVideo (url);
		} 
		if ( scenceNum == 2) {
			UIManager<ShuPinCanvas>.Instance.Init ();
			UIManager<ShuPinCanvas>.Instance.PlayLiveVideo (url);
		}

	}


	//进入场景
	public void InitScene(){
		if (scenceNum.Equals (1)) {
			UIManager<VRLiveManager>.Instance.InitVrLineManager ();

		} else if (scenceNum.Equals (2)) {
			UIManager<ShuPinCanvas>.Instance.Init ();
		}
	}

	//后退
	public void BackButton(){
		Debug.LogError ("----------------000000----Back");
		switch (scenceNum) {
		case 1:
			UIManager<VRLiveManager>.Instance.BackToShuPin ();
			break;
		case 2:
			Debug.LogError ("--------------2222222------Back");
			UIManager<ShuPinCanvas>.Instance.Exit ();
			break;
		case 3:
			UIManager<VrManager>.Instance.BackShu ();
			break;
		case 0:

			// In scene 0, the native VR controller is dismissed and scene 0 is started through the
			// iOS bridge.
			PersistentManager<IOS>.Instance.UnityDissmisVRShowController ();
			PersistentManager<IOS>.Instance.StartScene (0);

			break;
		default:
			break;
		}
	}

	//竖屏
	public void Portrait(){
		// The native orientation is set before Unity's Screen.orientation.
		PersistentManager<IOS>.Instance.UnitySetDeviceOrientationPortrait ();
		Screen.orientation = ScreenOrientation.Portrait;
	}

	//横屏
	public void LandscapeLeft(){
		PersistentManager<IOS>.Instance.UnitySetDeviceOrientationLandscapeRight ();
		Screen.orientation = ScreenOrientation.LandscapeLeft;
	}

	public void SetDownloading(bool value){
		Downloading.gameObject.SetActive (value);
	}


}
