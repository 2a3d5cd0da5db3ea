// The portrait live room (scene 2), driven by the native app's lines.
using System.Linq;
using UnityEngine;
using Xunit;

public class PortraitRoomTests : Player
{
    [Fact]
    public void ThePortraitRoomShowsTheRoomChatGiftsVisitorsAndExits()
    {
        Run(Init("3", "109"));
        // The waiting text appears on the loading panel before the stream starts playing.
        Until(() => Text("/ShuPin/Loading/Content") == "请稍后，主播即将登场...");
        Playing("/ShuPin");
        Assert.Equal("主播小美", Text("/ShuPin/Host/Name"));
        // The player's own uid (Self) is placed first in the member list.
        Assert.Equal(Self, Live.memberList[0].uid);
        // The first task starts at 0 of 10.
        Until(() => Text("/ShuPin/Task/Title") == "鲜花任务" && Text("/ShuPin/Task/Progress") == "进度：0/10");

        // No join-state line has arrived yet, so this input is preceded by the join-failure
        // notice, which becomes the feed's first entry.
        Run("IOS Receive_InputMessage 你好");
        Run("IOS Receive_Message {\"type\":\"chat\",\"groupId\":\"@TGS#2A109\",\"userId\":\"2001\",\"userName\":\"小明\",\"userPic\":\"\",\"content\":\"主播好\"}");
        Run("IOS Receive_Message {\"type\":\"GiftMessage\",\"groupId\":\"@TGS#2A109\",\"Content\":{\"Nickname\":\"小明\",\"Uid\":\"2001\",\"Headpic\":\"\",\"GiftName\":\"鲜花\",\"GiftLogo\":\"\"}}");
        Run("IOS Receive_SysMessage {\"MsgType\":\"2\",\"Content\":{\"Title\":\"系统消息\",\"Text\":\"阿飞进入直播间\",\"uid\":\"2099\",\"nickname\":\"阿飞\",\"headpic\":\"p\"}}");
        // Each feed line looks like "<color=#33ccff>游客1000000</color> <color=#ffffff>你好</color>".
        // Splitting on '>' gives five parts, part 3 is "你好</color", and the Replace strips the
        // "</color" tag, leaving just the message text.
        Assert.Equal(new[] { "加入聊天室失败，请重新进入直播间！！！", "你好", "主播好", "送了1个鲜花", "阿飞进入直播间" },
            Feed("/ShuPin/Chat").Select(line => line.Split('>')[3].Replace("</color", "")));
        // The gift feed wording ("一个") differs from the chat wording ("1个") for the same gift.
        Assert.Equal("送了一个鲜花", Text("/ShuPin/GiftFeed/Gift(Clone)/GiftName"));
        // A visitor announced by a system message moves to the front of the member list.
        Assert.Equal("2099", Live.memberList[0].uid);

        // Clearing the recorded native calls means the next assertion sees only the calls made by
        // leaving.
        NativeApp.Reset();
        Run("IOS ClickBackButton x");
        Until(() => Shown("/Roam"));
        Assert.Equal(new[] { "Unity_QuitUserGroup @TGS#2A109" }, NativeApp.Calls);
        Assert.Empty(Engine.Exceptions);
    }

    [Fact]
    public void TheSingleTaskIsTheFirstOpenOneElseTheLast()
    {
        // Sender 2001 can afford ten gift-1 sends, which fills the first task (0/10 becomes
        // 10/10).
        Server.Balances["2001"] = 100;
        for (int i = 0; i < 10; i++) Backend("sendGift", "109", "2001", "&giftId=1");
        // This 2002 send happens before 2002 has any balance, and it is not counted: progress
        // below ends at 1/5, not 2/5.
        Backend("sendGift", "109", "2002", "&giftId=2");
        Server.Balances["2002"] = 2;
        Backend("sendGift", "109", "2002", "&giftId=2");
        // Entering only after the sends means the task panel is built from the backend's current
        // counts.
        Enter("/ShuPin");
        Until(() => Text("/ShuPin/Task/Title") == "掌声任务");
        Assert.Equal("进度：1/5", Text("/ShuPin/Task/Progress"));
        Assert.Equal("小红", Text("/ShuPin/Task/User0/Name"));
        Assert.Equal("1", Text("/ShuPin/Task/User0/Count"));

        // Four more claps bring the clap task to 5/5, and three beers fill the beer task.
        for (int i = 0; i < 4; i++) Backend("sendGift", "109", "2001", "&giftId=2");
        for (int i = 0; i < 3; i++) Backend("sendGift", "109", "2001", "&giftId=3");
        // A gift line from the group makes the room reload the tasks. With every task complete,
        // the last task is shown as done.
        Run("IOS Receive_Message {\"type\":\"GiftMessage\",\"groupId\":\"@TGS#2A109\",\"Content\":{\"Nickname\":\"小明\",\"Uid\":\"2001\",\"Headpic\":\"\",\"GiftName\":\"啤酒\",\"GiftLogo\":\"\"}}");
        Until(() => Text("/ShuPin/Task/Title") == "啤酒任务");
        Assert.Equal("已完成：3/3", Text("/ShuPin/Task/Progress"));
        Assert.True(Shown("/ShuPin/Task/Done"));
    }

    [Fact]
    public void AFailedJoinShowsThePromptWithRetryAndClose()
    {
        Enter("/ShuPin");
        // Join state "0" opens the prompt with the retry text.
        Run("IOS Receive_StateMessage {\"type\":\"0\",\"state\":\"0\"}");
        Assert.Equal("加入聊天室失败，请重试", Text("/ShuPin/JoinPrompt/Content"));
        NativeApp.Reset();
        Run("click /ShuPin/JoinPrompt/Retry");
        Assert.Equal(new[] { "Unity_SendUserGroup @TGS#2A109" }, NativeApp.Calls);
        // A retry resends the group join and hides the Retry button until a result arrives.
        Assert.False(Shown("/ShuPin/JoinPrompt/Retry"));
        Run("IOS Receive_StateMessage {\"type\":\"0\",\"state\":\"1\"}");
        Assert.False(Shown("/ShuPin/JoinPrompt"));
        // A successful join closes the prompt and appends a success line to the feed.
        Assert.EndsWith("加入聊天室成功</color>", Feed("/ShuPin/Chat").Last());

        Run("IOS Receive_StateMessage {\"type\":\"0\",\"state\":\"0\"}");
        Run("click /ShuPin/JoinPrompt/Close");
        Assert.False(Shown("/ShuPin/JoinPrompt"));
    }

    [Fact]
    public void AnUnknownRoomShowsItsMessageOnTheLoadingPanel()
    {
        Run(Init("3", "999"));
        Until(() => Text("/ShuPin/Loading/Content") == "直播间不存在");
        // Reload first shows the waiting text, then the same unknown-room message again once the
        // reply arrives.
        Run("click /ShuPin/Loading/Reload");
        Until(() => Text("/ShuPin/Loading/Content") == "请稍后，主播即将登场...");
        Until(() => Text("/ShuPin/Loading/Content") == "直播间不存在");
        // The portrait room never turns VR mode on, even after the error.
        Assert.False(PersistentManager<Manager>.Instance.CarVr.VRModeEnabled);
    }
}
