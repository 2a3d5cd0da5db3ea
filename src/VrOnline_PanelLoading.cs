/*
 * Shows a status message with an optional reload button, whose click listener is attached only
 * while the panel is enabled.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class VrOnline_PanelLoading : MonoBehaviour 
{
    public Text content;
    public Button btnRealod;
    void OnEnable()
    {
        btnRealod.onClick.AddListener(Reload);
    }
    void OnDisable()
    {
        btnRealod.onClick.RemoveListener(Reload);
    }
    void OnDestroy()
    {
    }

    public void SetLoadingPanel(string content,bool isShowButton)
    {
        this.content.text = string.Empty;
        this.content.text = content;
        // When isShowButton is false, only the message is shown and Reload cannot be clicked.
        btnRealod.gameObject.SetActive(isShowButton);
    }

    public void Reload()
    {
        Debug.LogError("XXXXX Reload");
        // Reload restarts the room's own scene rather than retrying a single request.
        PersistentManager<IOS>.Instance.StartScene(PersistentManager<Manager>.Instance.scenceNum);
    }
}
