/*
 * Holds the static position the ball returns to, first taken from the ball at start. On a ball
 * trigger or a call to `reset`, it moves the ball back, stops it and ends every accelerator boost.
 */
using UnityEngine;

public class Resetter : MonoBehaviour {

	public static Vector3 originalPos;

	// Use this for initialization
	void Start () {
		Resetter.originalPos = GameObject.FindWithTag ("Ball").transform.position;
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerEnter (Collider other){
		if (other == GameObject.FindWithTag ("Ball").GetComponent<SphereCollider> ()) {
			reset ();
		}
	}

	public void reset(){
		GameObject.FindWithTag ("Ball").transform.position =  Resetter.originalPos;
		GameObject.FindWithTag ("Ball").GetComponent<Ballspeed> ().rb.velocity = Vector3.zero;
		foreach (GameObject pad in GameObject.FindGameObjectsWithTag ("Accelerator"))
			pad.GetComponent<Accelerator> ().setSpeedUpToFalse ();
	}
}
