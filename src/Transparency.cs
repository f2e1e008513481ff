using UnityEngine;

public class Transparency : MonoBehaviour {

	public float alpha = 0.7f;

	void Start () {
		// sharedMaterial changes the material asset itself, so every object using it gets this
		// alpha.
		Color col = GetComponent<Renderer>().sharedMaterial.color;
		col.a = alpha;
		GetComponent<Renderer>().sharedMaterial.color = col;
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	}
