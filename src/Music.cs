using UnityEngine;

/// <summary>
/// Plays the assigned clip once at start; looping depends on the AudioSource settings.
/// </summary>
public class Music : MonoBehaviour {

	public AudioSource source;
	public AudioClip clip; 
	// Use this for initialization
	void Start () {
		source.clip = this.clip;
		source.Play();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
