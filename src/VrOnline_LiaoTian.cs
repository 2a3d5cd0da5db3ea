/*
 * Adds each incoming chat message as a new copy of the messageUIModel template, placed under the
 * same parent at the template's position and rotation. Every earlier message is shifted up by 100
 * world units. At most five copies are kept: when a sixth is added, the oldest is destroyed, its
 * HeadPic is cleared, and unused assets are unloaded before a garbage collection.
 */
using UnityEngine;
using DG;
using DG.Tweening;
using System.Collections.Generic;

public class VrOnline_LiaoTian : MonoBehaviour
{
    public duihuaCell messageUIModel;

    public List<duihuaCell> giftContent = new List<duihuaCell>();


    public void MessageShow(ChatMessageStruce info)
    {
        Debug.LogError("-------------------------   MessageShow ");
        duihuaCell tempItem = Instantiate(messageUIModel.gameObject).GetComponent<duihuaCell>();
        tempItem.gameObject.SetActive(true);
        tempItem.transform.SetParent(messageUIModel.gameObject.transform.parent);
        tempItem.transform.localScale = new Vector3(1f, 1f, 1f);
        tempItem.transform.rotation = messageUIModel.gameObject.transform.rotation;
        tempItem.transform.localPosition = messageUIModel.gameObject.transform.localPosition;
        tempItem.SetMessage(info);


        foreach (duihuaCell item in giftContent)
        {
            if (item != null)
            {
                // A zero duration makes the relative move jump at once, so the ease and the empty
                // completion callback change nothing about where the item ends up.
                item.gameObject.transform.DOMove(new Vector3(0, 100, 0), 0f).SetEase(Ease.OutCubic).SetRelative(true).OnComplete(() =>
               {
               });
            }
        }
        giftContent.Add(tempItem);
        if (giftContent.Count == 6)
        {
            Destroy(giftContent[0].gameObject);
            giftContent[0].HeadPic = null;
            giftContent.RemoveAt(0);
            Resources.UnloadUnusedAssets();
            System.GC.Collect();
        }
    }
}
