using UnityEngine;

/// <summary>
/// Keeps the aim line on the ball and turns both around the vertical axis only, so the shot
/// direction has no pitch.
/// </summary>
public class LineEmpty : MonoBehaviour {
	public Transform ball;

	float x;
	float speed = 100.0f;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
			
		// Horizontal Rotation
		float horizontal = Input.GetAxis("Mouse X");
		if (horizontal < 0) {
			x += horizontal * speed * Time.deltaTime;
		} else if (horizontal > 0) {
			x += horizontal * speed * Time.deltaTime;
		}
		transform.rotation = Quaternion.Euler(0, x, 0);
		// The ball's rotation sets the direction of AddRelativeForce in Force.
		this.ball.rotation = Quaternion.Euler(0, x, 0);
		
	}

	void LateUpdate () {
		this.transform.position = ball.transform.position;
	}
}
