using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Remembers the page of tiles that a video was started from, and plays the next on-demand tile of
/// that page when a video ends.
/// </summary>
public class PrepareVideoList : MonoBehaviour
{
    public VideoControl videoControl;
    public int page;
    public int cid;
    int index;
    List<VideoPanel> videoPanel = new List<VideoPanel>();

    public void InitPreparePageInfo(int page, int cid)
    {
        this.page = page;
        this.cid = cid;
    }
    public void InitPrepare(int index, List<VideoPanel> videoPanel)
    {
        this.index = index;
        this.videoPanel = videoPanel;
    }
    /// <summary>
    /// Tiles of the page are the ones listening for a click; live tiles are skipped. After the
    /// last one the player goes back to the menu.
    /// </summary>
    public void PlayeNextVideo()
    {
        for (index++; index < videoPanel.Count; index++)
        {
            if (videoPanel[index].acPlayVideo != null && !videoPanel[index].isLiveVideo)
            {
                videoControl.PlayeVideo(videoPanel[index].url);
                return;
            }
        }
        videoControl.Click();
    }
}
