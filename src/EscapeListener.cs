using UnityEngine;
using UnityEngine.SceneManagement;

public class EscapeListener : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Scene 0 is loaded as the menu.
		if (Input.GetKeyDown("escape"))
			SceneManager.LoadScene (0);
	
	}
}
