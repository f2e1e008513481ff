/*
 * Runs aiming and shooting. A Jump press toggles the shared charging flag `down`. While charging,
 * the mouse slides `pos2` away from or toward `pos1`, and Fire1 pushes the ball with a force that
 * grows with that distance. `LateUpdate` redraws the two-point line between them.
 */
using System.Collections;
using UnityEngine;

public class Force : MonoBehaviour {
	public int swings;
	LineRenderer line;
	public float speed = 1.0f;
	public Rigidbody ball;
	public static bool down;
	float power = 4.5f;
	public AudioSource audioSource; 
	public AudioClip audioClip; 
	public Transform pos1;
	public Transform pos2;
	
	float dist;
	float y;
	int counter;
	bool jump;
	
	void Start() {

		audioSource.clip = audioClip;
		swings = 0;
		line = GetComponent<LineRenderer> ();
		line.SetPosition (0, pos1.position);
		line.SetPosition (1, pos2.position);
	}
	// A frame may have no fixed step, so Update keeps each Jump press for the next one.
	void Update () {
		if (Input.GetButtonDown ("Jump"))
			jump = true;
	}
	void FixedUpdate () {

        counter += 1;
        y = speed * Input.GetAxis ("Mouse Y");
		// A toggle needs more than 100 fixed steps since the last one, and every toggle, whether
		// it starts or cancels charging, adds a swing.
		if (jump && counter > 100) {
			swings += 1;
			down = !down;
			counter = 0;
		}
		jump = false;
		
		if (down)
			StartCoroutine(ExecuteAfterTime(1.0f));
		else
			pos2.position = pos1.position;
	}
	
	void LateUpdate () { 
		line.SetPosition (0, pos1.position);
		line.SetPosition (1, pos2.position);
	}

    IEnumerator ExecuteAfterTime(float time)
    {
        yield return new WaitForSeconds(time);
        // A wait started before the shot or a cancel does nothing once charging has ended.
        if (!down)
            yield break;

        float vertical = Input.GetAxis("Mouse Y");
        //Power down
        if (vertical < 0f)
        {
			if (ball.velocity.magnitude == 0) {
				// Pulling back stops at zero: if the move would carry `pos2` past `pos1`, it snaps
				// onto `pos1` instead.
				if ((dist + y / 50) < 0)
				{
					pos2.position = pos1.position;
				}
				else
				{
					pos2.localPosition += new Vector3(0, 0, y) * (Time.deltaTime / 2);
				}
			}
        }
        //Power up
        else if (vertical > 0f && dist < 7)
        {
			if (ball.velocity.magnitude == 0) {
            	pos2.localPosition += new Vector3(0, 0, y) * (Time.deltaTime / 2);
			}
        }
        dist = Vector3.Distance(pos2.position, pos1.position);

        if (Input.GetButtonDown("Fire1"))
        {
			Resetter.originalPos = this.ball.transform.position;
            audioSource.Play();
            down = false;
            // The force is 4.5 raised to the fourth root of `dist*100`: a `dist` of 1 gives
            // 4.5^3.16, about 116, and a `dist` of 0 gives 1.
            ball.AddRelativeForce(0, 0, Mathf.Pow(power, Mathf.Sqrt(Mathf.Sqrt(dist * 100))));
            pos2.position = pos1.position;
        }
    }
}
