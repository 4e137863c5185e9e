/*
 * On trigger entry, broadcasts Explode to this object's hierarchy, then destroys it.
 */
using UnityEngine;

public class MyExplosionScript : MonoBehaviour {

	public void OnTriggerEnter(Collider collisionInfo)
	{
		BroadcastMessage ("Explode");
		Destroy (this.gameObject);

	}
}
