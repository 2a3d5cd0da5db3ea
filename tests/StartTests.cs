// The native app opens each scene, leaves it, and enters the VR live room.
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// These tests check how each init type opens its scene, how each scene is left, and how the room
/// entry reacts to error replies.
/// </summary>
public class StartTests : Player
{
    [Theory]
    [InlineData("1", "/VRMenu", 3)]
    [InlineData("2", "/VRLive", 1)]
    [InlineData("3", "/ShuPin", 2)]
    public void PlayerInitOpensTheSceneOfItsType(string type, string root, int scene)
    {
        // Lid 110 is passed so the test can tell which init types store it.
        Run(Init(type, "110"));
        Manager manager = PersistentManager<Manager>.Instance;
        // These checks run before any frame. Type 1 shows the download panel in landscape; types 2
        // and 3 show the wait panel in portrait, and type 3 also shows the portrait wait panel.
        Assert.Equal(type == "1", manager.Downloading.activeSelf);
        Assert.Equal(type != "1", manager.PanelWait.activeSelf);
        Assert.Equal(type == "3", manager.PanelShuPinWait.activeSelf);
        Assert.Equal(type == "1" ? ScreenOrientation.LandscapeLeft : ScreenOrientation.Portrait, Screen.orientation);
        Until(() => Shown(root));
        Assert.Equal(scene, manager.scenceNum);
        // Once the scene has loaded, type 2 turns to landscape and type 3 stays in portrait.
        Until(() => Screen.orientation == (type == "3" ? ScreenOrientation.Portrait : ScreenOrientation.LandscapeLeft));
        // Type 1 leaves lid at 109, the value init_Info keeps when it is not overwritten (see the
        // next test). Only the room types store the 110 they were given.
        Assert.Equal(type == "1" ? "109" : "110", Live.init_Info.lid);
        Assert.Equal("t", Live.init_Info.token);
        // VR mode ends on for types 1 and 2 and off for type 3.
        Until(() => manager.CarVr.VRModeEnabled == (type != "3"));
    }

    [Fact]
    public void PlayerInitMissingAKeyThrowsBeforeWritingInitInfo()
    {
        // This line has no token key.
        Run("IOS Receive_playerInit {\"type\":\"2\",\"value\":{\"pcode\":\"9\",\"version\":\"2.2\",\"devid\":\"d\",\"useruid\":\"5\",\"lid\":\"110\"}}");
        // Reading the missing key throws exactly one KeyNotFoundException.
        Assert.IsType<System.Collections.Generic.KeyNotFoundException>(Engine.Exceptions.Single());
        // pcode and lid keep their earlier values, so the throw happens before any field of
        // init_Info is written.
        Assert.Equal("100210000", Live.init_Info.pcode);
        Assert.Equal("109", Live.init_Info.lid);
        Wait(0.2);
        // After the failed init the player stays in the Roam scene.
        Assert.True(Shown("/Roam"));
    }

    [Fact]
    public void DismissingTheHudAsksTheNativeAppToDismissIt()
    {
        Run("IOS UnityDismissHUD");
        Assert.True(Native("Unity_DismissHUD"));
        // Dismissing the HUD sends only the dismiss call, never the show call.
        Assert.False(Native("Unity_ShowHUD"));
    }

    [Fact]
    public void ExitAndTheBackButtonLeaveEachScene()
    {
        Run(Init("1", "109"));
        Until(() => Shown("/VRMenu"));
        Run("gui back");
        Until(() => Shown("/Roam"));
        // Leaving the menu with the back gui also tells the native app to dismiss its VR
        // controller.
        Assert.True(Native("Unity_DissmisVRShowController"));

        NativeApp.Reset();
        Run("IOS ClickBackButton x");
        // The back button in Roam itself still sends the dismiss call, and the scene number stays
        // 0.
        Until(() => Native("Unity_DissmisVRShowController"));
        Assert.Equal(0, PersistentManager<Manager>.Instance.scenceNum);

        Enter("/VRLive");
        NativeApp.Reset();
        Run("IOS ClickBackButton x");
        Until(() => Shown("/Roam"));
        // Leaving a VR room quits its chat group before dismissing. The array comparison also
        // checks that order and that no other call was made.
        Assert.Equal(new[] { "Unity_QuitUserGroup @TGS#2A109", "Unity_DissmisVRShowController" }, NativeApp.Calls);

        Run(Init("1", "109"));
        Until(() => Shown("/VRMenu"));
        Run("IOS Receive_Exit");
        Until(() => Shown("/Roam"));
        // Receive_Exit returns to Roam and clears the iOS back-button flag.
        Assert.False(PersistentManager<IOS>.Instance.ShowBackButton);
    }

    [Fact]
    public void EnteringTheVrRoomShowsItsHostVisitorsAndStream()
    {
        Enter("/VRLive");
        Assert.Equal("主播小美", Text("/VRLive/MainUI/Host/Name"));
        Assert.Equal("121人在看", Text("/VRLive/MainUI/Host/Online"));
        Assert.Equal(Self, Live.memberList[0].uid);
        // The member list holds 13 entries with Self first.
        Assert.Equal(13, Live.memberList.Count);
        // Pic4 reporting a filled texture means the fifth visitor head has downloaded.
        Until(() => Commands.Screen().Contains("/VRLive/MainUI/Visiters/Pic4: [4x4]"));
        Assert.True(Native("Unity_SendUserGroup @TGS#2A109"));
        // The task panel shows page 1 of 2 and the chat list holds 7 entries once the room data
        // has arrived.
        Until(() => Text("/VRLive/MainUI/Tasks/Page") == "1/2页" && Live.NormalChatList.Count == 7);
        Assert.Empty(Engine.Exceptions);
    }

    [Fact]
    public void AnUnknownRoomShowsItsMessageWithReload()
    {
        Run(Init("2", "999"));
        Until(() => Text("/VRLive/Loading/Content") == "直播间不存在");
        // An unknown room offers Reload.
        Assert.True(Shown("/VRLive/Loading/Reload"));
        Run("click /VRLive/Loading/Reload");
        // Reload switches the loading panel back to the waiting text.
        Until(() => Text("/VRLive/Loading/Content") == "请稍后，主播即将登场...");
    }

    [Fact]
    public void ARoomThatIsNotLiveShowsItsMessageWithoutReload()
    {
        Run(Init("2", "111"));
        Until(() => Text("/VRLive/Loading/Content") == "主播暂时不在，请稍后再来");
        // A room that is not live gets no Reload button.
        Assert.False(Shown("/VRLive/Loading/Reload"));
    }

    [Fact]
    public void ANoReplyInTimeShowsTheNetworkMessageWithReload()
    {
        PersistentManager<WWWManager>.Instance.waitTime = 0.05f;
        Run(Init("2", "109"));
        Until(() => Text("/VRLive/Loading/Content") == "网络连接超时，请检查网络后重试");
        Assert.True(Shown("/VRLive/Loading/Reload"));
    }
}
