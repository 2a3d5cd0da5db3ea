using UnityEngine;

/// <summary>
/// The root script of the current scene; it is looked up again after a scene load.
/// </summary>
public class UIManager<T> : MonoBehaviour where T : MonoBehaviour
{
    private static T instance;

    public static T Instance
    {
        get
        {
            if (instance == null)
            {
                instance = (T)FindObjectOfType(typeof(T));
            }
            return instance;
        }
    }
}
