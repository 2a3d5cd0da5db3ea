/*
 * A preset chat phrase button. SetNorChatItem shows the text and stores it, and a click sends the
 * stored value as a chat message through ChatManager.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
public class normalChatItem : MonoBehaviour {
    public Text normaleChat;
    public string normalChat_value;
    public void SetNorChatItem(string value)
    {
        normaleChat.text = value;
        normalChat_value = value;
    }
    void Send()
    {
        PersistentManager<ChatManager>.Instance.SendMessageToTecent_ToJson(MessageEnum.chat, normalChat_value);
    }

    void OnEnable()
    {
        // The Button is looked up on this object each time, and its listener exists only while
        // enabled.
        gameObject.GetComponent<Button>().onClick.AddListener(Send);
    }
    void OnDisable()
    {
        gameObject.GetComponent<Button>().onClick.RemoveListener(Send);
    }
}
