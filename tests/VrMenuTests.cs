// The VR menu's categories and pages, and the video player.
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// The constructor opens the VR menu with type 1 and waits until all eight tiles of the first page
/// are titled and loading is hidden. Every test starts on category 0, page 1.
/// </summary>
public class VrMenuTests : Player
{
    const string Menu = "/VRMenu/Menu";

    public VrMenuTests()
    {
        Run(Init("1", "109"));
        Until(() => Text(Menu + "/List/Tile7/Title") == "全景视频8" && !Shown(Menu + "/Loading"));
    }

    /// <summary>
    /// The video player control that the VR menu's video panel uses.
    /// </summary>
    static MediaPlayerCtrl Media { get { return Find("/VRMenu").GetComponent<VrManager>().videoControlPanel.scrMedia; } }
    /// <summary>
    /// A category's title colour marks the chosen one: the chosen title is not white and the others
    /// are.
    /// </summary>
    static Color Title(int category) { return Find(Menu + "/Categories/Cat" + category + "/Title").GetComponent<Text>().color; }

    void Play(int tile)
    {
        Run("click " + Menu + "/List/Tile" + tile + "/Play");
        // The Pause button appearing marks that playback has begun.
        Until(() => Shown("/VRMenu/Player/Controls/Pause"));
    }

    [Fact]
    public void CategoriesAreTitledTheFirstIsChosenAndEachLoadsItsFirstPage()
    {
        Assert.Equal(new[] { "精选", "风景", "直播" }, Enumerable.Range(0, 3).Select(i => Text(Menu + "/Categories/Cat" + i + "/Title")));
        Assert.NotEqual(Color.white, Title(0));
        Assert.Equal(Color.white, Title(1));
        Run("click " + Menu + "/Categories/Cat1");
        Until(() => Text(Menu + "/List/Tile0/Title") == "风景1");
        Assert.Equal(Color.white, Title(0));
        Assert.NotEqual(Color.white, Title(1));
        // The second category fits on one page.
        Assert.Equal(" / 1", Text(Menu + "/Pager/AllPage"));
    }

    [Fact]
    public void TheTilesPageEightAtATimeAndCategory47ListsLiveRooms()
    {
        // The first category's ten videos make two pages of eight.
        Assert.Equal(" / 2", Text(Menu + "/Pager/AllPage"));
        Until(() => Commands.Screen().Contains(Menu + "/List/Tile7/Pic: [4x4]"));
        Run("click " + Menu + "/Pager/Next");
        Until(() => Text(Menu + "/List/Tile1/Title") == "全景视频10");
        Assert.Equal("2", Text(Menu + "/Pager/Page"));
        // Page 2 holds two videos, and the unused tiles get an empty title.
        Assert.Equal(string.Empty, Text(Menu + "/List/Tile2/Title"));
        Run("click " + Menu + "/Pager/Next");
        // Next on the last page stays on page 2.
        Assert.Equal("2", Text(Menu + "/Pager/Page"));
        Run("click " + Menu + "/Pager/Pre");
        Until(() => Text(Menu + "/List/Tile7/Title") == "全景视频8");
        Assert.Equal("1", Text(Menu + "/Pager/Page"));

        Run("click " + Menu + "/Categories/Cat2");
        Until(() => Text(Menu + "/List/Tile1/Title") == "山顶日出");
        // The live category's tiles carry a Live marker, and their cover images still load.
        Assert.True(Shown(Menu + "/List/Tile0/Live"));
        Until(() => Commands.Screen().Contains(Menu + "/List/Tile2/Pic: [4x4]"));
    }

    [Fact]
    public void APlayingVideoHasControlsTimeVolumeAndSeeking()
    {
        Run("click " + Menu + "/List/Tile1/Play");
        Assert.False(Shown(Menu));
        // The wait panel shows until playback starts and replaces the menu meanwhile.
        Assert.True(Shown("/VRMenu/Player/Wait"));
        Until(() => Shown("/VRMenu/Player/Controls/Pause"));
        Assert.False(Shown("/VRMenu/Player/Wait"));
        Assert.Equal("00:00:03", Text("/VRMenu/Player/Duration"));
        Assert.Equal("http://mms.vrvideo.example/video/501.mp4", Media.m_strFileName);
        Until(() => Text("/VRMenu/Player/Time") == "00:00:01");
        // At 00:00:01 of a three-second video, the progress slider is just above one third.
        Assert.True(Find("/VRMenu/Player/Progress").GetComponent<Slider>().value > 0.3f);

        Run("click /VRMenu/Player/Controls/Pause");
        Assert.Equal(MediaPlayerCtrl.MEDIAPLAYER_STATE.PAUSED, Media.GetCurrentState());
        Run("IOS Receive_BackVrPlayer");
        Assert.Equal(MediaPlayerCtrl.MEDIAPLAYER_STATE.PLAYING, Media.GetCurrentState());
        Run("click /VRMenu/Player/Controls/Pause");
        Run("click /VRMenu/Player/Controls/Play");
        Assert.Equal(MediaPlayerCtrl.MEDIAPLAYER_STATE.PLAYING, Media.GetCurrentState());

        Run("click /VRMenu/Player/Controls/OpenOption");
        // Four of the ten volume bars are lit when the options open.
        Assert.Equal(4, Enumerable.Range(0, 10).Count(i => Shown("/VRMenu/Player/Controls/Options/Volume" + i + "/Bar")));
        Run("click /VRMenu/Player/Controls/Options/Volume6");
        // Clicking Volume6 sets the native music volume and lights bars up to Volume6 only.
        Assert.Equal(10, NativeApp.MusicVolume);
        Assert.True(Shown("/VRMenu/Player/Controls/Options/Volume6/Bar"));
        Assert.False(Shown("/VRMenu/Player/Controls/Options/Volume7/Bar"));
        Run("click /VRMenu/Player/Controls/CloseOption");
        Assert.False(Shown("/VRMenu/Player/Controls/Options"));

        Run("click /VRMenu/Player/Controls/Pause");
        // The pitch of 14 points the gaze at the progress bar. Holding the gaze there seeks to a
        // position between 2100 and 2700 ms of the 3000 ms video.
        Run("head 0 14");
        Run("gaze /VRMenu/Player/Progress");
        Until(() => Media.GetSeekPosition() > 2000);
        Assert.InRange(Media.GetSeekPosition(), 2100, 2700);

        Run("click /VRMenu/Player/Controls/Back");
        Assert.True(Shown(Menu));
        Assert.False(Shown("/VRMenu/Player"));
    }

    [Fact]
    public void AtAVideosEndTheNextTileOfThePagePlaysThenTheMenu()
    {
        Run("click " + Menu + "/Pager/Next");
        // Page 2 is loaded so that Tile0's successor is the last tile of the list.
        Until(() => Text(Menu + "/List/Tile1/Title") == "全景视频10" && !Shown(Menu + "/Loading"));
        Play(0);
        // When Tile0's video ends, the next tile's file is loaded. The 6 s time-outs allow for
        // videos of about 3 s each.
        Until(() => Media.m_strFileName.EndsWith("509.mp4"), 6);
        // After the last tile of the page ends, the player closes and the menu returns.
        Until(() => Shown(Menu), 6);
        Assert.False(Shown("/VRMenu/Player"));
    }

    [Fact]
    public void ALiveTileEntersTheVrLiveRoom()
    {
        Run("click " + Menu + "/Categories/Cat2");
        Until(() => Text(Menu + "/List/Tile1/Title") == "山顶日出" && Shown(Menu + "/List/Tile1/Play"));
        Run("click " + Menu + "/List/Tile1/Play");
        Playing("/VRLive");
        // A live tile enters the VR room with its own lid, 110, instead of init's 109.
        Assert.Equal("110", Live.init_Info.lid);
        Assert.Equal("主播阿杰", Text("/VRLive/MainUI/Host/Name"));
    }

    [Fact]
    public void AFailedListRequestShowsTheTipPanel()
    {
        // Setting the button's id to 999 makes its list request fail, which opens the tip panel.
        Find(Menu + "/Categories/Cat1").GetComponent<VideoListBtn>().SetCID("999");
        Run("click " + Menu + "/Categories/Cat1");
        Until(() => Shown("/VRMenu/Tip"));
        Assert.Equal("网络连接失败，请检查网络后重试", Text("/VRMenu/Tip/Text"));
        Run("click /VRMenu/Tip/Close");
        Assert.False(Shown("/VRMenu/Tip"));
    }
}
