/*
 * Fills one task panel with a title, a description, a gift icon, a progress label and up to one
 * row per participant entry. A matching progress and target swap the label to a completed style
 * and show a done icon. Participant rows are UserCommen components held in the user list and
 * filled by index. SetDefaultState blanks the first three rows, so the list needs at least three
 * entries before it is called.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

public class PanelTask : MonoBehaviour {

    public Text title;
    public Text content;
    public Image giftLogo;
    public Text completeValue;
    public GameObject goDoneIcon;
    public List<UserCommen> user = new List<UserCommen>();
    /// <summary>
    /// Holds the last gift icon address that was requested, so an unchanged address does not
    /// download the image again.
    /// </summary>
    public string PreGigtLogo = string.Empty;
    public void SetTaskInfo(string title,string content, string giftLogo,string completeValue,string taskValue,ArrayList taskInfo)
    {
        goDoneIcon.gameObject.SetActive(false);
        this.title.text = title;
        this.content.text = content;
        if (!giftLogo.Equals(PreGigtLogo))
        {
            PersistentManager<WWWManager>.Instance.SetAsyncImage(this.giftLogo, giftLogo);
            PreGigtLogo = giftLogo;
        }
        // The label reads as progress, for example "3" and "5" give 进度：3/5.
        this.completeValue.text ="进度：" + completeValue+"/" +taskValue;
        this.completeValue.color = Color.white;
        // The check compares strings, not numbers, so "5" and "5" count as completed but "05" and
        // "5" do not.
        if(completeValue == taskValue)
        {
            this.completeValue.color = new Color(1,222.0f/255,25.0f/255);
            this.completeValue.text = "已完成：" + completeValue + "/" + taskValue;
            goDoneIcon.gameObject.SetActive(true);
        }
        // Row i takes taskInfo[i], and every entry must be a Task_User_Info or the cast throws.
        // Rows with no matching entry keep whatever they showed before.
        for (int i = 0; i < taskInfo.Count; i++)
        {
            user[i].SetPic(((Task_User_Info)taskInfo[i]).headpic);
            user[i].SetName(((Task_User_Info)taskInfo[i]).nickname);
            user[i].SetCount(((Task_User_Info)taskInfo[i]).count);
        }
    }
    public void SetDefaultState()
    {
        // Hides the picture and count badge and empties the name and count text of rows 0 to 2.
        for (int i = 0; i < 3; i++)
        {
            user[i].Pic.gameObject.SetActive(false);
            user[i].SetName(string.Empty);
            user[i].count.text = string.Empty;
            user[i].countBg.gameObject.SetActive(false);
        }
    }
}
