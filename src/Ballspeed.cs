using UnityEngine;
using System.Collections;

public class Ballspeed : MonoBehaviour { 
	public Rigidbody rb;
	// Use this for initialization
	void Start () {
		rb = GetComponent<Rigidbody>();
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	void FixedUpdate(){
		// Each slow physics step starts another coroutine, so many checks may run at once.
		if (rb.velocity.magnitude < 0.3f && rb.velocity.magnitude > -0.3f) {
			StartCoroutine(ExecuteAfterTime(1.0f));
		}
	}
	IEnumerator ExecuteAfterTime(float time) {
		yield return new WaitForSeconds(time);
		// Code to execute after the delay
		if (rb.velocity.magnitude < 0.1f && rb.velocity.magnitude > -0.1f) {
			rb.velocity = Vector3.zero;
		}
	}
}
