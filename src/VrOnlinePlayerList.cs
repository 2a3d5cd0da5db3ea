using UnityEngine;

public class VrOnlinePlayerList : MonoBehaviour
{
}
