/*
 * Places the main camera 3 units behind `empty` at start. The scroll wheel then dollies it along
 * this object's forward axis, while this object's distance to `empty` stays between 2 and 33.
 */
using UnityEngine;

public class Golfcam : MonoBehaviour {

	public Transform empty;
	float speed = 42.0f;
	float dist;
	float maxDist = 33.0f;
	float minDist = 2.0f;

	// Use this for initialization
	void Start () {
		Cursor.visible = false;
		Camera.main.transform.position = empty.position;
		Camera.main.transform.position -= transform.forward * 3.0f;
	}
	
	// Update is called once per frame
	void Update () {
		float z = Input.GetAxis("Mouse ScrollWheel");
		dist = Vector3.Distance (transform.position, empty.position);

		// Scrolling down moves back and scrolling up moves in, and each is blocked once its limit
		// is passed.
		if (z < 0f && dist < maxDist)
			Camera.main.transform.position -= transform.forward * speed * Time.deltaTime;
		else if (z > 0f && dist > minDist)
			Camera.main.transform.position += transform.forward * speed * Time.deltaTime;

	}
}
