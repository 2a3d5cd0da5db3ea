/*
 * One visitor avatar in the live room. It stores the visitor's id, nickname and picture address,
 * and shows the picture. A click passes these, with the current user's enForbid flag, to acDetail.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
public class VisiterHead : MonoBehaviour {

    public Image pic;
    public int uid;
    public string nickname;
    public string headpic;
    /// <summary>
    /// The arguments are: uid, nickname, picture address and the current user's enForbid value,
    /// read at click time.
    /// </summary>
    public System.Action<int,string,string, bool> acDetail;
    public void InitVisiterInfo(int uid ,string nickname ,string headPic)
    {
        PersistentManager<WWWManager>.Instance.SetAsyncImage(pic, headPic);
        this.uid = uid;
        this.nickname = nickname;
        this.headpic = headPic;
    }
    void OnEnable()
    {
        this.gameObject.GetComponent<Button>().onClick.AddListener(Detail);
    }
    void OnDisable()
    {
        this.gameObject.GetComponent<Button>().onClick.RemoveListener(Detail);
    }
    void Detail()
    {
        if (acDetail != null)
        {
            acDetail(uid,nickname,headpic,PersistentManager<LiveManager>.Instance.user_Info.enForbid);
        }
    }
}
