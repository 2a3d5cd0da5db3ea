/*
 * Pages task entries two at a time on a fixed set of PanelTask slots. InitTask copies the task
 * list into Task_Vr_Info_List, resets and hides every slot, and fills page one. PreTask and
 * NextTask reset all slots and redraw the chosen page from the stored copy. Each visible slot
 * receives the task's name, brief, gift logo, completed and target values and user list through
 * SetTaskInfo. Button listeners are added in OnEnable and removed in OnDisable.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.Events;
using UnityEngine.UI;

public class VrOnline_RenWu : MonoBehaviour 
{
    public Button btnPre;
    public Button btnNext;
    public Text yeshu;
    public int taskCount = 0;
    int pageCount = 1;
    int nowPage = 1;
    /// <summary>
    /// Slots are filled by their position on the page, so a full page needs at least two of them.
    /// </summary>
    public List<PanelTask> TaskPanelList = new List<PanelTask>();
    public List<AllTask_Vr_Info> Task_Vr_Info_List = new List<AllTask_Vr_Info>();
    void OnEnable()
    {
        btnPre.onClick.AddListener(PreTask);
        btnNext.onClick.AddListener(NextTask);
    }

    void OnDisable()
    {
        btnPre.onClick.RemoveListener(PreTask);
        btnNext.onClick.RemoveListener(NextTask);
    }

    public void InitTask(List<AllTask_Vr_Info> task )
    {
        foreach (PanelTask item in TaskPanelList)
        {
            // Each slot is returned to its default state before being hidden, so nothing from an
            // earlier page or list carries over when the slot is reused.
            item.SetDefaultState();
            item.gameObject.SetActive(false);
        }

        Task_Vr_Info_List.Clear();
        for (int i = 0; i < task.Count; i++)
        {
            Task_Vr_Info_List.Add(task[i]);
        }
        // NextTask compares indexes against this count to stop at the end of the list.
        taskCount = Task_Vr_Info_List.Count;

        // Ceiling of count over 2: 5 tasks give 3 pages, 2 give 1, and 0 give 0.
        pageCount = Mathf.CeilToInt((float)taskCount / 2);
        nowPage = 1;
        // Two or fewer tasks fit on one page, so the label is fixed at 1/1 and only taskCount
        // slots are filled.
        if (taskCount < 3)
        {
            yeshu.text = "1/1页";
            for (int i = 0; i < taskCount; i++)
            {
                TaskPanelList[i].gameObject.SetActive(true);
                TaskPanelList[i].SetTaskInfo(Task_Vr_Info_List[i].taskName, Task_Vr_Info_List[i].taskBrief, Task_Vr_Info_List[i].giftLogo, Task_Vr_Info_List[i].completeValue, Task_Vr_Info_List[i].taskValue, Task_Vr_Info_List[i].userList);
            }
        }
        else
        {
            yeshu.text = "1/" + pageCount + "页";
            for (int i = 0; i < 2; i++)
            {
                TaskPanelList[i].gameObject.SetActive(true);
                TaskPanelList[i].SetTaskInfo(Task_Vr_Info_List[i].taskName, Task_Vr_Info_List[i].taskBrief, Task_Vr_Info_List[i].giftLogo, Task_Vr_Info_List[i].completeValue, Task_Vr_Info_List[i].taskValue, Task_Vr_Info_List[i].userList);
            }
        }
    }

    public void PreTask()
    {
        if (nowPage == 1)
        {
            return;
        }
        nowPage--;
        foreach (PanelTask item in TaskPanelList)
        {
            item.SetDefaultState();
            item.gameObject.SetActive(false);
        }
        yeshu.text = nowPage + "/" + pageCount + "页";
        int indexTemp = 0;
        // Page n covers indexes 2n-2 and 2n-1, so page 3 is 4 and 5. There is no end check because
        // earlier pages are always full.
        for (int i = 2 * nowPage - 2; i <= 2 * nowPage - 1; i++)
        {
            TaskPanelList[indexTemp].gameObject.SetActive(true);
            TaskPanelList[indexTemp].SetTaskInfo(Task_Vr_Info_List[i].taskName, Task_Vr_Info_List[i].taskBrief, Task_Vr_Info_List[i].giftLogo, Task_Vr_Info_List[i].completeValue, Task_Vr_Info_List[i].taskValue, Task_Vr_Info_List[i].userList);
            indexTemp++;
        }
    }

    public void NextTask()
    {
        if (nowPage >= pageCount)
        {
            return;
        }
        nowPage++;
        foreach (PanelTask item in TaskPanelList)
        {
            item.SetDefaultState();
            item.gameObject.SetActive(false);
        }
        yeshu.text = nowPage + "/" + pageCount + "页";
        int indexTemp = 0;
        for (int i = 2 * nowPage - 2; i <= 2 * nowPage - 1; i++)
        {
            // With 5 tasks, page 3 starts at index 4 and stops at 5, leaving the second slot
            // hidden.
            if (i == taskCount)
            {
                return;
            }
            TaskPanelList[indexTemp].gameObject.SetActive(true);
            TaskPanelList[indexTemp].SetTaskInfo(Task_Vr_Info_List[i].taskName, Task_Vr_Info_List[i].taskBrief, Task_Vr_Info_List[i].giftLogo, Task_Vr_Info_List[i].completeValue, Task_Vr_Info_List[i].taskValue, Task_Vr_Info_List[i].userList);
            indexTemp++;
        }
    }

    void OnGUI()
    {
    }

}
