/*
 * Parses the JSON replies of the live-room web requests and keeps the results as shared state for
 * other managers. Each handler reads the reply under "body", treats a code of "0" as failure,
 * copies fields into the info objects and lists below, then passes them on through the action
 * callbacks, ChatManager, or the UI manager of the current scene. That UI manager is chosen by
 * Manager.scenceNum: 1 for VRLiveManager, 2 for ShuPinCanvas. InitLiveInfo joins the chat group
 * and starts the video-URL request, and SysMessage adds visitors reported by the chat system.
 * Every handler catches any exception and only logs the raw text, so values assigned before a
 * failing key or parse stay changed.
 */
using UnityEngine;
using LitJson;
using System;
using System.Collections;
using System.Collections.Generic;

public class LiveManager : PersistentManager<LiveManager> {

	//监听余额
	public Action<int> acAccount;
	//监听观众数
	public Action<string> acOnlineNum;
	//礼物发射
	public Action<int> acGift;

	//直播基本信息
	public LiveInfo liveInfo = new LiveInfo();
	public User_Info user_Info = new User_Info();
	public Message_Info message_Info = new Message_Info();

	public Master_Info master_Info = new Master_Info();
	public Task_Info task_Info = new Task_Info();

	/// <summary>
	/// Rebuilt from scratch by each LiveGiftInfo call.
	/// </summary>
	public List<GiftInfo> gift_Info_list = new List<GiftInfo>();
	/// <summary>
	/// Filled by ChatNormalList, which appends without clearing, so a repeated call adds the same
	/// entries again.
	/// </summary>
	public List<string> NormalChatList = new List<string>();

	public Account_Info account_Info = new Account_Info();
	public InitInfo init_Info = new InitInfo();
	public List<MemberListInfo> memberList = new List<MemberListInfo>();

	public List<AllTask_Vr_Info> Task_Vr_Info_List = new List<AllTask_Vr_Info>();

	/// <summary>
	/// Visitor uids as integers, kept in step with memberList so SysMessage can skip visitors
	/// already listed; a non-numeric uid makes int.Parse throw and ends the handler in its catch.
	/// </summary>
	public List<int> listVisiterIcon = new List<int>();
	/// <summary>
	/// One shared object, overwritten on each gift reply and then handed to ChatManager.
	/// </summary>
	private VisiterSendGiftInfo visiterSendGiftInfo = new VisiterSendGiftInfo();
	private VisiterSendGiftInfo visiter = new VisiterSendGiftInfo();

	/// <summary>
	/// On success, fills user_Info, liveInfo and master_Info, joins the chat group, rebuilds the
	/// member list and starts the video-URL coroutine. A code of "0" shows the loading panel with
	/// the server message and its button.
	/// </summary>
	public void InitLiveInfo(WWW www_info){
		
		Debug.LogError("-------------------touxiang= " + www_info.text);
		try{
		JsonData json = JsonMapper.ToObject(www_info.text);

		string code = json["body"]["code"].ToString();
		string message = json["body"]["msg"].ToString();
		if (code.Equals("0")) {
			PersistentManager<Manager>.Instance.SetLoading (true, message, true);
		} else {
			// A JSON null headpic is stored as an empty string instead of calling ToString on it.
			if(json["body"]["user"]["headpic"] == null || json["body"]["user"]["headpic"].Equals(string.Empty)){
				user_Info.headpic = string.Empty;
			}else{
				user_Info.headpic = json ["body"] ["user"] ["headpic"].ToString ();
			}
			user_Info.nickname = json ["body"] ["user"] ["nickname"].ToString ();
			user_Info.uid = json ["body"] ["user"] ["uid"].ToString ();

			// A value of "1" forbids; "0" and any other value allow.
			if (json ["body"] ["user"] ["enForbid"].ToString ().Equals ("0")) {
				user_Info.enForbid = false;
			} else if (json ["body"] ["user"] ["enForbid"].ToString ().Equals ("1")) {
				user_Info.enForbid = true;
			} else {
				user_Info.enForbid = false;
			}

			liveInfo.groupId = json ["body"] ["live"] ["groupId"].ToString ();
			liveInfo.title = json ["body"] ["live"] ["title"].ToString ();
			liveInfo.liveId = json ["body"] ["live"] ["id"].ToString ();
			liveInfo.notice = json ["body"] ["live"] ["notice"].ToString ();
			liveInfo.onlineNumber = json ["body"] ["onlineNumber"].ToString ();

			if (json ["body"] ["live"] ["toastmaster"] ["headpic"] == null || json ["body"] ["live"] ["toastmaster"] ["headpic"].Equals (string.Empty)) {
				master_Info.headpic = string.Empty;
			} else {
				master_Info.headpic = json ["body"] ["live"] ["toastmaster"] ["headpic"].ToString ();
			}

			master_Info.id = json ["body"] ["live"] ["toastmaster"] ["uid"].ToString ();
			master_Info.nickname = json ["body"] ["live"] ["toastmaster"] ["nickname"].ToString ();

			//加入腾讯的聊天组
			PersistentManager<IOS>.Instance.UnitySendUserGroup (liveInfo.groupId);



			// Both lists are cleared together so the uid list and memberList describe the same
			// visitors.
			memberList.Clear ();
			listVisiterIcon.Clear ();

			int memberCount = json ["body"] ["memberList"].Count;
			
			// More than 30 members are cut to the first 26, while 30 or fewer are all read. For
			// example, 31 entries give 26 and 30 give 30.
			if(memberCount > 30){
				memberCount = 26;
			}

			for (int i = 0; i < memberCount; i++) {
				MemberListInfo members = new MemberListInfo ();
				members.uid = json ["body"] ["memberList"] [i] ["uid"].ToString ();
				members.nickName = json ["body"] ["memberList"] [i] ["nickname"].ToString ();
				members.headpic = json ["body"] ["memberList"] [i] ["headpic"].ToString ();
				memberList.Add (members);
				listVisiterIcon.Add (int.Parse( members.uid));
			}

			// Runs only on success, after liveInfo and the member list are filled.
			StartCoroutine (PersistentManager<WWWManager>.Instance.GetLiveVideoUrl ());
		}
		}catch{
			  Debug.LogError("------------Catch----InitLiveInfo---- " + www_info.text);
		}	
	}
	//观众数量
	public void OnLineNum(WWW www_info){
	
		// On success, forwards the online count to acOnlineNum; a code of "0" only logs the server
		// message.
		Debug.LogError ("OnLineNumwwww text  =   " + www_info.text);
		try{
		JsonData json = JsonMapper.ToObject(www_info.text);

		string code = json ["body"] ["code"].ToString();
		string message = json ["body"] ["msg"].ToString();
		if (code.Equals ("0")) {

			Debug.LogError ("-----------------获取在线人数失败 " + message);
		} else {
			Debug.LogError ("-----------------获取在线人数= " + www_info.text);
			string onLineNum = json ["body"] ["onlineNumber"].ToString ();
			if (acOnlineNum != null) {
				acOnlineNum (onLineNum);
			}
		}
		}catch{
			Debug.LogError ("---------Catch--- OnLineNumError ==== " + www_info.text);
		}
	}

	//送礼后返回的信息
	public void GiftSucceedReceive(WWW www_info){
		try{
		// Reports the connection as succeeded before the reply is parsed, so this runs even when
		// parsing later fails. This reply carries its text under "message", not "msg".
		PersistentManager<WWWManager>.Instance.ConnectSucceed ();
		JsonData json = JsonMapper.ToObject(www_info.text);
		
		string code = json ["body"] ["code"].ToString();
		string message = json ["body"] ["message"].ToString();
		if (code.Equals ("0")) {
			Debug.LogError ("XXXXXXXXXXXX   GiftSucceedReceive error = " + message);
		} else {
			string amunt = json ["body"] ["amount"].ToString ();
			visiterSendGiftInfo.liveiId = json ["body"] ["sysInfo"] ["liveId"].ToString ();
			visiterSendGiftInfo.Uid = json ["body"] ["sysInfo"] ["uid"].ToString ();
			visiterSendGiftInfo.Nickname = json ["body"] ["sysInfo"] ["nickname"].ToString ();
			visiterSendGiftInfo.Headpic = json ["body"] ["sysInfo"] ["headpic"].ToString ();
			visiterSendGiftInfo.GiftName = json ["body"] ["sysInfo"] ["giftname"].ToString ();
			visiterSendGiftInfo.GiftLogo = json ["body"] ["sysInfo"] ["giftlogo"].ToString ();

			// Listeners hear the new balance before account_Info and the chat group are updated.
			if (acAccount != null) {
				acAccount (int.Parse (amunt));
			}
			PersistentManager<LiveManager>.Instance.account_Info.userAccount = int.Parse (amunt);
			// The gift announcement goes to the chat group only after the balance is stored.
			PersistentManager<ChatManager>.Instance.SendGiftToTecent_ToJson (visiterSendGiftInfo);
		}
		}catch{
			Debug.LogError ("---------Catch--- GiftSucceedReceive ==== " + www_info.text);
		}
	}


	//聊天预设内容
	public void ChatNormalList(WWW www_info){
		try{

		JsonData json = JsonMapper.ToObject (www_info.text);
		string code = json ["body"] ["code"].ToString ();
		string message = json ["body"] ["msg"].ToString ();
		// The list count is read before the code check, so a reply without a "list" key ends in
		// the catch even when its code is "0".
		int listCount = json ["body"] ["list"].Count;
		if (code.Equals ("0")) {
			Debug.LogError ("XXXXXXXXXXXX   ChatNormalList error = " + message);
		} else {
			for (int i = 0; i < listCount; i++) {
				NormalChatList.Add (json ["body"] ["list"] [i] ["content"].ToString());
			}
		}
	}catch{
		Debug.LogError ("---------Catch--- ChatNormalList ==== " + www_info.text);
	}
	}

	//直播拉流url
	public void LiveVideoUrl(WWW www_info){
		try{
		Debug.LogError ("------------www.info=" + www_info.text);
		JsonData json = JsonMapper.ToObject (www_info.text);
		// State, message, url and title are all read first, so a missing one ends in the catch
		// before anything is shown. A state of "0" shows the loading panel without its button.
		string state = json ["body"] ["data"] ["state"].ToString ();
		string message = json ["body"] ["data"] ["message"].ToString ();
		string liveUrl = json ["body"] ["data"] ["url"].ToString ();
		string statusTitle = json ["body"] ["data"] ["title"].ToString ();
		if (state.Equals ("0")) {

			Debug.LogError ("XXXXXXXXXXXX   message = " + message);
			PersistentManager<Manager>.Instance.SetLoading (true, message,false);
		} else {
			// An empty URL returns without starting playback or changing the loading panel.
			if (liveUrl.Equals (string.Empty) || liveUrl == null) {
				return;
			}
		
			Debug.LogError ("LiveUrl------------------" + liveUrl);
			// Manager picks the player of the current scene for this URL.
			PersistentManager<Manager>.Instance.PlayeVideo (liveUrl);
		}
	}catch{
		Debug.LogError ("---------Catch--- LiveVideoUrl ==== " + www_info.text);
	}
	}

	//获取礼物信息
	public void LiveGiftInfo(WWW www_info){
		
		try{
		JsonData json = JsonMapper.ToObject(www_info.text);

		string code = json ["body"] ["code"].ToString();
		string message = json ["body"] ["msg"].ToString();

		int giftCount = json ["body"] ["gift"].Count;

		// Cleared before parsing, so a failure midway leaves only the gifts read so far.
		gift_Info_list.Clear ();
		for (int i = 0; i < giftCount; i++) {
			GiftInfo gift_info = new GiftInfo ();

			gift_info.id = int.Parse (json ["body"] ["gift"] [i] ["id"].ToString ());
			gift_info.name = json ["body"] ["gift"] [i] ["name"].ToString ();
			gift_info.logo = json ["body"] ["gift"] [i] ["logo"].ToString ();
			gift_info.price = int.Parse (json ["body"] ["gift"] [i] ["price"].ToString ());
			// An "isTask" of 0 means false; any other integer means true.
			if (int.Parse (json ["body"] ["gift"] [i] ["isTask"].ToString ()) == 0) {
				gift_info.isTask = false;
			} else {
				gift_info.isTask = true;
			}
			gift_Info_list.Add (gift_info);
		}
	}catch{
		Debug.LogError ("---------Catch--- LiveGiftInfo ==== " + www_info.text);
	}

		// This call sits outside the try block, so listeners are called with 1 whether or not the
		// list parsed.
		if (acGift != null) {
			acGift(1);
		}
	}	

	//账户余额
	public void AccountInfo(WWW www_info){
		try{
		JsonData json = JsonMapper.ToObject(www_info.text);

		string code = json ["body"] ["code"].ToString();
		string message = json ["body"] ["message"].ToString();
		// A code of "0" leaves account_Info and the listeners untouched.
		if (code.Equals ("0")) {

		} else { 
			string amunt = json ["body"] ["amount"].ToString ();
			// Stored before listeners are called, so they can already read it from account_Info.
			account_Info.userAccount = int.Parse (amunt);
			if (acAccount != null) {
				acAccount (int.Parse (amunt));
			}
		}
	}catch{
		Debug.LogError ("---------Catch--- AccountInfo ==== " + www_info.text);
	}
	}

	//任务目标
	public void TaskInfo(WWW www_info) {
		try{
		Debug.LogError ("XXXXX  TaskInfo  =    " + www_info.text);
		JsonData json = JsonMapper.ToObject (www_info.text);

		string code = json ["body"] ["code"].ToString ();
		string message = json ["body"] ["msg"].ToString ();
		if (code.Equals ("0")) {
			Debug.LogError ("---------------NoTask");
		} else {
			int taskCount = json ["body"] ["task"].Count;

			// The task list is cleared only on success. Scene 1 shows every task, scene 2 shows a
			// single one, and other scene numbers parse nothing further.
			Task_Vr_Info_List.Clear ();

			if (PersistentManager<Manager>.Instance.scenceNum == 1) {

				if (taskCount > 0) {

					for (int i = 0; i < taskCount; i++) {
						AllTask_Vr_Info task = new AllTask_Vr_Info ();

						task.giftId = json ["body"] ["task"] [i] ["giftId"].ToString ();
						task.giftLogo = json ["body"] ["task"] [i] ["giftLogo"].ToString ();
						task.taskName = json ["body"] ["task"] [i] ["taskName"].ToString ();
						task.taskBrief = json ["body"] ["task"] [i] ["taskBrief"].ToString ();
						task.taskValue = json ["body"] ["task"] [i] ["taskValue"].ToString ();
						task.completeValue = json ["body"] ["task"] [i] ["completeValue"].ToString ();
						if (int.Parse (json ["body"] ["task"] [i] ["isCompleted"].ToString ()) == 0) {
							task.isCompleted = false;
						} else {
							task.isCompleted = true;
						}
						// A task without a "userList" key is still added, with its userList left
						// as AllTask_Vr_Info created it.
						if (((IDictionary)json ["body"] ["task"] [i]).Contains ("userList")) {
							int useslistCount = json ["body"] ["task"] [i] ["userList"].Count;
							for (int j = 0; j < useslistCount; j++) {
								Task_User_Info user_Info = new Task_User_Info ();
								user_Info.nickname = json ["body"] ["task"] [i] ["userList"] [j] ["nickname"].ToString ();
								user_Info.uid = json ["body"] ["task"] [i] ["userList"] [j] ["uid"].ToString ();
								user_Info.count = json ["body"] ["task"] [i] ["userList"] [j] ["count"].ToString ();

								if (json ["body"] ["task"] [i] ["userList"] [j] ["headpic"] == null || json ["body"] ["task"] [i] ["userList"] [j] ["headpic"].ToString ().Equals (string.Empty)) {
									user_Info.headpic = string.Empty;
								} else {
									user_Info.headpic = json ["body"] ["task"] [i] ["userList"] [j] ["headpic"].ToString ();
								}
								task.userList.Add (user_Info);
							}
						}
						Task_Vr_Info_List.Add (task);
					}
					// With at least one task, the VR panel is shown with the full list; with none,
					// it is called with false and the cleared list.
					UIManager<VRLiveManager>.Instance.SetTaskInfo (true, Task_Vr_Info_List);
				}else{
					UIManager<VRLiveManager>.Instance.SetTaskInfo (false, Task_Vr_Info_List);
				}
			} else if (PersistentManager<Manager>.Instance.scenceNum == 2) {

				if (taskCount > 0) {
					int taskposition = 0;

					// Picks the first task whose isCompleted is 0, or the last task if every one
					// is completed. For example, flags 1,1,0,1 give position 2, and flags 1,1,1
					// also give 2, the last index.
					for (int i = 0; i < taskCount; i++) {
						if (int.Parse (json ["body"] ["task"] [i] ["isCompleted"].ToString ()) == 0) {
							taskposition = i;
							break;
						} else {
							taskposition = taskCount - 1;
						}
					}

					task_Info.giftId = json ["body"] ["task"] [taskposition] ["giftId"].ToString ();
					task_Info.giftLogo = json ["body"] ["task"] [taskposition] ["giftLogo"].ToString ();
					task_Info.taskName = json ["body"] ["task"] [taskposition] ["taskName"].ToString ();
					task_Info.taskBrief = json ["body"] ["task"] [taskposition] ["taskBrief"].ToString ();
					task_Info.taskValue = json ["body"] ["task"] [taskposition] ["taskValue"].ToString ();
					task_Info.completeValue = json ["body"] ["task"] [taskposition] ["completeValue"].ToString ();

					// Scene 2 tasks need a "user" object; without it, the catch ends the handler
					// before SetTaskPanel.
					task_Info.uid = json ["body"] ["task"] [taskposition] ["user"] ["uid"].ToString ();
					task_Info.nickname = json ["body"] ["task"] [taskposition] ["user"] ["nickname"].ToString ();
					if (json ["body"] ["task"] [taskposition] ["user"] ["headpic"] == null || json ["body"] ["task"] [taskposition] ["user"] ["headpic"].Equals (string.Empty)) {
						task_Info.headpic = string.Empty;
					} else {
						task_Info.headpic = json ["body"] ["task"] [taskposition] ["user"] ["headpic"].ToString ();
					}

					task_Info.count = json ["body"] ["task"] [taskposition] ["user"] ["count"].ToString ();

					UIManager<ShuPinCanvas>.Instance.SetTaskPanel (true, task_Info);
				} else {
					// With no tasks, the panel is hidden and passed task_Info still holding
					// whatever an earlier reply left in it.
					UIManager<ShuPinCanvas>.Instance.SetTaskPanel (false, task_Info);
				}
			}
		}
		}catch{
			Debug.LogError ("---------Catch--- TaskInfo ==== " + www_info.text);
		}
	}

	//系统信息
	public void SysMessage(string value){
		try{

		// Type "1" is ignored. Type "2" shows a system line in chat, requests a new online count
		// and adds the sender as a visitor.
		Debug.LogError ("-------------------SysMessage=" + value);
		JsonData json = JsonMapper.ToObject(value);

		string msgType = json ["MsgType"].ToString();
		if (msgType.Equals ("1")) {

		} else if (msgType.Equals ("2")) {

			string title = json ["Content"] ["Title"].ToString ();
			string ShuPinInfoMention = json ["Content"] ["Text"].ToString ();
			string uid = json["Content"]["uid"].ToString();
			string nickname = json["Content"]["nickname"].ToString();
			string headpic = json["Content"]["headpic"].ToString();
			// The chat line uses master_Info.headpic as filled by InitLiveInfo, not the sender's
			// headpic.
			PersistentManager<ChatManager>.Instance.Message (title, PersistentManager<Manager>.Instance.Color_XiTongXiaoXi_Title, ShuPinInfoMention, PersistentManager<Manager>.Instance.Color_XiTongXiaoXi_Content , master_Info.headpic);

			// The online-count refresh is requested before the duplicate check, so it also happens
			// for a visitor already listed.
			StartCoroutine(PersistentManager<WWWManager>.Instance.SendOnlineNumPost());


			//观众头像
			if(PersistentManager<LiveManager>.Instance.listVisiterIcon.Contains (int.Parse(uid))){
				return;
			}
			PersistentManager<LiveManager>.Instance.listVisiterIcon.Add (int.Parse(uid));

			MemberListInfo member = new MemberListInfo ();
			member.headpic = headpic;
			member.nickName = nickname;
			member.uid = uid;
			// New visitors go to the front of memberList, ahead of those loaded by InitLiveInfo.
			PersistentManager<LiveManager>.Instance.memberList.Insert (0, member);

			// Only the UI of the current scene gets the new visitor; other scene numbers just keep
			// it in the lists.
			if (PersistentManager<Manager>.Instance.scenceNum == 2) {

				UIManager<ShuPinCanvas>.Instance.AddMemberList (member);

			} else if (PersistentManager<Manager>.Instance.scenceNum == 1) {
				UIManager<VRLiveManager>.Instance.vrOnLine_VisiterList.AddVisiter (member);
			}


			Debug.LogError ("-----------------SysMessage= " + value);
		}
		}catch{
			Debug.LogError ("---------Catch--- SysMessage ==== " + value);
		}
	}

}
