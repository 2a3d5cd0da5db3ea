/*
 * One participant row: a picture, a name and a count badge, each set separately by the panel that
 * owns the row.
 */
using UnityEngine;
using UnityEngine.UI;

public class UserCommen : MonoBehaviour
{
    public Image Pic;
    public Text name;
    public GameObject countBg;
    public Text count;
    public int id;
    /// <summary>
    /// Holds the last picture address that was requested; the same address again only re-shows the
    /// image and skips the download.
    /// </summary>
    public string prePic  = string.Empty;
    public void SetPic(string pic)
    {
        Pic.gameObject.SetActive(true);
        if (pic != null && !pic.Equals(prePic))
        {
            PersistentManager<WWWManager>.Instance.SetAsyncImage(Pic, pic);
            prePic = pic;
        }
    }
    /// <summary>
    /// Null leaves the previous name in place; an empty string clears it.
    /// </summary>
    public void SetName(string name)
    {
        if (name != null)
        {
            this.name.text = name;
        }
    }
    /// <summary>
    /// Only a non-null count writes the text and shows the badge. Null leaves both as they were,
    /// including a badge left hidden by the panel's SetDefaultState.
    /// </summary>
    public void SetCount(string count)
    {
        if (count != null)
        {
            this.count.text = count;
            countBg.gameObject.SetActive(true);
        }
    }
    public void SetId(int id)
    {
        this.id = id;
    }
}
