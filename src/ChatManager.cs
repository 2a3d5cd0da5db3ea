/*
 * Bridges live-room chat between the game and the native layer reached through the IOS manager.
 * Outgoing chat and gift messages are packed into LitJson objects and passed to UnitySendMessage,
 * while RecMessage and RecStateMessage parse incoming JSON strings and route them by their "type"
 * key. What gets shown is chosen by Manager.scenceNum: 2 selects the ShuPinCanvas panels and 1 the
 * VRLiveManager panels, and any other value updates the shared lists but shows nothing. Room, user
 * and member data are read from and written to LiveManager.
 */
using UnityEngine;
using LitJson;


public class ChatManager : PersistentManager<ChatManager> {

    /// <summary>
    /// When false, a successful group-join state message still sets isEnterGroup but skips the
    /// success notice in RecStateMessage.
    /// </summary>
    public bool isShowNotice = false;

    /// <summary>
    /// Builds the chat envelope from the current room groupId and the local user's uid, nickname
    /// and headpic, sends it, then shows the same text in the local chat view through Message. For
    /// Visitermessage the envelope is built, but the method returns before sending or showing
    /// anything.
    /// </summary>
    public void SendMessageToTecent_ToJson(MessageEnum type, string content)
    {
        JsonData json = new JsonData();
        json["type"] = type.ToString();
        json["groupId"] = PersistentManager<LiveManager>.Instance.liveInfo.groupId;
        json["userId"] = PersistentManager<LiveManager>.Instance.user_Info.uid;
        json["userName"] = PersistentManager<LiveManager>.Instance.user_Info.nickname;
        json["userPic"] = PersistentManager<LiveManager>.Instance.user_Info.headpic;
        json["content"] = content;

        string value = json.ToJson();

        if (type==MessageEnum.Visitermessage)
        {
            return;
        }
        else
        {
            PersistentManager<IOS>.Instance.UnitySendMessage(value);
            Message(PersistentManager<LiveManager>.Instance.user_Info.nickname, PersistentManager<Manager>.Instance.Color_YongHuMing_Title,content, PersistentManager<Manager>.Instance.Color_YongHuMing_Content, PersistentManager<LiveManager>.Instance.user_Info.headpic);
        }
    }

    /// <summary>
    /// Gift messages use a capitalised "Content" object with the keys Nickname, Uid, Headpic,
    /// GiftName and GiftLogo, which are exactly the keys the GiftMessage branch of RecMessage reads
    /// back, so renaming a key on one side breaks the other.
    /// </summary>
    public void SendGiftToTecent_ToJson(VisiterSendGiftInfo info)
    {
        JsonData json = new JsonData();
        json["type"] = MessageEnum.GiftMessage.ToString();
        json["groupId"] = PersistentManager<LiveManager>.Instance.liveInfo.groupId;

        json["Content"] = new JsonData();
        json["Content"]["Nickname"] = info.Nickname;
        json["Content"]["Uid"] = info.Uid;
        json["Content"]["Headpic"] = info.Headpic;
        json["Content"]["GiftName"] = info.GiftName;
        json["Content"]["GiftLogo"] = info.GiftLogo;
        PersistentManager<IOS>.Instance.Receive_Message(json.ToJson());
        PersistentManager<IOS>.Instance.UnitySendMessage(json.ToJson());
    }


    /// <summary>
    /// 功能：接收到直播房间中的消息
    /// </summary>
    /// <param name="value"></param>
    public void RecMessage(string value)
    {
        // The type key is read outside the try block, so a message without it throws here instead
        // of being logged.
        JsonData json = JsonMapper.ToObject(value);
        string type = json["type"].ToString();
        // Messages for another group are dropped; if reading groupId throws, the catch only logs,
        // and the message is then processed as if it belonged to this room.
        try
        {

            Debug.LogError("---------RecMessage=" + value);
            string groupId = json["groupId"].ToString();
            if (!groupId.Equals(PersistentManager<LiveManager>.Instance.liveInfo.groupId))
            {
                return;
            }
        }
        catch
        {
            Debug.LogError("-----Catch----RecMessage=" + value);
        }

        if (type == MessageEnum.enterRoom.ToString())
        {
            
        }
        else if (type == MessageEnum.chat.ToString())
        {
            
            // Received chat uses the same title and content colours as the local echo in
            // SendMessageToTecent_ToJson, so own and received lines look alike.
            string uid = json["userId"].ToString();
            string userName = json["userName"].ToString();
            string userPic = json["userPic"].ToString();
            string con = json["content"].ToString();
            Message(userName, PersistentManager<Manager>.Instance.Color_YongHuMing_Title, con, PersistentManager<Manager>.Instance.Color_YongHuMing_Content, userPic);

        }
        else if (type == MessageEnum.Visitermessage.ToString())
        {
            string uid = json["userId"].ToString();
            string userName = json["userName"].ToString();
            string userPic = json["userPic"].ToString();
            string con = json["content"].ToString();

            // listVisiterIcon keys visitors by uid parsed as an int, so each visitor is added
            // once; a repeated uid returns early, and a non-numeric uid throws from int.Parse. The
            // list is shared with AddVisiterMessage_MySelf.
            if (PersistentManager<LiveManager>.Instance.listVisiterIcon.Contains(int.Parse(uid)))
            {
                return;
            }
            PersistentManager<LiveManager>.Instance.listVisiterIcon.Add(int.Parse(uid));
            MemberListInfo info = new MemberListInfo();
            info.headpic = userPic;
            info.nickName = userName;
            info.uid = uid;
            // New visitors go to the front of memberList, so it is ordered newest first; for
            // example, visitors 7 then 9 give [9, 7].
            PersistentManager<LiveManager>.Instance.memberList.Insert(0, info);

            if (PersistentManager<Manager>.Instance.scenceNum == 2)
            {

                UIManager<ShuPinCanvas>.Instance.AddMemberList(info);
            }
            else if (PersistentManager<Manager>.Instance.scenceNum == 1)
            {
                UIManager<VRLiveManager>.Instance.vrOnLine_VisiterList.AddVisiter(info);
            }

        }
        else if (type == MessageEnum.GiftMessage.ToString())
        {
            VisiterSendGiftInfo info = new VisiterSendGiftInfo();
            info.Nickname = json["Content"]["Nickname"].ToString();
            info.Uid = json["Content"]["Uid"].ToString();
            info.Headpic = json["Content"]["Headpic"].ToString();
            info.GiftName = json["Content"]["GiftName"].ToString();
            info.GiftLogo = json["Content"]["GiftLogo"].ToString();

            // Each received gift starts the account and task post coroutines of WWWManager on this
            // component, so deactivating this object stops them.
            StartCoroutine(PersistentManager<WWWManager>.Instance.SendAccountPost(PersistentManager<WWWManager>.Instance.GetAccountUrl()));
            StartCoroutine(PersistentManager<WWWManager>.Instance.SendTaskPost());



            PersistentManager<ChatManager>.Instance.Message(info.Nickname, PersistentManager<Manager>.Instance.Color_LiWuTiShi_Title, "送了1个" + info.GiftName, PersistentManager<Manager>.Instance.Color_LiWuTiShi_Content, info.Headpic);

            // The second SendGiftSave argument is true only when the gift's Uid exactly matches
            // the local user's uid string.
            if (info.Uid.Equals(PersistentManager<LiveManager>.Instance.user_Info.uid))
            {
                if (PersistentManager<Manager>.Instance.scenceNum == 2)
                {
                    UIManager<ShuPinCanvas>.Instance.showGiftPanel.SendGiftSave(info,true);
                }
                else if (PersistentManager<Manager>.Instance.scenceNum == 1)
                {
                    UIManager<VRLiveManager>.Instance.vrOnLine_SongLiWu.SendGiftSave(info,true);
                }

            }
            else
            {
                if (PersistentManager<Manager>.Instance.scenceNum == 2)
                {
                    UIManager<ShuPinCanvas>.Instance.showGiftPanel.SendGiftSave(info, false);
                }
                else if (PersistentManager<Manager>.Instance.scenceNum == 1)
                {
                    UIManager<VRLiveManager>.Instance.vrOnLine_SongLiWu.SendGiftSave(info, false);
                }
            }

        }


    }

    /// <summary>
    /// Handles group state callbacks. Type "0" is entering the group, "1" is leaving and "2" is a
    /// group change, and state "0" marks failure. Both keys are read before any branching, so both
    /// must be present.
    /// </summary>
    public void RecStateMessage(string value)
    {
        JsonData json = JsonMapper.ToObject(value);

        string type = json["type"].ToString();
        string state = json["state"].ToString();

        //type=0 进入群通知
        if (type.Equals("0"))   
        {
            if (state.Equals("0"))
            {
                // A failed join clears isEnterGroup and calls SetConnectPanel on the group panel
                // of the active scene.
                PersistentManager<IOS>.Instance.isEnterGroup = false;
                if (PersistentManager<Manager>.Instance.scenceNum == 2)
                {
                    UIManager<ShuPinCanvas>.Instance.ConnectPanel.SetConnectPanel();
                }else if(PersistentManager<Manager>.Instance.scenceNum == 1)
                {
                    UIManager<VRLiveManager>.Instance.vrOnLine_TencentGroup.SetConnectPanel();

                }

            }
            else
            {
                // Any state other than "0" counts as success, and isEnterGroup is set before the
                // isShowNotice check, so the flag stays current even when no notice is shown.
                PersistentManager<IOS>.Instance.isEnterGroup = true;
                if (!isShowNotice)
                    return;
                if (PersistentManager<Manager>.Instance.scenceNum == 2)
                {
                    UIManager<ShuPinCanvas>.Instance.ConnectPanel.SucceedConnect();
                }
                else if (PersistentManager<Manager>.Instance.scenceNum == 1)
                {
                    UIManager<VRLiveManager>.Instance.vrOnLine_TencentGroup.SucceedConnect();
                }
            }
        }
        else if(type.Equals("1"))   //type=1退出群通知
        {
            if (state.Equals("0"))
            {
                Debug.LogError("----------- 退出群聊失败！！！！！");
            }
        }
        else if(type.Equals("2"))   //type=2 改变群通知
        {
            if (state.Equals("0"))
            {
            }
        }
    }



    /// <summary>
    /// Fills a chat entry whose embedded user name and name colour are empty, then sends it to the
    /// chat panel of the active scene; the colours are passed through unchanged.
    /// </summary>
    public void Message(string title, string titleColor, string context, string contentColor, string HeadPic)
    {
        ChatMessageStruce m_chatMessage = new ChatMessageStruce();
        m_chatMessage.title_value = title;
        m_chatMessage.titleColor = titleColor;
        m_chatMessage.content_value = context;
        m_chatMessage.contentColor = contentColor;
        m_chatMessage.headPic = HeadPic;
        m_chatMessage.content_userName = string.Empty;
        m_chatMessage.content_userNameColor = string.Empty;
        if (PersistentManager<Manager>.Instance.scenceNum == 2)
        {
            UIManager<ShuPinCanvas>.Instance.messagePanel.MessageShow(m_chatMessage);
        }
        else if (PersistentManager<Manager>.Instance.scenceNum == 1)
        {
            UIManager<VRLiveManager>.Instance.vrOnLine_LiaoTian.MessageShow(m_chatMessage);
        }

    }

    /// <summary>
    /// Works like the five-argument overload, but the entry also carries a user name and its colour
    /// inside the content.
    /// </summary>
    public void Message(string title, string titleColor, string context, string userName, string userNameColor, string contentColor, string HeadPic)
    {
        ChatMessageStruce m_chatMessage = new ChatMessageStruce();
        m_chatMessage.title_value = title;
        m_chatMessage.titleColor = titleColor;
        m_chatMessage.content_value = context;
        m_chatMessage.contentColor = contentColor;
        m_chatMessage.headPic = HeadPic;
        m_chatMessage.content_userName = userName;
        m_chatMessage.content_userNameColor = userNameColor;
        if (PersistentManager<Manager>.Instance.scenceNum == 2)
        {
            UIManager<ShuPinCanvas>.Instance.messagePanel.MessageShow(m_chatMessage);
        }
        else if (PersistentManager<Manager>.Instance.scenceNum == 1)
        {
            UIManager<VRLiveManager>.Instance.vrOnLine_LiaoTian.MessageShow(m_chatMessage);
        }

    }


    /// <summary>
    /// Adds the local user to the visitor list the same way the Visitermessage branch of RecMessage
    /// adds others, and shares listVisiterIcon with it. Calling this twice, or receiving the user's
    /// own Visitermessage afterwards, therefore adds nothing. user_Info.uid must parse as an int.
    /// </summary>
    public void AddVisiterMessage_MySelf()
    {
        if (PersistentManager<LiveManager>.Instance.listVisiterIcon.Contains(int.Parse(PersistentManager<LiveManager>.Instance.user_Info.uid)))
        {
            return;
        }
        PersistentManager<LiveManager>.Instance.listVisiterIcon.Add(int.Parse(PersistentManager<LiveManager>.Instance.user_Info.uid));
        MemberListInfo info = new MemberListInfo();
        info.headpic = PersistentManager<LiveManager>.Instance.user_Info.headpic;
        info.nickName = PersistentManager<LiveManager>.Instance.user_Info.nickname;
        info.uid = PersistentManager<LiveManager>.Instance.user_Info.uid;


        PersistentManager<LiveManager>.Instance.memberList.Insert(0, info);

        if (PersistentManager<Manager>.Instance.scenceNum == 2)
        {
            
            UIManager<ShuPinCanvas>.Instance.AddMemberList(info);
        }
        else if (PersistentManager<Manager>.Instance.scenceNum == 1)
        {
            UIManager<VRLiveManager>.Instance.vrOnLine_VisiterList.AddVisiter(info);
            
        }

    }

}
