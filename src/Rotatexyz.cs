using UnityEngine;

/// <summary>
/// Spins each enabled axis by speed per frame, so the turning rate depends on frame rate.
/// </summary>
public class Rotatexyz : MonoBehaviour {
	float x;
	float y;
	float z;

	public bool x1;
	public bool y1;
	public bool z1;

	public float speed = 0.1f;
								
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		transform.rotation = Quaternion.Euler(x,y,z);
		if (x1)
			x += speed;
		if (y1)
			y += speed;
		if (z1)
			z += speed;
	}
}
