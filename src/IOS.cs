/*
 * Bridges the Unity side of a live-stream viewer and the native layer. The native side calls the
 * public Receive_ methods with string payloads, and the Unity-prefixed wrappers call back out by
 * method name through Manager's AndroidJo. Receive_playerInit parses the startup JSON and stores
 * login fields on LiveManager.init_Info. It then sets orientation and waiting panels and calls
 * StartScene, whose LoadScene coroutine clears LiveManager lists, loads the scene asynchronously
 * and sets up VR, the reticle and the back button for that scene index. Chat, account and speech
 * results go on to ChatManager, LiveManager and VRLiveManager, and the remaining classes are plain
 * data holders with no behaviour.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;
using LitJson;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class IOS : PersistentManager<IOS>
{
    public static IOS instance;


    /// <summary>
    /// Raw startup JSON as last received by Receive_playerInit, kept unparsed.
    /// </summary>
    public string ios_value= string.Empty;

    /// <summary>
    /// Guards UnitySendUserGroup and UnitySendMessage. Within this file it is only cleared, in
    /// UnityQuitUserGroup; it is public and can be set from outside.
    /// </summary>
    public bool isEnterGroup;

    /// <summary>
    /// Receive_HomeBtn invokes it with false and Receive_BackVrPlayer with true; both skip the call
    /// when nothing is subscribed.
    /// </summary>
    public Action<bool> acPlayeVideo;

    public bool isPlayVideo;


	// the first shceneIndex
	string num="0";

	AsyncOperation async_operation;
	bool load_switch = false;

	/// <summary>
	/// Read by OnGUI on every GUI pass. LoadScene sets it true for scenes 1 and 3 and false for 0
	/// and 2, and other indexes leave it unchanged.
	/// </summary>
	public bool ShowBackButton;

	public Texture texture;


	/// <summary>
	/// Runs before the native side sends anything. The reticle is hidden first, then the startup
	/// type decides whether VR mode starts on and which wait panels close. Unity_initType returns
	/// the fixed string "3", so the second branch is the one taken: VR on, Downloading and
	/// PanelShuPinWait hidden.
	/// </summary>
	void Awake () {
		SetQuality ();
		Debug.LogError ("------------------Awake");
		PersistentManager<Manager>.Instance.CircleControl.SetCircle(false, false);
		if (UnityinitType ().Equals ("1")) {
			Debug.LogError ("------------------Awake-------1");
			PersistentManager<Manager>.Instance.CarVr.VRModeEnabled=true;
			PersistentManager<Manager>.Instance.PanelShuPinWait.SetActive(false);
		}else if(UnityinitType().Equals("3")){
			Debug.LogError ("------------------Awake-------3333333333333");
			PersistentManager<Manager>.Instance.CarVr.VRModeEnabled=true;
			PersistentManager<Manager>.Instance.Downloading.gameObject.SetActive (false);
			PersistentManager<Manager>.Instance.PanelShuPinWait.SetActive(false);
		} else {
			Debug.LogError ("----------No Init First Start");
		}
	}

	void OnEnable(){
		Debug.LogError ("------------------OnEnable");
	}

	//设置质量
	public void SetQuality(){

	}

	/// <summary>
	/// Entry point for the startup JSON, shaped as a "type" string plus a "value" object holding
	/// pcode, version, devid, useruid, lid and token; keys are read without presence checks. Each
	/// type maps to a scene: "2" loads scene 1, "3" loads scene 2, "1" loads scene 3. Any other
	/// type only turns VR off and stores the raw text, with no scene change.
	/// </summary>
	public void Receive_playerInit(string value){
		PersistentManager<Manager>.Instance.CarVr.VRModeEnabled=false;
		Debug.LogError ("--------------------InitValue received");
		ios_value = value;
		JsonData data = JsonMapper.ToObject (value);

		string typeValue = data ["type"].ToString ();
		// Example: type "2" shows portrait with PanelWait (ShuPing), copies six fields, then loads
		// scene 1; once loaded, LoadScene case 1 turns to LandscapeLeft and VR mode on.
		if (typeValue.Equals ("2")) {
			//竖屏进入iphone
			PersistentManager<Manager>.Instance.CarVr.VRModeEnabled=false;
			PersistentManager<Manager>.Instance.Portrait();
			SetTuiChu (TuiChuType.ShuPing);

			string pcode = data ["value"] ["pcode"].ToString ();
			string version = data ["value"] ["version"].ToString ();
			string devid = data ["value"] ["devid"].ToString ();
			string useruid = data ["value"] ["useruid"].ToString ();
			string lid = data ["value"] ["lid"].ToString ();
			string token=data ["value"] ["token"].ToString ();
			PersistentManager<LiveManager>.Instance.init_Info.pcode = pcode;
			PersistentManager<LiveManager>.Instance.init_Info.version = version;
			PersistentManager<LiveManager>.Instance.init_Info.devid = devid;
			PersistentManager<LiveManager>.Instance.init_Info.useruid = useruid;
			PersistentManager<LiveManager>.Instance.init_Info.lid = lid;
			PersistentManager<LiveManager>.Instance.init_Info.token = token;
			StartScene (1);
		} else if (typeValue.Equals ("3")) {
			//竖屏进入ipad
			PersistentManager<Manager>.Instance.CarVr.VRModeEnabled=false;
			PersistentManager<Manager>.Instance.Portrait ();
			SetTuiChu (TuiChuType.ShuPing);
			// Only this path shows PanelShuPinWait here; LoadScene case 2 hides it again after the
			// scene loads.
			PersistentManager<Manager>.Instance.PanelShuPinWait.SetActive(true);
			string pcode = data ["value"] ["pcode"].ToString ();
			string version = data ["value"] ["version"].ToString ();
			string devid = data ["value"] ["devid"].ToString ();
			string useruid = data ["value"] ["useruid"].ToString ();
			string lid = data ["value"] ["lid"].ToString ();
			string token=data ["value"] ["token"].ToString ();
			PersistentManager<LiveManager>.Instance.init_Info.pcode = pcode;
			PersistentManager<LiveManager>.Instance.init_Info.version = version;
			PersistentManager<LiveManager>.Instance.init_Info.devid = devid;
			PersistentManager<LiveManager>.Instance.init_Info.useruid = useruid;
			PersistentManager<LiveManager>.Instance.init_Info.lid = lid;
			PersistentManager<LiveManager>.Instance.init_Info.token = token;
			StartScene (2);
		} else if (typeValue.Equals ("1")) {
			PersistentManager<Manager>.Instance.CarVr.VRModeEnabled=true;
			PersistentManager<Manager>.Instance.LandscapeLeft ();
			SetTuiChu (TuiChuType.HengPing);
			string pcode = data ["value"] ["pcode"].ToString ();
			string version = data ["value"] ["version"].ToString ();
			string devid = data ["value"] ["devid"].ToString ();
			string useruid = data ["value"] ["useruid"].ToString ();
			// This branch reads no lid, so init_Info.lid keeps whatever it held before, the
			// InitInfo default on a first start.
			string token=data ["value"] ["token"].ToString ();
			PersistentManager<LiveManager>.Instance.init_Info.pcode = pcode;
			PersistentManager<LiveManager>.Instance.init_Info.version = version;
			PersistentManager<LiveManager>.Instance.init_Info.devid = devid;
			PersistentManager<LiveManager>.Instance.init_Info.useruid = useruid;
			PersistentManager<LiveManager>.Instance.init_Info.token = token;
			UnityaddVRView();
			StartScene (3);
		}
	}

	/// <summary>
	/// Chooses which waiting overlay is visible during the load: HengPing shows Downloading and
	/// hides PanelWait, ShuPing the reverse. LoadScene hides both once the new scene is loaded, so
	/// this state lasts only for the load.
	/// </summary>
	public void SetTuiChu(TuiChuType type){
		switch (type) {
		case TuiChuType.HengPing:
			PersistentManager<Manager>.Instance.PanelWait.gameObject.SetActive (false);
			PersistentManager<Manager>.Instance.Downloading.gameObject.SetActive (true);
			break;
		case TuiChuType.ShuPing:
			PersistentManager<Manager>.Instance.PanelWait.gameObject.SetActive (true);
			PersistentManager<Manager>.Instance.Downloading.gameObject.SetActive (false);
			break;
		}
	}

	public void Receive_HomeBtn(){
		Debug.LogError("CCCCCCC  home btn ");
		if (acPlayeVideo != null) {
			acPlayeVideo(false);
		}	
	}

	public void Receive_BackVrPlayer(){
		Debug.LogError("CCCCCCC  back  vr ");
		if (acPlayeVideo != null) {
			acPlayeVideo(true);
		}	
	}


	/// <summary>
	/// The value argument is ignored; this runs the same Manager.BackButton as the OnGUI button.
	/// </summary>
	public void ClickBackButton(string value){
		PersistentManager<Manager>.Instance.BackButton ();
		}
	// 退出直播间
	public void Receive_Exit(){
		// Scene 0 is the one LoadScene sets up with VR on and no back button.
		PersistentManager<IOS>.Instance.StartScene (0);
	}
	//Unity 承接ios传过来的message
	public void Receive_InputMessage(string value){
		PersistentManager<ChatManager>.Instance.SendMessageToTecent_ToJson(MessageEnum.chat,value);
	}
	//Unity 承接Message的方法
	public void Receive_Message(string value){
		// An empty payload is dropped before ChatManager sees it.
		if (value.Equals (string.Empty)) {
			return;
		}
		PersistentManager<ChatManager>.Instance.RecMessage (value);
	}
	//Unity 承接StateMessage的方法
	public void Receive_StateMessage(string value){
		if (value.Equals (string.Empty)) {
			return;
		}
		PersistentManager<ChatManager>.Instance.RecStateMessage (value);
	}
	//Unity 承接AccountAmount的方法
	public void Receive_AccountAmount(string value){
		if (value.Equals (string.Empty)) {
			return;
		}
		// int.Parse throws on non-numeric or out-of-range text, and then neither the stored amount
		// nor acAccount subscribers change. Example: "120" stores 120 and passes 120 to acAccount.
		PersistentManager<LiveManager>.Instance.account_Info.userAccount = int.Parse(value);
		if (PersistentManager<LiveManager>.Instance.acAccount != null) {
			PersistentManager<LiveManager>.Instance.acAccount.Invoke (PersistentManager<LiveManager>.Instance.account_Info.userAccount);
		}
	}

	public void Receive_SysMessage(string value){
		if (value.Equals (string.Empty)) {
			return;
		}
		PersistentManager<LiveManager>.Instance.SysMessage (value);
	}

	//语音聊天方法回调

	public void ArIFlyMscOnResults(string value){
		// Speech recognition text goes straight into the public chat's speech field.
		UIManager<VRLiveManager>.Instance.vrOnLine_LiaoTainChangYongYu.publicChat.SetSpeachContent (value);
	}


	public void ArIFlyMscOnError(string value){
		if (value.Equals ("0")) {
			UIManager<VRLiveManager>.Instance.vrOnLine_LiaoTainChangYongYu.publicChat.SetSpeachContent (value);
		} else {
			UIManager<VRLiveManager> .Instance.vrOnLine_LiaoTainChangYongYu.publicChat.SetSpeachContent (value);
		}
	}
	/// <summary>
	/// Forwards the join only while isEnterGroup is false; once it is true, repeated calls do
	/// nothing.
	/// </summary>
	public void UnitySendUserGroup(string value){
		Debug.LogError ("XXXXXXXXXXXX UnitySendUserGroup ");
		if(!isEnterGroup){
			Debug.LogError ("XXXXXXXXXXXX UnitySendUserGroup        Succeed ");	
			Unity_SendUserGroup (value);
		}
	}
	public void UnityQuitUserGroup(string value){
		Debug.LogError ("XXXXXXXXXXXX UnityQuitUserGroup = "+value);	
		// Cleared before the native call so a later UnitySendUserGroup is allowed again.
		isEnterGroup = false;
		Unity_QuitUserGroup (value);
	}
	public void UnitySendMessage(string value){
		// The failure notice is posted locally in addition to, not instead of, sending; the
		// message still goes to the native side below.
		if (!isEnterGroup) {
			PersistentManager<ChatManager>.Instance.Message ("系统消息",PersistentManager<Manager>.Instance.Color_GongGao_Title,"加入聊天室失败，请重新进入直播间！！！",PersistentManager<Manager>.Instance.Color_GongGao_Content,PersistentManager<LiveManager>.Instance.master_Info.headpic);
		}
		Unity_SendMessage (value);
	}
	public string UnityGetUserID(){
		return Unity_GetUserID();
	}
	public string UnityGetUserToken(){
		return Unity_GetUserToken();
	}
	/// <summary>
	/// True only for the exact string "1"; any other reply, including "0" or "", gives false.
	/// </summary>
	public bool UnityIsRelease(){
		string tem = Unity_IsRelease ();
		if (tem.Equals ("1")) {
			return true;
		}
		return false;
	}
	public void UnityShowAlertTitleMessage(string value){
		Debug.LogError ("XXXXX   Unity_ShowAlertTitleMessage  = "+value);	
		Unity_ShowAlertTitleMessage (value);
	}
	public void UnityShowHUD(string value){
		Debug.LogError ("XXXXX   Unity_ShowHUD  = "+value);	
		Unity_ShowHUD (value);
	}
	public void UnityDismissHUD(){
		Debug.LogError ("XXXXX   Unity_DismissHUD");	
		Unity_DismissHUD ();
	}
	public void UnityShowKeyboardView(){
		Debug.LogError ("XXXXX   Unity_ShowKeyboardView");	
		Unity_ShowKeyboardView ();
	}
	public void UnityShowPayController(){
		Debug.LogError ("XXXXX   Unity_ShowPayController");	
		Unity_ShowPayController ();
	}

	public void UnityShowTastListController(string value){
		Unity_ShowTastListController (value);
	}
	public void UnitySetDeviceOrientationPortrait(){
		Unity_SetDeviceOrientationPortrait ();
	}
	public void UnitySetDeviceOrientationLandscapeRight(){
		Unity_SetDeviceOrientationLandscapeRight ();
	}
	public void UnityDissmisVRShowController(){
		Unity_DissmisVRShowController ();
	}
	public void UnityShareTheLive(string lid){
		Unity_ShareTheLive (lid);
	}
	public void UnityShowBackBtn(){
	}

	void UnityHiddenBackBtn(){
	}

	public void UnityaddVRView(){
		Unity_addVRView ();
	}

	public bool GetSpeacEnable(){
		return ArIFlyMscHandlerEnable ();
	}

	public void StartSpeach(){
		ArIFlyMscStartHandler ();
	}

	public void StopSpeach(){
		ArIFlyMscStopHandler ();
	}

	public void CancelSpeach(){
		ArIFlyMscCancelHandler ();
	}


	public string UnityinitType(){
		return Unity_initType ();
	}


	/// <summary>
	/// Wrappers from here on that have a body call a method of the same name on AndroidJo. The name
	/// string must match the native method exactly, and renaming the C# method does not change what
	/// is called.
	/// </summary>
	void Unity_SendUserGroup(string value){
		PersistentManager<Manager>.Instance.AndroidJo.Call ("Unity_SendUserGroup",value);
	}

	void Unity_QuitUserGroup(string value){
		PersistentManager<Manager>.Instance.AndroidJo.Call ("Unity_QuitUserGroup",value);
	}

	void Unity_SendMessage(string value){
		PersistentManager<Manager>.Instance.AndroidJo.Call ("Unity_SendMessage",value);
	}

	/// <summary>
	/// The typed Call&lt;string&gt; returns the native reply, which the public UnityGetUserID
	/// passes through unchanged.
	/// </summary>
	string Unity_GetUserID(){
		return PersistentManager<Manager>.Instance.AndroidJo.Call<string> ("Unity_GetUserID");
	}
	string Unity_GetUserToken(){
		return PersistentManager<Manager>.Instance.AndroidJo.Call<string>("Unity_GetUserToken");
	}

	void Unity_ShowAlertTitleMessage(string value){
		PersistentManager<Manager>.Instance.AndroidJo.Call ("Unity_ShowAlertTitleMessage",value);
	}

	void Unity_ShowHUD(string value){
	}
	void Unity_DismissHUD(){
		PersistentManager<Manager>.Instance.AndroidJo.Call ("Unity_DismissHUD");
	}

	void Unity_ShowKeyboardView(){
		PersistentManager<Manager>.Instance.AndroidJo.Call ("Unity_ShowKeyboardView");
	}

	void Unity_ShowPayController(){
		PersistentManager<Manager>.Instance.AndroidJo.Call ("Unity_ShowPayController");
	}

	void Unity_ShowTastListController(string value){
		PersistentManager<Manager>.Instance.AndroidJo.Call ("Unity_ShowTastListController",value);
	}

	void Unity_SetDeviceOrientationPortrait(){
	}

	void Unity_SetDeviceOrientationLandscapeRight(){
	}

	void Unity_DissmisVRShowController(){
		PersistentManager<Manager>.Instance.AndroidJo.Call ("Unity_DissmisVRShowController");
	}

	void Unity_ShareTheLive(string value){
		PersistentManager<Manager>.Instance.AndroidJo.Call ("Unity_ShareTheLive",value);
	}

	void Unity_ShowBackBtn(){
		PersistentManager<Manager>.Instance.AndroidJo.Call ("Unity_ShowBackBtn");
	}

	void Unity_HiddenBackBtn(){
		PersistentManager<Manager>.Instance.AndroidJo.Call ("Unity_HiddenBackBtn");
	}

	void Unity_addVRView(){
	}

	/// <summary>
	/// The reply comes back as a bool, and GetSpeacEnable returns it as is.
	/// </summary>
	bool ArIFlyMscHandlerEnable(){
		return PersistentManager<Manager>.Instance.AndroidJo.Call<bool> ("ArIFlyMscHandlerEnable");
	}

	void ArIFlyMscStartHandler(){
		PersistentManager<Manager>.Instance.AndroidJo.Call ("ArIFlyMscStartHandler");
	}
	void ArIFlyMscStopHandler(){
		PersistentManager<Manager>.Instance.AndroidJo.Call ("ArIFlyMscStopHandler");
	}
	void ArIFlyMscCancelHandler(){
		PersistentManager<Manager>.Instance.AndroidJo.Call ("ArIFlyMscCancelHandler");
	}



	/// <summary>
	/// Public, unlike the other wrappers; UnityIsRelease turns its reply into a bool.
	/// </summary>
	public string Unity_IsRelease(){
		return PersistentManager<Manager>.Instance.AndroidJo.Call<string>("Unity_IsRelease");
	}

	public string Unity_initType(){
		return "3";
	}


	/// <summary>
	/// Delays by time seconds, then takes the normal StartScene(1) path, so the log line runs once
	/// the load has been started, not finished.
	/// </summary>
	IEnumerator Wait(float time)
	{
		yield return new WaitForSeconds(time);
		StartScene (1);
		Debug.LogError ("XXXXXXXXXXXXXX");
	}


	public void StartScene(int scenceIndex){
		// The coroutine is started by name, so LoadScene must keep exactly that name and a single
		// int parameter; a rename fails only at runtime.
		StartCoroutine ("LoadScene",scenceIndex);
	}

	/// <summary>
	/// Empties four LiveManager lists. LoadScene calls it first so entries from the previous room
	/// do not carry into the next scene.
	/// </summary>
	public void Clear(){
		PersistentManager<LiveManager>.Instance.gift_Info_list.Clear ();
		PersistentManager<LiveManager>.Instance.NormalChatList.Clear ();
		PersistentManager<LiveManager>.Instance.memberList.Clear ();
		PersistentManager<LiveManager>.Instance.Task_Vr_Info_List.Clear ();
	}
	/// <summary>
	/// LoadScene case 1 calls this by name through Invoke, so the method name must stay as is.
	/// </summary>
	void InitInfo(){
		PersistentManager<Manager>.Instance.InitLiveInfo ();
	}

	IEnumerator LoadScene(int scenceIndex)
	{
		Clear ();
		// Reticle off for the whole load; of the four cases, only case 3 turns it back on.
		PersistentManager<Manager>.Instance.CircleControl.SetCircle (false, false);
		// Stored before the load starts, so Manager holds the target index while loading.
		PersistentManager<Manager>.Instance.scenceNum=scenceIndex;

		async_operation = SceneManager.LoadSceneAsync(scenceIndex);
		// Yielding the AsyncOperation resumes this coroutine once the scene has finished loading.
		yield return async_operation;


		// Both waiting overlays set by SetTuiChu are hidden for every index, before the per-scene
		// setup.
		PersistentManager<Manager>.Instance.PanelWait.gameObject.SetActive(false);
		PersistentManager<Manager>.Instance.Downloading.gameObject.SetActive(false);
		// Indexes outside 0-3 get only the shared steps above.
		switch (scenceIndex) {
		case 1:
			// One-second pause in the new scene before the VR view is shown and turned to
			// landscape.
			yield return new WaitForSeconds (1.0f);
			PersistentManager<Manager>.Instance.goCircleControl.gameObject.SetActive (true);

			PersistentManager<Manager>.Instance.LandscapeLeft ();
			PersistentManager<Manager>.Instance.PanelShuPinWait.SetActive(false);
			PersistentManager<Manager>.Instance.CarVr.gameObject.SetActive (true);
			ShowBackButton = true;
			Resources.UnloadUnusedAssets();
			System.GC.Collect ();
			PersistentManager<Manager>.Instance.CarVr.VRModeEnabled=true;
			UIManager<VRLiveManager>.Instance.SetLoadingPanel (true, "请稍后，主播即将登场...");
			PersistentManager<Manager> .Instance.CarVr.Recenter();
			// The connection starts before InitLiveInfo runs. InitInfo is invoked 1.1 s later,
			// about 2.1 s after the load finished.
			PersistentManager<WWWManager>.Instance.BeginConnect ();
			Invoke ("InitInfo", 1.1f);
			break;

		case 2:
			// Portrait scene: reticle object, VR camera object and back button are all off, and VR
			// mode is disabled.
			PersistentManager<Manager>.Instance.goCircleControl.gameObject.SetActive (false);
			PersistentManager<Manager>.Instance.PanelShuPinWait.SetActive(false);
			PersistentManager<Manager>.Instance.CarVr.gameObject.SetActive (false);
			ShowBackButton = false;
			Resources.UnloadUnusedAssets();
			System.GC.Collect ();

			PersistentManager<Manager>.Instance.CarVr.VRModeEnabled=false;
			PersistentManager<Manager>.Instance.Portrait ();
			UIManager<ShuPinCanvas> .Instance.SetLoadingPanel (true, "请稍后，主播即将登场...");

			// Here InitLiveInfo runs at once, with no delay, unlike case 1.
			PersistentManager<Manager> .Instance.InitLiveInfo();
			UnityaddVRView ();
			break;
		
		// Landscape VR with the reticle shown and its auto-hide flags off; this case starts no
		// connection and no InitLiveInfo call.
		case 3:
			PersistentManager<Manager>.Instance.goCircleControl.gameObject.SetActive (true);
			PersistentManager<Manager>.Instance.PanelShuPinWait.SetActive(false);
			PersistentManager<Manager>.Instance.CarVr.gameObject.SetActive (true);
			ShowBackButton = true;
			PersistentManager<Manager>.Instance.LandscapeLeft ();
			Resources.UnloadUnusedAssets();
			PersistentManager<Manager>.Instance.CarVr.VRModeEnabled=true;
			PersistentManager<Manager> .Instance.CarVr.Recenter();
			// 设置准星为true
			PersistentManager<Manager>.Instance.CircleControl.SetCircle(true, false);
			PersistentManager<Manager>.Instance.CircleControl.isHideAuto=false;
			PersistentManager<Manager>.Instance.CircleControl.isHideAutoOpen=false;
			System.GC.Collect ();
			break;
		// Reached from Receive_Exit. VR stays on with no back button, and SetCircle stays as set
		// at the start of LoadScene.
		case 0:
			PersistentManager<Manager>.Instance.goCircleControl.gameObject.SetActive (true);
			PersistentManager<Manager>.Instance.PanelShuPinWait.SetActive(false);
			PersistentManager<Manager>.Instance.CarVr.gameObject.SetActive (true);
			ShowBackButton = false;
			Resources.UnloadUnusedAssets();
			PersistentManager<Manager>.Instance.CarVr.VRModeEnabled=true;
			PersistentManager<Manager> .Instance.CarVr.Recenter();
			PersistentManager<Manager>.Instance.CircleControl.isHideAuto=false;
			PersistentManager<Manager>.Instance.CircleControl.isHideAutoOpen=false;

			System.GC.Collect ();
			break;
		}
	}
	/// <summary>
	/// Immediate-mode GUI runs several times per frame. GUI.Button returns true only on the pass
	/// where the click completes, so BackButton runs once per click. The button is 100x100 pixels,
	/// 10 px from the top-left corner.
	/// </summary>
	void OnGUI()
	{
		if (ShowBackButton) {
			if (GUI.Button (new Rect (10, 10, 100, 100), texture)) {
				PersistentManager<Manager>.Instance.BackButton ();
				Debug.LogError ("-----------BackButton");
			}
		}
	}
}
/// <summary>
/// Display data for one chat line. Every field starts as an empty string, so unset parts are ""
/// rather than null.
/// </summary>
public class ChatMessageStruce
{

	public string title_value=string.Empty;
	public string titleColor=string.Empty;

	public string content_userName=string.Empty;
	public string content_userNameColor=string.Empty;

	public string content_value=string.Empty;
	public string contentColor=string.Empty;

	public string headPic=string.Empty;

}
/// <summary>
/// isJinYan is a string, not a bool, so it is compared as text.
/// </summary>
public class MessageStruct
{

	public MessageEnum type;
	public string userId;
	public string userName;
	public string userPic;
	public string content;

	public string isJinYan;
	public string jinyanUserId;
	public string jinyanName;
}
public class VisiterSendGiftInfo
{


	public string Nickname;
	public string  Uid;
	public string  Headpic;
	public string  GiftName;
	public string  GiftLogo;
	public string  liveiId;

}

/// <summary>
/// id and price default to 0 and isTask to false until filled.
/// </summary>
public class GiftInfo
{
	public int id = 0; //序号
	public string name;            //礼物名称
	public string logo; //礼物图片URL
	public int price = 0;              //礼物价值
	public bool isTask = false;         //是否为任务礼物
}

/// <summary>
/// Defaults used until Receive_playerInit overwrites them; the landscape type "1" never writes lid,
/// so its default or previous value stays.
/// </summary>
public class InitInfo{

	public string pcode="100210000";

	public string version="2.2";

	public string devid="00000000-0000-0000-0000-000000000000";

	public string useruid="1000000";

	public string lid="109";

	public string token="YOUR_TOKEN";

}


public class MemberListInfo{
	public string uid;
	public string nickName;
	public string headpic;

}

public class Message_Info{
	public string userName;
	public string message;
}
/// <summary>
/// Receive_AccountAmount writes userAccount from the parsed integer.
/// </summary>
public class Account_Info{
	public int userAccount;
}

public class User_Info{

	public string uid;
	public string nickname;
	public string headpic;
	public bool enForbid=false;
}
public class Master_Info{
	public string id;
	public string nickname;
	public string headpic;
}

/// <summary>
/// Task fields plus a single user's uid, nickname, headpic and count in one flat record.
/// </summary>
public class Task_Info{
	public string giftId;
	public string giftLogo;
	public string taskName;
	public string taskBrief;
	public string taskValue;
	public string completeValue;
	public bool isCompleted;

	public  string uid;

	public string nickname;
	public string headpic;
	public string count;
}

public class Task_User_Info{
	public string nickname;
	public string headpic;
	public string uid;
	public string count;
}

/// <summary>
/// Same task fields as Task_Info, but holding its users in one list instead of per-user fields.
/// </summary>
public class AllTask_Vr_Info{


	public string giftId;
	public string giftLogo;
	public string taskName;
	public string taskBrief;
	public string taskValue;
	public string completeValue;
	public bool isCompleted;

	 
	/// <summary>
	/// Non-generic ArrayList, so elements are object and need a cast when read; it starts empty,
	/// not null, on every new instance.
	/// </summary>
	public System.Collections.ArrayList userList=new System.Collections.ArrayList();
}
