/*
 * Drives spoken chat input. StartSpeach shows a loading indicator, hides the action buttons and
 * asks IOS to start recognition. SetSpeachContent takes the resulting text and shows Send and
 * Delete. Send passes the text to ChatManager as a chat message; then Send and Delete both return
 * the panel to a prompt state where only Continue is visible, and Continue restarts recognition.
 * Leaving through the list or close buttons cancels recognition first.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
public class VrOnline_PublicChat : MonoBehaviour 
{
    public Button btn_normalChatList;
    public Button btn_closeChatPanel;
    public Button btn_Delete;
    public Button btn_Send;
    public Button btn_Continue;

    public Text speachContent;
    public GameObject speachLoading;

    void OnEnable()
    {
        btn_normalChatList.onClick.AddListener(OpenNormalChatListPanel);
        btn_closeChatPanel.onClick.AddListener(CloseChatListPanel);
        btn_Delete.onClick.AddListener(DeleteContent);
        btn_Send.onClick.AddListener(SendContent);
        btn_Continue.onClick.AddListener(StartSpeach);
    }

    public void StartSpeach()
    {
        speachLoading.gameObject.SetActive(true);
        btn_Send.gameObject.SetActive(false);
        btn_Delete.gameObject.SetActive(false);
        btn_Continue.gameObject.SetActive(false);
        speachContent.text = "说出你想对主播说的话";
        PersistentManager<IOS>.Instance.StartSpeach();
    }

    public void StopSpeach()
    {
        speachLoading.gameObject.SetActive(false);
        PersistentManager<IOS>.Instance.CancelSpeach();
    }

    /// <summary>
    /// Receives the recognized text, hides the loading indicator and reveals Send and Delete so the
    /// user can choose what to do with it.
    /// </summary>
    public void SetSpeachContent(string value)
    {
        speachLoading.gameObject.SetActive(false);
        speachContent.text = value;
        // Turns literal backslash-n sequences in the text into real line breaks.
        speachContent.text = speachContent.text.Replace(@"\n", "\n");
        btn_Send.gameObject.SetActive(true);
        btn_Delete.gameObject.SetActive(true);
    }

    public void Error()
    {
    }


    void CloseChatListPanel()
    {
        PersistentManager<Manager>.Instance.CircleControl.isHideAutoOpen = true;
        speachLoading.gameObject.SetActive(false);
        // Cancels recognition through IOS before the panels are closed.
        StopSpeach();
        UIManager<VRLiveManager>.Instance.vrOnLine_LiaoTainChangYongYu.CloseAllPanel();
    }
    void OpenNormalChatListPanel()
    {
        speachLoading.gameObject.SetActive(false);
        StopSpeach();
        UIManager<VRLiveManager>.Instance.vrOnLine_LiaoTainChangYongYu.OpenNormalChatListPanel();
    }
    /// <summary>
    /// Resets to the prompt state: Send and Delete are hidden, Continue is shown and the prompt
    /// text is restored.
    /// </summary>
    void ContentSpeachPanel()
    {
        btn_Send.gameObject.SetActive(false);
        btn_Delete.gameObject.SetActive(false);
        btn_Continue.gameObject.SetActive(true);
        speachContent.text = "说出你想对主播说的话";
    }
    void DeleteContent()
    {
        ContentSpeachPanel();
    }

    void SendContent()
    {
        // Sends whatever the label holds when clicked. Send is only made visible by
        // SetSpeachContent, so in normal use this is the recognized text.
        PersistentManager<ChatManager>.Instance.SendMessageToTecent_ToJson(MessageEnum.chat, speachContent.text);
        ContentSpeachPanel();
    }

    void OnDisable()
    {
        btn_normalChatList.onClick.RemoveListener(OpenNormalChatListPanel);
        btn_closeChatPanel.onClick.RemoveListener(CloseChatListPanel);
        btn_Delete.onClick.RemoveListener(DeleteContent);
        btn_Send.onClick.RemoveListener(SendContent);
        btn_Continue.onClick.RemoveListener(StartSpeach);
    }
}
