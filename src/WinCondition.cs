/*
 * Handles the ball entering this hole's trigger. It names the result from swings and par and hands
 * that name to the bird score display. It then posts the swing count to the scoreboard, clears the
 * swings, and resets the ball onto the next hole's start. The order matters: `Win` and
 * `prepareScores` read swings before they are zeroed, and `originalPos` must change before `reset`
 * moves the ball there.
 */
using UnityEngine;
using System.Collections;

public class WinCondition : MonoBehaviour {

	public static int holePosition;
	public int par;
	public Transform next;

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	void OnTriggerEnter(Collider other) {
		if (other == GameObject.FindWithTag("Ball").GetComponent<SphereCollider>()) {
			GameObject.FindWithTag("birdScore").GetComponent<birdScoreScript>().currentBird = Win();
			GameObject.FindWithTag("birdScore").GetComponent<birdScoreScript>().won = true;
			ExecuteAfterTime(10f);
			prepareScores();
			GameObject.FindWithTag("LineRenderer").GetComponent<Force>().swings = 0;

			Resetter.originalPos =  next.position;

			GameObject.FindWithTag ("Reset").GetComponent<Resetter> ().reset ();
		}
	}

	/// <summary>
	/// Cases are checked in order, so one swing is always a hole in one. The `par &gt; n` guards
	/// keep each under-par name to holes where it can occur. For par 4, 2 swings give "Eagle", 5
	/// give "Bogey" and 8 give "4x Bogey...". Null comes back when nothing matches, such as 0
	/// swings.
	/// </summary>
	string Win() {
		if( GameObject.FindWithTag("LineRenderer").GetComponent<Force>().swings == 1){
			return "HOLE IN ONE!";
		}
		else if ( par > 1 && GameObject.FindWithTag("LineRenderer").GetComponent<Force>().swings == par)
		{
			return "Par";
		}
		else if ( par > 2 && GameObject.FindWithTag("LineRenderer").GetComponent<Force>().swings == par - 1)
		{
			return "Birdie";
		}
		else if ( par > 3 && GameObject.FindWithTag("LineRenderer").GetComponent<Force>().swings == par - 2)
		{
			return "Eagle";
		}
		else if ( par > 4 && GameObject.FindWithTag("LineRenderer").GetComponent<Force>().swings == par - 3)
		{
			return "Albatross";
		}
		else if ( par > 5 && GameObject.FindWithTag("LineRenderer").GetComponent<Force>().swings == par - 4)
		{
			return "Condor";
		}
		
		else if ( GameObject.FindWithTag("LineRenderer").GetComponent<Force>().swings == par + 1)
		{
			return "Bogey";
		}
		else if ( GameObject.FindWithTag("LineRenderer").GetComponent<Force>().swings == par + 2)
		{
			return "Double Bogey";
		}
		else if ( GameObject.FindWithTag("LineRenderer").GetComponent<Force>().swings == par + 3)
		{
			return "Triple Bogey";
		}
		else if ( GameObject.FindWithTag("LineRenderer").GetComponent<Force>().swings > par + 3)
		{
			return GameObject.FindWithTag("LineRenderer").GetComponent<Force>().swings - par + "x Bogey...";
		}
		return null;
	}

	void prepareScores() {
		GameObject.FindWithTag("Canvas").GetComponent<ShowOnPress>().currentScore = GameObject.FindWithTag("LineRenderer").GetComponent<Force>().swings.ToString();
		GameObject.FindWithTag("Canvas").GetComponent<ShowOnPress>().wasHit = true;
	}

	IEnumerator ExecuteAfterTime(float time) {
		yield return new WaitForSeconds(time);
		
		
	}
}
