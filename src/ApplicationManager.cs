/*
 * Wraps Application.Quit in a public method that a scene component can call.
 */
using UnityEngine;


public class ApplicationManager : MonoBehaviour {

    public void Quit() { 
		// Has no effect while playing inside the Unity editor.
		Application.Quit();
	}
}
