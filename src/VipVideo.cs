using UnityEngine;

/// <summary>
/// Holds only the empty Unity lifecycle methods, so it has no behaviour of its own.
/// </summary>
public class VipVideo : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
}
