using UnityEngine;

/// <summary>
/// lb is only stored here. Start and Update are empty.
/// </summary>
public class v1_durian_main : MonoBehaviour {

	public int lb = 0;
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
