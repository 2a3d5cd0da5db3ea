/*
 * Shows one gift notice. Init loads the pictures and texts and slides the object 3.4 units along x
 * over 0.5 s. When the slide ends, Update counts 2.5 s and then calls hid. hid fades every element
 * out, reports id through acId and destroys the object.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
public class giftNotic : MonoBehaviour {
    public int id;
    public Image userPic;
    public Image GiftLogo;
    public Image num;
    public Image Bg;
    public Text Username;
    public Text giftName;
    bool isBeginHide=false;
    float elapsedTime=0;
    float waitTime = 2.5f;
    public System.Action<int> acId;
    public void Init(VisiterSendGiftInfo info)
    {
        PersistentManager<WWWManager>.Instance.SetAsyncImage(userPic, info.Headpic);
        PersistentManager<WWWManager>.Instance.SetAsyncImage(GiftLogo, info.GiftLogo);
        Username.text = info.Nickname;
        giftName.text = "送了一个"+info.GiftName;
        // SetRelative makes (3.4, 0, 0) an offset from the current position, not a world point.
        gameObject.transform.DOMove(new Vector3(3.4f, 0, 0), 0.5f).SetEase(Ease.OutCubic).SetRelative().OnComplete(delegate()
        {
            isBeginHide = true;
            Debug.Log("移动完毕事件");
        });
    }
    void hid()
    {
        userPic.DOFade(0, 1.5f).SetAutoKill(false).Play();
        GiftLogo.DOFade(0, 1.5f).SetAutoKill(false).Play();
        num.DOFade(0, 1.5f).SetAutoKill(false).Play();
        Bg.DOFade(0, 1.5f).SetAutoKill(false).Play();
        Username.DOFade(0, 1.5f).SetAutoKill(false).Play();
        // The name fade takes 0.75 s, shorter than the 1.5 s of the others, so this callback and
        // Destroy run while those fades are still in progress.
        giftName.DOFade(0, 0.75f).SetAutoKill(false).Play().OnComplete(delegate()
        {
            if (acId!=null)
            {
                acId(id);
            }
            Destroy(this.gameObject);
            userPic = null;
            GiftLogo = null;
            Bg = null;
            Resources.UnloadUnusedAssets();
            System.GC.Collect();
            Debug.Log("移动完毕事件");
        });
    }
    void Update()
    {

        if (isBeginHide)
        {
            elapsedTime += Time.deltaTime;
            if (elapsedTime >= waitTime)
            {
                // Clearing the flag first makes hid run only once per slide.
                isBeginHide = false;
                hid();
            }
        }
    }

}
