using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Tip shown over the VR menu, with a close button.
/// </summary>
public class TipPanel : MonoBehaviour
{
    public Text tip;
    public Button btnClose;

    void OnEnable()
    {
        btnClose.onClick.AddListener(Close);
    }
    void OnDisable()
    {
        btnClose.onClick.RemoveListener(Close);
    }
    public void SetTip(string value)
    {
        tip.text = value;
    }
    void Close()
    {
        this.gameObject.SetActive(false);
    }
}
