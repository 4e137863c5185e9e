using UnityEngine;


public class ApplicationManager : MonoBehaviour {

    public ApplicationManager()
    {
    }
    public void Quit() { 
		Application.Quit();
	}
}
