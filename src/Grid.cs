using UnityEngine;

public class Grid : MonoBehaviour {
    public  int childCount;

    // Use this for initialization
    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
