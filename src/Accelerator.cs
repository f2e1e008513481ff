using UnityEngine;
using System.Collections;

/// <summary>
/// Boost pad. While it is active, it multiplies the ball's velocity by speedFactor every 0.1 s for
/// speedDuration seconds.
/// </summary>
public class Accelerator : MonoBehaviour {
	bool speedUp;
	public float speedFactor;
	public float speedDuration;
	// Use this for initialization
	void Start () {
		speedUp = false;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnTriggerEnter (Collider other){
		// Another trigger collider on the ball will not match; only its SphereCollider starts the
		// boost.
		if (other == GameObject.FindWithTag("Ball").GetComponent<SphereCollider>()) {
			// Entering again restarts the boost, so one loop and one stop timer run.
			StopAllCoroutines();
			speedUp = true;
			StartCoroutine(DelayedSpeedup());
			StartCoroutine(StopSpeedup());
		}
		
	}
	
	IEnumerator DelayedSpeedup(){
		// A factor of 1.1 over 1 s gives about 1.1^10 ≈ 2.6 times the speed.
		while(speedUp==true){
			yield return new WaitForSeconds(0.1f);
			GameObject.FindWithTag("Ball").GetComponent<Ballspeed>().rb.velocity *= speedFactor;
			print("speeding");
		}
	}
	IEnumerator StopSpeedup(){
		if(speedUp==true){
			yield return new WaitForSeconds(speedDuration);
			setSpeedUpToFalse();
		}
	}
	
	/// <summary>
	/// Resetter calls this so the boost stops when the ball is reset.
	/// </summary>
	public void setSpeedUpToFalse (){
		this.speedUp = false;
	}
}
