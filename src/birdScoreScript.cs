/*
 * Plays a result banner. Once `won` is set, each frame picks the sprite matching `currentBird`,
 * shows the image and grows it. After the count passes `n`, it restores the size, hides the image
 * and clears `won`. The compared strings must match the names `Win` returns; any other value,
 * including null and the "Nx Bogey..." names, shows `overBogey`.
 */
using UnityEngine;
using UnityEngine.UI;

public class birdScoreScript : MonoBehaviour {

	public Image image;
	int counter;
	Vector2 originalSize;
	public string currentBird;
	public bool won;

	public Sprite holeInOne;
	public Sprite par;
	public Sprite birdie;
	public Sprite eagle;
	public Sprite condor;
	public Sprite albatross;
	public Sprite bogey;
	public Sprite doubleBogey;
	public Sprite tripleBogey;
	public Sprite overBogey;

	// Use this for initialization
	void Start () {
		image = this.gameObject.GetComponent<Image>();
		// Saves the starting scale so every animation grows from it and returns to it.
		originalSize = image.rectTransform.localScale;
		image.GetComponent<CanvasGroup> ().alpha = 0f;

		won = false;
		counter = 0;
	}
	
	// Update is called once per frame
	void Update () {
	
		if(won){
			if(currentBird == "HOLE IN ONE!"){
				image.sprite = holeInOne;
				scoreImageAnimation(image, 100);
			}
			else if(currentBird == "Par"){
				image.sprite = par;
				scoreImageAnimation(image, 100);
			}
			else if(currentBird == "Birdie"){
				image.sprite = birdie;
				scoreImageAnimation(image, 100);
			}
			else if(currentBird == "Eagle"){
				image.sprite = eagle;
				scoreImageAnimation(image, 100);
			}
			else if(currentBird == "Albatross"){
				image.sprite = albatross;
				scoreImageAnimation(image, 100);
			}
			else if(currentBird == "Condor"){
				image.sprite = condor;
				scoreImageAnimation(image, 100);
			}
			else if(currentBird == "Bogey"){
				image.sprite = bogey;
				scoreImageAnimation(image, 100);
			}
			else if(currentBird == "Double Bogey"){
				image.sprite = doubleBogey;
				scoreImageAnimation(image, 100);
			}
			else if(currentBird == "Triple Bogey"){
				image.sprite = tripleBogey;
				scoreImageAnimation(image, 100);
			}
			else{
				image.sprite = overBogey;
				scoreImageAnimation(image, 100);
			}
		}
	}

	/// <summary>
	/// Each call adds 0.1 to x scale and 0.05 to y. With `n` at 100, the banner grows for 100
	/// frames to +10 and +5, and the 101st call resets and hides it.
	/// </summary>
	void scoreImageAnimation(Image img, int n) {
		
		image.GetComponent<CanvasGroup> ().alpha = 1f;
		img.rectTransform.localScale = new Vector2 (img.rectTransform.localScale.x + 0.1f, img.rectTransform.localScale.y + 0.05f);
		counter++;
		if (counter > n) {
			counter = 0;
			won = false;
			image.GetComponent<CanvasGroup> ().alpha = 0f;
			img.rectTransform.localScale = originalSize;
		}
	}
}
