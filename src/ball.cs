/*
 * Keeps this object on the parent's position and turns it with the mouse. Horizontal motion always
 * yaws it, while vertical motion pitches it only when no shot is charging, so Mouse Y goes to
 * either aim or shot power.
 */
using UnityEngine;

public class ball : MonoBehaviour {
	public Transform parent;
	float x;
	float y;
	float speed = 100.0f;

	void Awake () {
		transform.position = parent.transform.position;
	}
	void Update () {
		// Horizontal Rotation
		float horizontal = Input.GetAxis("Mouse X");
		if (horizontal < 0) {
			x += horizontal * speed * Time.deltaTime;
		} else if (horizontal > 0) {
			x += horizontal * speed * Time.deltaTime;
		}
		
		//Verikal Rotation
		if (!Force.down) {
			float vertical = Input.GetAxis("Mouse Y");
			if (vertical < -0.05f) {
				// Pitching down is allowed while the x angle is under 60 or over 240, and pitching
				// up while it is over 350 or under 120. This keeps the tilt roughly between -10
				// and 60 degrees.
				if ((transform.rotation.eulerAngles.x < 60) || 
				    (transform.rotation.eulerAngles.x > 240))
					y -= vertical * speed * Time.deltaTime;
			} else if (vertical > 0.05f) {
				if ((transform.rotation.eulerAngles.x > 350) || 
				    (transform.rotation.eulerAngles.x < 120))
					y -= vertical * speed * Time.deltaTime;
			}
		}
		
		transform.rotation = Quaternion.Euler(y, x, 0);
	}
	
	void LateUpdate () {
		this.transform.position = parent.transform.position;
	}
}
