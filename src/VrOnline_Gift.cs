/*
 * One incoming gift notice showing the sender's picture and name, and the gift's logo and name.
 * Init fills it and starts a countdown. Update adds frame time until waitTime is reached, then
 * shrinks the notice to zero height. After the shrink it drops its image references and asks Unity
 * to unload unused assets and run a garbage collection.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
public class VrOnline_Gift : MonoBehaviour
{
    public int id;
    public Image userPic;
    public Image GiftLogo;
    public Image num;
    public Image Bg;
    public Text Username;
    public Text giftName;
    //等待时间
    private float waitTime = 10;
    //是否开启 消失倒计时
    private bool isBeginHide;
    private float elapsedTime;
    public System.Action<int> acId;
    public void Init(VisiterSendGiftInfo info)
    {
        PersistentManager<WWWManager>.Instance.SetAsyncImage(userPic, info.Headpic);
        PersistentManager<WWWManager>.Instance.SetAsyncImage(GiftLogo, info.GiftLogo);
        Username.text = info.Nickname;
        giftName.text = "送了一个" + info.GiftName;
        isBeginHide = true;
    }
    // Update is called once per frame
    void Update()
    {
        if (isBeginHide)
        {
            elapsedTime += Time.deltaTime;
            if (elapsedTime >= waitTime)
            {
                // Shrinks the height to 0 over 1 s with a cubic ease-out. The object stays active
                // at zero scale, and the image fields are left null afterwards.
                gameObject.transform.DOScaleY(0, 1).SetEase(Ease.OutCubic).Play().OnComplete(() =>
                {
                    userPic = null;
                    GiftLogo = null;
                    num = null;
                    Bg = null;
                    Resources.UnloadUnusedAssets();
                    System.GC.Collect();
                });
                // Cleared at once so the tween starts only on the frame the wait runs out.
                isBeginHide = false;
            }
        }
    }
}
