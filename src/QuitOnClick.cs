/*
 * Exits the application whenever its public `Quit` method is called.
 */
using UnityEngine;

public class QuitOnClick : MonoBehaviour {

	public void Quit(){
		Application.Quit();
	}
}
