/*
 * Spins the loading object at rotateSpeed degrees per second around its negative forward axis on
 * each physics step.
 */
using UnityEngine;

public class Loading : MonoBehaviour {
    public GameObject loading;
    public float rotateSpeed = 300.0f;

	// Use this for initialization
	void Start () 
    {
	
	}

    void FixedUpdate()
    {
        loading.transform.Rotate(-Vector3.forward * rotateSpeed * Time.deltaTime);
    }
}
