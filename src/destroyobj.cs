/*
 * Destroys any object whose collider enters this object's trigger and logs a collect message for
 * each one.
 */
using UnityEngine;


using UnityEngine;

public class destroyobj : MonoBehaviour {
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnTriggerEnter (Collider  other){
		Destroy (other.gameObject);
		Debug.Log ("collect!");
	}
	void OnCollisionEnter (Collision  other){
		Destroy (other.gameObject);
		Debug.Log ("collect!");
	}
}
