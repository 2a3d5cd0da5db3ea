/*
 * One channel button in the video list. Clicking it parses its stored channel id and asks
 * GetVideoList to load page 0 of that channel. It also marks itself as selected through a sprite
 * swap.
 */
using UnityEngine;
using UnityEngine.UI;

public class VideoListBtn : MonoBehaviour
{
    public Text listTitle;
    /// <summary>
    /// Kept as text and parsed on click, so it must hold an integer by then or int.Parse throws.
    /// </summary>
    public string cid = string.Empty;
    public GetVideoList go;
    public void SetTitle(string title)
    {
        if (listTitle != null)
        {
            listTitle.text = title;
        }
        else
        {
            Debug.LogError("XXXX  listTitle = null !! ");
        }
    }
    public void SetCID(string cid)
    {
        this.cid = cid;
    }
    void Start()
    {
        gameObject.GetComponent<Button>().onClick.AddListener(Click);
    }
    public void Click()
    {
        go.getCategoryId(int.Parse(cid),0,true);
        SetImageChoice();
    }
    /// <summary>
    /// The two sprites are loaded by name from a Resources folder; if a name is missing,
    /// overrideSprite becomes null.
    /// </summary>
    public void SetImageNormal()
    {
        listTitle.color = Color.white;
        gameObject.GetComponent<Image>().overrideSprite = Resources.Load("pindao", typeof(Sprite)) as Sprite;
    }
    public void SetImageChoice()
    {
        listTitle.color = new Color(0.086f,0.117f,0.18f);
        gameObject.GetComponent<Image>().overrideSprite = Resources.Load("pindao-2", typeof(Sprite)) as Sprite;
    }
}
