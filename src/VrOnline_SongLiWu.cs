/*
 * Shows gift notifications one at a time from a queue. SendGiftSave queues a gift and starts
 * playback only when the queue was empty. SendGiftFromQueue spawns a copy of the template for the
 * gift at index 0, slides older notifications up, and grows the new one to full height over one
 * second. When that grow finishes, the front entry is removed and the next one is played, so the
 * queue head stays in place while its notification animates.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;
using System.Collections.Generic;
public class VrOnline_SongLiWu : MonoBehaviour {
    public VrOnline_Gift vrOnlinegiftModel;

    ArrayList giftQueue = new ArrayList();

    public List<VrOnline_Gift> giftContent = new List<VrOnline_Gift>();

    /// <summary>
    /// 调用对方发送礼物
    /// </summary>
    /// <param name="value"></param>
    /// <param name="isMe">true 为自己</param>
    public void SendGiftSave(VisiterSendGiftInfo value, bool isMe)
    {
        // An empty queue means nothing is playing, so this gift is queued and shown at once.
        if (giftQueue.Count == 0)
        {
            giftQueue.Add(value);
            SendGiftFromQueue();
            return;

        }
        else
        {
            if (isMe)
            {
                // The sender's own gift goes to index 1, right behind the gift now playing, so it
                // is shown next, ahead of other people's waiting gifts.
                giftQueue.Insert(1, value);
                return;
            }
            else
            {
                giftQueue.Add(value);
            }
        }
    }
    public void SendGiftFromQueue()
    {
        VrOnline_Gift tempItem = Instantiate(vrOnlinegiftModel.gameObject).GetComponent<VrOnline_Gift>();
        tempItem.gameObject.SetActive(true);
        tempItem.transform.SetParent(vrOnlinegiftModel.gameObject.transform.parent);
        // Starts at zero height; the relative DOScaleY below adds 1, so the notification ends at
        // full height.
        tempItem.transform.localScale = new Vector3(1,0, 1);
        tempItem.transform.localPosition = vrOnlinegiftModel.gameObject.transform.localPosition;
        
        tempItem.Init((VisiterSendGiftInfo)giftQueue[0]);


        foreach (VrOnline_Gift item in giftContent)
        {
            if (item != null)
            {
                item.gameObject.transform.DOMove(new Vector3(0,100,0), 1f).SetEase(Ease.OutCubic).SetRelative(true).OnComplete(() =>
                {
                });
            }
        }
        tempItem.gameObject.transform.DOScaleY(1f, 1f).SetEase(Ease.OutCubic).SetRelative(true).OnComplete(() =>
        {
            giftQueue.RemoveAt(0);
            if (giftQueue.Count != 0)
            {
                SendGiftFromQueue();
            }
        });



        giftContent.Add(tempItem);
        // When a fifth notification is added, the oldest one shrinks over 0.6 seconds, its
        // references are cleared, and then it is destroyed and removed from the list.
        if (giftContent.Count == 5)
        {
            giftContent[0].gameObject.transform.DOScaleY(0, 0.6f).SetEase(Ease.OutCubic).Play().OnComplete(() =>
            {
                giftContent[0].userPic = null;
                giftContent[0].GiftLogo = null;
                giftContent[0].num = null;
                giftContent[0].Bg = null;
                Destroy(giftContent[0].gameObject);
                giftContent.RemoveAt(0);
                Resources.UnloadUnusedAssets();
                System.GC.Collect();
            });
        }
    }
}
