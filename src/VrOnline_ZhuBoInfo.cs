/*
 * Shows a host's picture, name, uid and viewer count. While enabled, SetOnline is subscribed to
 * LiveManager's acOnlineNum, so the count follows live updates.
 */
using UnityEngine;
using UnityEngine.UI;
public class VrOnline_ZhuBoInfo : MonoBehaviour {
    public Image HeadPic;
    public Text name;
    public Text onlineNum;
    public Button btnMasterInfo;
    public int uid = 0;
    public void SetMasterInfo(string headPic,string name,string onlineNum,int uid)
    {
        PersistentManager<WWWManager>.Instance.SetAsyncImage(HeadPic, headPic);
        this.name.text = name;
        this.onlineNum.text = onlineNum + "人在看";
        this.uid = uid;
    }
    void OnEnable()
    {
        PersistentManager<LiveManager>.Instance.acOnlineNum += SetOnline;
    }
    void OnDisable()
    {
        // Unsubscribing here means a disabled panel stops receiving counts and is not subscribed
        // twice after re-enabling.
        PersistentManager<LiveManager>.Instance.acOnlineNum -= SetOnline;
    }
    public void SetOnline(string value)
    {
        onlineNum.text = value + "人在看";
    }
}
