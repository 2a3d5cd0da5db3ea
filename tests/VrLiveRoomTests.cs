// The VR live room, driven by the native app's lines and gaze clicks.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// The constructor enters the VR room and waits for its stream, so every test starts in a playing
/// room 109 with the main UI shown.
/// </summary>
public class VrLiveRoomTests : Player
{
    const string Ui = "/VRLive/MainUI";

    public VrLiveRoomTests() { Enter("/VRLive"); }

    /// <summary>
    /// Builds a gift message for room 109's group. Only the sender uid and the gift name vary; the
    /// nickname is always the same.
    /// </summary>
    static string GiftLine(string uid, string gift)
    {
        return "IOS Receive_Message {\"type\":\"GiftMessage\",\"groupId\":\"@TGS#2A109\",\"Content\":{\"Nickname\":\"小明\",\"Uid\":\"" + uid + "\",\"Headpic\":\"\",\"GiftName\":\"" + gift + "\",\"GiftLogo\":\"\"}}";
    }

    void OpenGiftList()
    {
        Run("click " + Ui + "/Menu/Gift");
        // Waits until the balance text matches account_Info and the menu has hidden. This ensures
        // the account reply has been applied before a test clicks in the gift list.
        Until(() => Text(Ui + "/GiftList/Balance") == "账户余额：" + Live.account_Info.userAccount && !Shown(Ui + "/Menu"));
    }

    [Fact]
    public void HomeButtonPausesTheStreamAndComingBackPlaysIt()
    {
        Run("IOS Receive_HomeBtn");
        // The home line pauses the stream synchronously, with no frame run.
        Assert.Equal(MediaPlayerCtrl.MEDIAPLAYER_STATE.PAUSED, Stream("/VRLive"));
        // Coming back resumes the same player.
        Run("IOS Receive_BackVrPlayer");
        Assert.Equal(MediaPlayerCtrl.MEDIAPLAYER_STATE.PLAYING, Stream("/VRLive"));
    }

    [Fact]
    public void AnInputLineGoesToTheGroupAndTheFeedWithANoticeUntilJoined()
    {
        Run("IOS Receive_InputMessage 你好");
        Assert.Contains(NativeApp.Calls, c => c.StartsWith("Unity_SendMessage {\"type\":\"chat\"") && c.Contains("\\u4F60\\u597D"));
        // Because the room has not joined its group yet, the join-failure notice is put in front
        // of the player's own line.
        Assert.EndsWith("加入聊天室失败，请重新进入直播间！！！</color>", Feed(Ui + "/Chat")[0]);
        // The player's own name is shown as the guest prefix followed by Self.
        Assert.Equal("<color=#33ccff>游客1000000</color> <color=#ffffff>你好</color>", Feed(Ui + "/Chat")[1]);

        Run("IOS Receive_StateMessage {\"type\":\"0\",\"state\":\"1\"}");
        Run("IOS Receive_InputMessage 再见");
        // After a successful join, a new input adds only its own line (3 lines in all) and no
        // second notice.
        Assert.Equal(3, Feed(Ui + "/Chat").Count);
    }

    [Fact]
    public void MessagesReachTheFeedTheVisitorsAndTheGiftQueue()
    {
        // A message line with no argument must be ignored without throwing.
        Run("IOS Receive_Message");
        Assert.Empty(Engine.Exceptions);
        Run("IOS Receive_Message {\"type\":\"chat\",\"groupId\":\"@TGS#2A109\",\"userId\":\"2001\",\"userName\":\"小明\",\"userPic\":\"\",\"content\":\"主播好\"}");
        Run("IOS Receive_Message {\"type\":\"chat\",\"groupId\":\"@OTHER\",\"userId\":\"2001\",\"userName\":\"小明\",\"userPic\":\"\",\"content\":\"别的群\"}");
        // Only the chat for group @TGS#2A109 reaches the feed; the other group's line is dropped.
        Assert.Equal(new[] { "<color=#33ccff>小明</color> <color=#ffffff>主播好</color>" }, Feed(Ui + "/Chat"));

        string visitor = "IOS Receive_Message {\"type\":\"Visitermessage\",\"groupId\":\"@TGS#2A109\",\"userId\":\"2077\",\"userName\":\"阿飞\",\"userPic\":\"p\",\"content\":\"\"}";
        Run(visitor);
        // Sending the same visitor twice grows the list from 13 to 14 only, with that visitor
        // moved to the front.
        Run(visitor);
        Assert.Equal(14, Live.memberList.Count);
        Assert.Equal("2077", Live.memberList[0].uid);

        Server.Balances[Self] = 7;
        Run(GiftLine("2001", "鲜花"));
        Run(GiftLine("2002", "掌声"));
        // Every gift line adds a chat line, including the clap from 2002.
        Assert.EndsWith("送了1个掌声</color>", Feed(Ui + "/Chat").Last());
        Run(GiftLine(Self, "蛋糕"));
        // The gift feed first shows only the first gift.
        Assert.Equal("送了一个鲜花", Text(Ui + "/GiftFeed/Gift(Clone)/GiftName"));
        Wait(0.5);
        // After 0.5 s the first gift is still the only active entry.
        Assert.Single(Find(Ui + "/GiftFeed").transform.Cast<Transform>(), t => t.gameObject.activeSelf);
        Until(() => Find(Ui + "/GiftFeed").transform.Cast<Transform>().Count(t => t.gameObject.activeSelf) == 2);
        // Only the flower and the cake reach the gift feed; the clap from 2002 never appears
        // there.
        Assert.Equal(new[] { "送了一个鲜花", "送了一个蛋糕" }, Find(Ui + "/GiftFeed").transform.Cast<Transform>()
            .Where(t => t.gameObject.activeSelf).Select(t => t.Find("GiftName").GetComponent<UnityEngine.UI.Text>().text));
        Until(() => Live.account_Info.userAccount == 7);
    }

    [Fact]
    public void AFailedJoinShowsThePromptAndARetriedJoinClosesIt()
    {
        Run("IOS Receive_StateMessage {\"type\":\"0\",\"state\":\"0\"}");
        Assert.Equal("加入聊天室失败，请重试", Text(Ui + "/JoinPrompt/Content"));
        // A failed join also hides the menu while the prompt is open.
        Assert.False(Shown(Ui + "/Menu"));
        NativeApp.Reset();
        Run("click " + Ui + "/JoinPrompt/Retry");
        Assert.Equal(new[] { "Unity_SendUserGroup @TGS#2A109" }, NativeApp.Calls);
        // A retry sends the join again and switches the prompt to the joining text.
        Assert.Equal("正在加入聊天室...", Text(Ui + "/JoinPrompt/Content"));
        Run("IOS Receive_StateMessage {\"type\":\"0\",\"state\":\"1\"}");
        Assert.False(Shown(Ui + "/JoinPrompt"));
        // A successful join closes the prompt, restores the menu and appends a success line.
        Assert.True(Shown(Ui + "/Menu"));
        Assert.EndsWith("加入聊天室成功</color>", Feed(Ui + "/Chat").Last());
    }

    [Fact]
    public void AJoiningVisitorIsAnnouncedListedAndCounted()
    {
        Backend("getLiveInfo", "109", "2099");
        Run("IOS Receive_SysMessage {\"MsgType\":\"2\",\"Content\":{\"Title\":\"系统消息\",\"Text\":\"阿飞进入直播间\",\"uid\":\"2099\",\"nickname\":\"阿飞\",\"headpic\":\"p\"}}");
        // A system message is written with a red title and white text, placed at the head of the
        // feed.
        Assert.Equal("<color=#ff0000>系统消息</color> <color=#ffffff>阿飞进入直播间</color>", Feed(Ui + "/Chat")[0]);
        Assert.Equal("2099", Live.memberList[0].uid);
        Until(() => Text(Ui + "/Host/Online") == "122人在看");
    }

    [Fact]
    public void TheAccountAmountShowsInTheGiftList()
    {
        OpenGiftList();
        Server.Balances[Self] = 5;
        // The native amount line sets the balance text directly, without asking the backend.
        Run("IOS Receive_AccountAmount 88");
        Assert.Equal("账户余额：88", Text(Ui + "/GiftList/Balance"));
        Run("click " + Ui + "/GiftList/Item0/Send");
        Until(() => Text(Ui + "/GiftList/Balance") == "账户余额：4");
    }

    [Fact]
    public void TheVoicePanelListensShowsTheResultSendsAndCloses()
    {
        Run("click " + Ui + "/Menu/Voice");
        // Opening voice input starts native recognition and shows the listening state without a
        // Send button.
        Assert.True(Native("ArIFlyMscStartHandler"));
        Assert.True(Shown(Ui + "/Talk/Voice/Listening"));
        Assert.False(Shown(Ui + "/Talk/Voice/Send"));
        // The command carries a backslash followed by n. The shown content has a real line break,
        // so the handler turns that pair into a newline.
        Run("IOS ArIFlyMscOnResults 主播\\n你好");
        Assert.Equal("主播\n你好", Text(Ui + "/Talk/Voice/Content"));
        Assert.False(Shown(Ui + "/Talk/Voice/Listening"));
        Run("click " + Ui + "/Talk/Voice/Send");
        Assert.EndsWith("主播\n你好</color>", Feed(Ui + "/Chat").Last());
        // Sending puts the text in the chat and restores the prompt text.
        Assert.Equal("说出你想对主播说的话", Text(Ui + "/Talk/Voice/Content"));
        Run("click " + Ui + "/Talk/Voice/Continue");
        Run("IOS ArIFlyMscOnError 1");
        // An error line shows its code in the content field.
        Assert.Equal("1", Text(Ui + "/Talk/Voice/Content"));
        Run("click " + Ui + "/Talk/Voice/Delete");
        Assert.True(Shown(Ui + "/Talk/Voice/Continue"));
        Run("click " + Ui + "/Talk/Voice/Close");
        // Closing cancels recognition, hides the voice panel and brings the menu back.
        Assert.True(Native("ArIFlyMscCancelHandler"));
        Assert.False(Shown(Ui + "/Talk/Voice"));
        Assert.True(Shown(Ui + "/Menu"));
    }

    [Fact]
    public void TheGiftListPagesTwelveAtATime()
    {
        Server.Stop();
        try
        {
            Run("click " + Ui + "/Menu/Gift");
            // With the server stopped the gift list stays empty and reads page 1 of 0. Next does
            // not move past it.
            Until(() => Text(Ui + "/GiftList/Page") == "1/0页");
            Run("click " + Ui + "/GiftList/Next");
            Assert.Equal("1/0页", Text(Ui + "/GiftList/Page"));
            Run("click " + Ui + "/GiftList/Close");
        }
        finally { Server.Start(Port); }
        OpenGiftList();
        Assert.Equal("1/2页", Text(Ui + "/GiftList/Page"));
        // Item11 on the first page means twelve items per page.
        Assert.True(Shown(Ui + "/GiftList/Item11"));
        Run("click " + Ui + "/GiftList/Next");
        Assert.Equal("2/2页", Text(Ui + "/GiftList/Page"));
        Assert.Equal("1000", Text(Ui + "/GiftList/Item1/Price"));
        // The second page has Item1 but no Item2, so the list holds 14 gifts.
        Assert.False(Shown(Ui + "/GiftList/Item2"));
        Run("click " + Ui + "/GiftList/Pre");
        Assert.Equal("1", Text(Ui + "/GiftList/Item0/Price"));
        Run("click " + Ui + "/GiftList/Close");
        Assert.True(Shown(Ui + "/Menu"));
    }

    [Fact]
    public void AGiftAboveTheBalanceOpensTheLowBalancePanel()
    {
        OpenGiftList();
        Run("click " + Ui + "/GiftList/Item0/Send");
        Assert.False(Shown(Ui + "/GiftList"));
        Run("click " + Ui + "/LowBalance/Recharge");
        Assert.True(Native("Unity_ShowPayController"));
        Run("click " + Ui + "/LowBalance/Close");
        Assert.False(Shown(Ui + "/LowBalance"));
        Assert.True(Shown(Ui + "/GiftList"));
        // Nothing is charged when the send is refused.
        Assert.Equal(0, Server.Balances.GetValueOrDefault(Self));
    }

    [Fact]
    public void ASentGiftIsChargedBroadcastAnimatedAndCounted()
    {
        Server.Balances[Self] = 10;
        OpenGiftList();
        Run("click " + Ui + "/GiftList/Item0/Send");
        // A balance of 10 drops to 9 after the gift of price 1.
        Until(() => Text(Ui + "/GiftList/Balance") == "账户余额：9");
        // The gift is broadcast to room 109's group through the native app.
        Assert.Contains(NativeApp.Calls, c => c.StartsWith("Unity_SendMessage {\"type\":\"GiftMessage\",\"groupId\":\"@TGS#2A109\""));
        Assert.Equal("送了一个鲜花", Text(Ui + "/GiftFeed/Gift(Clone)/GiftName"));
        // The first task counts the gift, and its top sender is the player's guest name.
        Until(() => Text(Ui + "/Tasks/Task0/Progress") == "进度：1/10");
        Assert.Equal("游客1000000", Text(Ui + "/Tasks/Task0/User0/Name"));
        Assert.Equal("1", Text(Ui + "/Tasks/Task0/User0/Count"));
    }

    [Fact]
    public void TheTaskPanelPagesTwoTasksAndMarksADoneOne()
    {
        // Tasks page two at a time: page 1 holds Task0 and Task1, page 2 only the third task.
        Until(() => Text(Ui + "/Tasks/Page") == "1/2页");
        Assert.Equal("掌声任务", Text(Ui + "/Tasks/Task1/Title"));
        Run("click " + Ui + "/Tasks/Next");
        Assert.Equal("啤酒任务", Text(Ui + "/Tasks/Task0/Title"));
        Assert.False(Shown(Ui + "/Tasks/Task1"));
        Run("click " + Ui + "/Tasks/Pre");
        Assert.Equal("1/2页", Text(Ui + "/Tasks/Page"));

        Server.Balances["2001"] = 10;
        // Five claps from 2001 complete the clap task.
        for (int i = 0; i < 5; i++) Backend("sendGift", "109", "2001", "&giftId=2");
        // The gift line then makes the room reload the task counts.
        Run(GiftLine("2001", "掌声"));
        Until(() => Text(Ui + "/Tasks/Task1/Progress") == "已完成：5/5");
        Assert.True(Shown(Ui + "/Tasks/Task1/Done"));
        Assert.Equal("小明", Text(Ui + "/Tasks/Task1/User0/Name"));
    }

    [Fact]
    public void PresetPhrasesPageThreeAtATimeAndAClickSendsOne()
    {
        Run("click " + Ui + "/Menu/Voice");
        Run("click " + Ui + "/Talk/Voice/Phrases");
        // Phrases page three at a time over three pages.
        Assert.Equal("1/3页", Text(Ui + "/Talk/Phrases/Page"));
        Assert.Equal("主播好", Text(Ui + "/Talk/Phrases/Item0/Text"));
        Run("click " + Ui + "/Talk/Phrases/Next");
        Run("click " + Ui + "/Talk/Phrases/Next");
        // The third page holds only one phrase.
        Assert.Equal("晚安", Text(Ui + "/Talk/Phrases/Item0/Text"));
        Assert.False(Shown(Ui + "/Talk/Phrases/Item1"));
        Run("click " + Ui + "/Talk/Phrases/Pre");
        Assert.Equal("风景真美", Text(Ui + "/Talk/Phrases/Item1/Text"));
        Run("click " + Ui + "/Talk/Phrases/Item1");
        Assert.Contains(NativeApp.Calls, c => c.StartsWith("Unity_SendMessage") && c.Contains("\\u98CE\\u666F\\u771F\\u7F8E"));
        Assert.EndsWith("风景真美</color>", Feed(Ui + "/Chat").Last());

        // After the Clear line the phrase list is empty.
        Run("IOS Clear");
        Run("click " + Ui + "/Talk/Phrases/Voice");
        Run("click " + Ui + "/Talk/Voice/Phrases");
        Run("click " + Ui + "/Talk/Phrases/Next");
        // Paging an empty phrase list stays on 1/1 and shows no item.
        Assert.Equal("1/1页", Text(Ui + "/Talk/Phrases/Page"));
        Assert.False(Shown(Ui + "/Talk/Phrases/Item0"));
    }

    [Fact]
    public void TheVisitorListPagesFiveAtATime()
    {
        // Waits for the first page's heads and the task logo, then lets late requests finish, so
        // the cleared request log holds only what paging causes.
        Until(() => Commands.Screen().Contains("/Visiters/Pic4: [4x4]") && Commands.Screen().Contains("/Task1/Logo: [4x4]"));
        Wait(0.5);
        Server.Requests.Clear();
        Run("click " + Ui + "/Visiters/Next");
        // The 13 members split into pages of 5, 5 and 3. Page 2 requests five heads and page 3
        // requests three.
        Until(() => Server.Requests.Count == 5);
        Assert.Equal(new[] { "2005", "2006", "2007", "2008", "2009" }, Heads());
        Server.Requests.Clear();
        Run("click " + Ui + "/Visiters/Next");
        Until(() => Server.Requests.Count == 3);
        Assert.Equal(new[] { "2010", "2011", "2012" }, Heads());
        // This Next happens on the last page. The log is cleared afterwards, so whatever it
        // requests is not checked.
        Run("click " + Ui + "/Visiters/Next");
        Server.Requests.Clear();
        Run("click " + Ui + "/Visiters/Pre");
        // Pre goes from the last page back to page 2 and loads its five heads again.
        Until(() => Server.Requests.Count == 5);
        Assert.Equal(new[] { "2005", "2006", "2007", "2008", "2009" }, Heads());
        Assert.Empty(Engine.Exceptions);
    }

    static string[] Heads()
    {
        // Strips the head path and extension and sorts the uids, so the order in which the
        // downloads arrive does not matter.
        return Server.Requests.Select(r => r.Replace("/pic/head/", "").Replace(".png", "")).OrderBy(r => r).ToArray();
    }

    [Fact]
    public void TheMenuHidesShowsAndRecenters()
    {
        Run("click " + Ui + "/Menu/Hide");
        // Hiding removes the whole main UI and sets the circle's auto-hide flag.
        Assert.False(Shown(Ui));
        Assert.True(Circle.isHideAuto);
        Run("click /VRLive/Reset/Show");
        Assert.True(Shown(Ui + "/Menu"));
        // Show brings back the menu and clears the auto-hide flag.
        Assert.False(Circle.isHideAuto);
        Run("head 10 30");
        Run("click /VRLive/Reset/Recenter");
        // Recenter resets the head rotation set by the head command.
        Assert.Equal(Quaternion.identity, Circle.HeadGo.transform.rotation);
    }

    [Fact]
    public void LeavingFromTheMenuQuitsTheGroupForTheVrMenu()
    {
        Run("click " + Ui + "/Menu/Exit");
        // Exiting from the menu quits the chat group and opens the VR menu scene.
        Assert.True(Native("Unity_QuitUserGroup @TGS#2A109"));
        Until(() => Shown("/VRMenu"));
    }

    [Fact]
    public void TheChatFeedKeepsFiveMessages()
    {
        Run("IOS Receive_StateMessage {\"type\":\"0\",\"state\":\"1\"}");
        for (int i = 1; i <= 7; i++) Run("IOS Receive_InputMessage 第" + i + "条");
        Assert.Equal(5, Feed(Ui + "/Chat").Count);
        Assert.EndsWith("第3条</color>", Feed(Ui + "/Chat")[0]);
    }
}
