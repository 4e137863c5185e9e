/*
 * Removes obstacle, vehicle and coin objects that touch this object, picking them by exact
 * GameObject name.
 */
using UnityEngine;
public class collector : MonoBehaviour {
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {	
	}


	/// <summary>
	/// Bus and taxi names are logged and destroyed, and the second list of names is destroyed
	/// without logging. Any other name is ignored.
	/// </summary>
	void OnTriggerEnter(Collider other) {
		if (other.gameObject.name == "BUS" ||
		    other.gameObject.name=="BUS1" || 
		    other.gameObject.name == "Taxi_car" ||
		    other.gameObject.name == "123") {
				
				Debug.Log("collided bus");
				Destroy(other.gameObject);			
	
		}else if(other.gameObject.name == "Truck" || 
				 other.gameObject.name == "Road_barkade1" ||
					other.gameObject.name == "coin5" || 
					other.gameObject.name == "Car" ||
					other.gameObject.name == "truck_2" || 
					other.gameObject.name == "Police_car" ||
					other.gameObject.name == "BUSYellow" ||
					other.gameObject.name == "Road_barricades" ||
					other.gameObject.name == "Car_body1" ||
					other.gameObject.name == "Car_body" ||
					other.gameObject.name == "T_car_body1" ||
					other.gameObject.name == "P_car_body1"){
			
			Destroy(other.gameObject);			
		}
	}

	/// <summary>
	/// A solid collision destroys only these four car-body names, which also appear in the trigger
	/// list.
	/// </summary>
	public void OnCollisionEnter(Collision obj) {
		if(obj.gameObject.name == "Car_body1" ||
		   obj.gameObject.name == "Car_body" ||
		   obj.gameObject.name == "T_car_body1" ||
		   obj.gameObject.name == "P_car_body1"){
			Debug.Log("mesh car hited");
			Destroy(obj.gameObject);	
		}

	}
}
