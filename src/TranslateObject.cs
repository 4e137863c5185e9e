/*
 * Moves its object along its own negative Z axis every frame at moveSpeed units per second.
 */
using UnityEngine;

public class TranslateObject : MonoBehaviour {

	public float moveSpeed;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update ()
    {
        transform.Translate(-Vector3.forward*Time.deltaTime * moveSpeed);
	}
}
