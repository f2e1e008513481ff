// The host's part: builds one scene of the game in code, wired as the game's scene would be, and
// plays one hole through the Unity stand-in with a player's input. When the moving ball reaches a
// zone, it raises OnTriggerEnter with the ball's SphereCollider, as the engine's physics would.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

class Program {
	static GameObject ballObject;
	static List<GameObject> zones = new List<GameObject> ();
	static HashSet<GameObject> inside = new HashSet<GameObject> ();

	static GameObject Make (string name, string tag = null, float x = 0, float z = 0) {
		GameObject g = new GameObject (name);
		g.tag = tag;
		g.transform.position = new Vector3 (x, 0, z);
		return g;
	}

	// Plays frames until the ball enters the zone given, or for that many frames.
	static void Play (int frames, GameObject until = null) {
		for (int i = 0; i < frames; i++) {
			PlayerLoop.Step ();
			foreach (GameObject zone in zones) {
				if (Vector3.Distance (ballObject.transform.position, zone.transform.position) >= 0.5f)
					inside.Remove (zone);
				else if (inside.Add (zone)) {
					Console.WriteLine ($"ball enters {zone.name}");
					zone.SendMessage ("OnTriggerEnter", ballObject.GetComponent<SphereCollider> ());
					if (zone == until)
						return;
				}
			}
		}
	}

	static void Main () {
		// The ball, its aim line and the camera pivot.
		ballObject = Make ("ball", "Ball");
		Rigidbody rb = ballObject.AddComponent<Rigidbody> ();
		ballObject.AddComponent<SphereCollider> ();
		ballObject.AddComponent<Ballspeed> ();
		GameObject aim = Make ("aim line");
		aim.AddComponent<LineEmpty> ().ball = ballObject.transform;
		GameObject pivot = Make ("camera pivot");
		pivot.AddComponent<ball> ().parent = ballObject.transform;

		// The shot and the main camera.
		GameObject shot = Make ("shot", "LineRenderer");
		LineRenderer line = shot.AddComponent<LineRenderer> ();
		Force force = shot.AddComponent<Force> ();
		force.ball = rb;
		force.pos1 = aim.transform;
		force.pos2 = Make ("line end").transform;
		force.audioSource = shot.AddComponent<AudioSource> ();
		force.audioClip = new AudioClip ();
		GameObject cam = Make ("main camera", "MainCamera");
		cam.AddComponent<Camera> ();
		cam.AddComponent<Golfcam> ().empty = pivot.transform;

		// The course: a reset zone ahead, a boost pad and the cup to the right, the next hole beyond.
		GameObject resetZone = Make ("reset zone", "Reset", 0, 4);
		resetZone.AddComponent<Resetter> ();
		GameObject pad = Make ("boost pad", "Accelerator", 2, 0);
		Accelerator accelerator = pad.AddComponent<Accelerator> ();
		accelerator.speedFactor = 1.1f;
		accelerator.speedDuration = 1f;
		GameObject cup = Make ("cup", null, 10, 0);
		WinCondition win = cup.AddComponent<WinCondition> ();
		win.par = 3;
		win.next = Make ("next start", null, 20, 0).transform;
		zones.AddRange (new[] { resetZone, pad, cup });

		// The canvas: scoreboard, slots and the rating.
		GameObject canvas = Make ("canvas", "Canvas");
		ShowOnPress show = canvas.AddComponent<ShowOnPress> ();
		show.scoreBoard = Make ("scoreboard");
		CanvasGroup board = show.scoreBoard.AddComponent<CanvasGroup> ();
		Text[] slots = new Text[6];
		for (int i = 0; i < 6; i++) {
			GameObject slot = Make ("slot", "Scoreslot" + (i + 1));
			slots[i] = slot.AddComponent<Text> ();
			slots[i].text = "-";
			slot.AddComponent<ScoreScript> ();
		}
		GameObject rating = Make ("rating", "birdScore");
		rating.AddComponent<Image> ();
		CanvasGroup ratingGroup = rating.AddComponent<CanvasGroup> ();
		birdScoreScript bird = rating.AddComponent<birdScoreScript> ();
		string[] names = { "holeInOne", "par", "birdie", "eagle", "condor", "albatross", "bogey", "doubleBogey", "tripleBogey", "overBogey" };
		foreach (string name in names)
			typeof (birdScoreScript).GetField (name).SetValue (bird, new Sprite { name = name });

		// Music, spinning obstacles, see-through objects and the escape key.
		Music music = Make ("music").AddComponent<Music> ();
		music.source = music.gameObject.AddComponent<AudioSource> ();
		music.clip = new AudioClip ();
		Rotatexyz windmill = Make ("windmill").AddComponent<Rotatexyz> ();
		windmill.y1 = true;
		GameObject wheel = Make ("wheel");
		wheel.transform.rotation = Quaternion.Euler (0, 90, 30);
		wheel.AddComponent<drehen> ().speed = 2f;
		Material glass = new Material ();
		GameObject pane = Make ("glass pane");
		pane.AddComponent<Renderer> ().sharedMaterial = glass;
		pane.AddComponent<Transparency> ().alpha = 0.5f;
		Renderer door = Make ("glass door").AddComponent<Renderer> ();
		door.sharedMaterial = glass;
		GameObject fog = Make ("fog");
		fog.AddComponent<Renderer> ().sharedMaterial = new Material ();
		fog.AddComponent<Transpsm> ();
		Make ("escape").AddComponent<EscapeListener> ();

		Play (1);
		Console.WriteLine ($"music playing {music.source.isPlaying}; glass door alpha {door.sharedMaterial.color.a}, fog alpha {fog.GetComponent<Renderer> ().sharedMaterial.color.a}");
		Console.WriteLine ($"camera at {cam.transform.position}, cursor visible {Cursor.visible}, slot 1 \"{slots[0].text}\", board alpha {board.alpha}");
		Input.SetAxis ("Mouse ScrollWheel", 1);
		Play (1);
		Input.SetAxis ("Mouse ScrollWheel", 0);
		Console.WriteLine ($"scrolled in: camera at {cam.transform.position}");
		Play (100);

		// First shot, straight ahead into the reset zone.
		Shoot (force, line, 30);
		Play (1000, resetZone);
		Console.WriteLine ($"ball back at {ballObject.transform.position}, velocity {rb.velocity}");

		// The player turns right, and the second shot rolls over the boost pad into the cup.
		Input.SetAxis ("Mouse X", 1);
		Play (45);
		Input.SetAxis ("Mouse X", 0);
		Console.WriteLine ($"aim turned to {ballObject.transform.rotation.eulerAngles.y:F0} degrees");
		Shoot (force, line, 50);
		Play (1000, pad);
		Play (55);
		Console.WriteLine ($"after the boost: velocity {rb.velocity}");
		Play (1000, cup);
		Play (1);
		Console.WriteLine ($"rating \"{bird.currentBird}\", sprite {bird.image.sprite.name}; slot 1 \"{slots[0].text}\"; swings {force.swings}; ball at the next start {ballObject.transform.position}");
		Play (100);
		Console.WriteLine ($"rating hidden: alpha {ratingGroup.alpha}, scale {bird.image.rectTransform.localScale}");

		Input.Press ("tab");
		Play (1);
		Console.WriteLine ($"Tab: board alpha {board.alpha}");
		GameObject menu = Make ("menu buttons");
		LoadSceneOnClick button = menu.AddComponent<LoadSceneOnClick> ();
		Play (1);
		button.LoadByIndex (1);
		Console.WriteLine ($"menu button: scene {SceneManager.loaded} asked, cursor visible {Cursor.visible}");
		Input.Press ("escape");
		Play (1);
		Console.WriteLine ($"Escape: scene {SceneManager.loaded} asked");
		menu.AddComponent<QuitOnClick> ().Quit ();
		Console.WriteLine ($"quit asked {Application.quitRequested}");
		Console.WriteLine ($"windmill at {windmill.transform.rotation.eulerAngles}, wheel at {wheel.transform.rotation.eulerAngles}");
	}

	// Jump starts charging, Mouse Y pulls the line for that many frames after a second, Fire1 shoots.
	static void Shoot (Force force, LineRenderer line, int charge) {
		Input.Press ("Jump");
		Input.SetAxis ("Mouse Y", 1);
		Play (50 + charge);
		Input.SetAxis ("Mouse Y", 0);
		Console.WriteLine ($"swings {force.swings}, line length {Vector3.Distance (line.GetPosition (0), line.GetPosition (1)):F2}");
		Input.Press ("Fire1");
		Play (1);
		Console.WriteLine ($"shot: sound playing {force.audioSource.isPlaying}, ball velocity {force.ball.velocity}");
	}
}
