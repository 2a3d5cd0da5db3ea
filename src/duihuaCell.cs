/*
 * Fills a chat row with a colored title and content, and loads the sender's head picture.
 */
using UnityEngine;
using UnityEngine.UI;
public class duihuaCell : MonoBehaviour {
    public Text lb_title;
    public Text lb_Content;
    public Image HeadPic;
    bool isBeginHide=false;
    float elapsedTime=0;
    float waitTime = 10f;
    public void SetMessage(ChatMessageStruce info)
    {
        // Each color is placed after a "#" inside a Unity rich-text color tag, so it must be a hex
        // code without the "#".
        lb_title.text = "<color=#" + info.titleColor + ">" + info.title_value + "</color>";
       
        lb_Content.text = "<color=#" + info.contentColor + ">" + info.content_value + "</color>";
        PersistentManager<WWWManager>.Instance.SetAsyncImage(HeadPic, info.headPic);
        isBeginHide = true;
    }
}
