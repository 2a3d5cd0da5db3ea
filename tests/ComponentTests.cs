// The gaze pointer and the other components.
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ComponentTests : Player
{
    /// <summary>
    /// Reads whether the reticle's circle object is active. The head-angle test uses this as the
    /// circle's visibility.
    /// </summary>
    static bool CircleShown { get { return Circle.circle.activeSelf; } }

    [Fact]
    public void GazingAtAButtonClicksItOnceAfterLoadTime()
    {
        Run(Init("1", "109"));
        Until(() => Shown("/VRMenu/Menu/Categories/Cat1"));
        int clicks = 0;
        // The listener is attached only after the category button exists, so the counter sees
        // clicks caused by the gaze and none caused by init.
        Find("/VRMenu/Menu/Categories/Cat1").GetComponent<Button>().onClick.AddListener(() => clicks++);
        Run("gaze /VRMenu/Menu/Categories/Cat1");
        // At 0.6 s of steady gaze no click has fired yet, although the load circle is already
        // running.
        Wait(0.6);
        Assert.Equal(0, clicks);
        Assert.True(Circle.GvrReticlePointerLoadCircle.enabled);
        // After a further 1.5 s (2.1 s in all) exactly one click has fired. So the load time lies
        // between 0.6 s and 2.1 s, and a held gaze does not click a second time inside that
        // window.
        Wait(1.5);
        Assert.Equal(1, clicks);
        Until(() => Text("/VRMenu/Menu/List/Tile0/Title") == "风景1");
        Run("gaze /VRMenu/Menu/Categories/Cat0");
        Until(() => Text("/VRMenu/Menu/List/Tile0/Title") == "全景视频1");
        // Clearing the gaze target turns the load circle off within one 0.1 s wait.
        Run("gaze none");
        Wait(0.1);
        Assert.False(Circle.GvrReticlePointerLoadCircle.enabled);
    }

    [Fact]
    public void TheCircleHidesByHeadAngleAfterAPanelClosesOrTheMenuHides()
    {
        Enter("/VRLive");
        Run("click /VRLive/MainUI/Menu/Gift");
        Until(() => Shown("/VRLive/MainUI/GiftList"));
        Assert.True(CircleShown);
        Run("click /VRLive/MainUI/GiftList/Close");
        Wait(0.1);
        // Closing the gift panel hides the circle even though the head has not moved.
        Assert.False(CircleShown);
        // Only a head turn brings the circle back after the panel closes.
        Run("head 0 -60");
        Wait(0.1);
        Assert.True(CircleShown);

        Run("head 0 0");
        // The flag is cleared before the menu is hidden. After that, the first head angle decides
        // visibility: (30, 40) shows the circle and (-30, 40) hides it again.
        Circle.isHideAutoOpen = false;
        Run("click /VRLive/MainUI/Menu/Hide");
        Wait(0.1);
        Assert.False(CircleShown);
        Run("head 30 40");
        Wait(0.1);
        Assert.True(CircleShown);
        Run("head -30 40");
        Wait(0.1);
        Assert.False(CircleShown);
    }

    [Fact]
    public void TheLiveListBuildsAPanelWithACoverForEachLiveRoomOrShowsTheTip()
    {
        Run(Init("1", "109"));
        // The "[4x4]" entry in the screen listing means the cover image has been filled, so this
        // waits for the cover download and not just the panel.
        Until(() => Commands.Screen().Contains("/VRMenu/Menu/LiveList/Live panel1: [4x4]"));
        Assert.False(Shown("/VRMenu/Menu/LiveList/Live panel2"));

        // Stopping the static server makes the next list request fail. The finally block restarts
        // it on the same Port because every later test shares this server.
        Server.Stop();
        try
        {
            Run(Init("1", "109"));
            Until(() => Shown("/VRMenu/Tip"));
            Wait(0.5);
            Assert.Equal("网络连接失败，请检查网络后重试", Text("/VRMenu/Tip/Text"));
            // The failed request must lead to the tip text without any engine exception.
            Assert.Empty(Engine.Exceptions);
        }
        finally { Server.Start(Port); }
    }

    [Theory]
    [InlineData("image/png")]
    [InlineData("image/x-png")]
    public void LoadImageFillsItsImagesFromAPageOfTheVideoList(string type)
    {
        Server.PictureType = type;
        Run("gui 开始加载图片");
        // Waits until the eighth image (Img7) reports a filled texture.
        Until(() => Commands.Screen().Contains("/Roam/Pictures/Img7: [4x4]"));
    }

    [Fact]
    public void Test1DownloadsAPictureAndStartsTheAnimation()
    {
        Run("gui 下载图片");
        Until(() => Commands.Screen().Contains("/Roam/Test/Image: [4x4]"));
        Run("gui 动画系统");
        // One short wait lets frames run so the Animator bool is set.
        Wait(0.05);
        Assert.True(Find("/Roam/Test/Big").GetComponent<Animator>().GetBool("Play"));
    }

    [Fact]
    public void TheBackKeyQuitsAndForwardsOnBackPressed()
    {
        Run("key Escape");
        Wait(0.05);
        Assert.True(Engine.QuitRequested);
        // The back key must both request a quit and forward onBackPressed to the native side.
        Assert.True(Native("onBackPressed"));
    }

    [Fact]
    public void ResetGyroControllerResetsTheGyro()
    {
        Find("TelvaliaSDK").transform.rotation = Quaternion.Euler(20, 30, 0);
        // The command runs with no frame in between, so the rotation is reset synchronously by the
        // call itself.
        Run("TelvaliaSDK ResetGyroController");
        Assert.Equal(Quaternion.identity, Find("TelvaliaSDK").transform.rotation);
    }

    [Fact]
    public void TheLoadingSpinnerTurns()
    {
        Run(Init("1", "109"));
        Until(() => Shown("/VRMenu/Menu/Loading/Spinner"));
        Transform spinner = Find("/VRMenu/Menu/Loading/Spinner").transform;
        Quaternion before = spinner.rotation;
        // The one-second time-out requires the spinner to have turned within that second.
        Until(() => !spinner.rotation.Equals(before), 1);
    }
}
