/*
 * One video tile with a picture, a title and a play button. The play button passes the tile's
 * stored address, live flag, id and index to whoever set acPlayVideo.
 */
using UnityEngine;
using UnityEngine.UI;


public class VideoPanel : MonoBehaviour
{
    public string title_str = string.Empty;
    public GameObject title;
    public GameObject pic;
    public GameObject playBtn;
    public string url;
    public int index;
    public bool isLiveVideo;
    public int vid;
    public string lbtitle;
    /// <summary>
    /// The arguments are, in order: url, isLiveVideo, vid and index.
    /// </summary>
    public System.Action<string, bool, int, int> acPlayVideo;

    public void InitVideoList( bool isActive)
    {
        pic.SetActive(isActive);
        title.SetActive(isActive);
    }
    void OnEnable()
    {
         playBtn.GetComponent<Button>().onClick.AddListener(Click);
    }
    void OnDisable()
    {
        playBtn.GetComponent<Button>().onClick.RemoveListener(Click);
    }
    public void Click()
    {
        // Without a handler, a click does nothing.
        if (acPlayVideo != null)
        {
            acPlayVideo(url, isLiveVideo, vid,index);
        }
    }
}
