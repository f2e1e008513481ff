using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Clears its own Text at start; ShowOnPress writes the hole scores into it.
/// </summary>
public class ScoreScript : MonoBehaviour {
	
	public Text txt;
	// Use this for initialization
	void Start () {
		txt = this.gameObject.GetComponent<Text>();
		txt.text = "";
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
