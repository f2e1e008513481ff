using UnityEngine;

public class Transpsm : MonoBehaviour {

	// Use this for initialization
	 void Start () {
		// Writes to the shared material, so every renderer that uses it becomes almost invisible.
		Color col = GetComponent<Renderer>().sharedMaterial.color;
		col.a = 0.042f;
		GetComponent<Renderer>().sharedMaterial.color = col;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
