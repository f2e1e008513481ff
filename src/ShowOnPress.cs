/*
 * Tab shows or hides the scoreboard through its CanvasGroup alpha. Other code sets `currentScore`
 * and then `wasHit`. The next `Update` clears the flag, writes the score into the slot for
 * `holeTracker`, and advances it, so the six slots fill in order, one per hole.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShowOnPress : MonoBehaviour {

	public GameObject scoreBoard;
	public bool isShowing;
	public string currentScore;
	public bool wasHit;
	int holeTracker;

	// Use this for initialization
	void Start () {
		scoreBoard.GetComponent<CanvasGroup> ().alpha = 0f;
		isShowing = false;
		wasHit = false;

		holeTracker = 0;
	}
	
	// Update is called once per frame
	void Update () {
		if (Input.GetKeyDown ("tab")) {
			isShowing = !isShowing;
			if(isShowing){
				scoreBoard.GetComponent<CanvasGroup> ().alpha = 1f;
			}
			else{
				scoreBoard.GetComponent<CanvasGroup> ().alpha = 0f;
			}
		}
		if(wasHit){
			wasHit = false;
			if(holeTracker == 0)
				GameObject.FindWithTag("Scoreslot1").GetComponent<ScoreScript>().txt.text = currentScore;
			else if(holeTracker == 1)
				GameObject.FindWithTag("Scoreslot2").GetComponent<ScoreScript>().txt.text = currentScore;
			else if(holeTracker == 2)
				GameObject.FindWithTag("Scoreslot3").GetComponent<ScoreScript>().txt.text = currentScore;
			else if(holeTracker == 3)
				GameObject.FindWithTag("Scoreslot4").GetComponent<ScoreScript>().txt.text = currentScore;
			else if(holeTracker == 4)
				GameObject.FindWithTag("Scoreslot5").GetComponent<ScoreScript>().txt.text = currentScore;
			else if(holeTracker == 5)
				GameObject.FindWithTag("Scoreslot6").GetComponent<ScoreScript>().txt.text = currentScore;

			// After six holes `holeTracker` passes 5, so later hits match no slot and no text is
			// written.
			holeTracker++;

		}
	}
}
