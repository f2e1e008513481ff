// One test for each of the game's jobs, then the rules that they rest on. The stand-in's scene, clock
// and input are static, so these tests run one at a time, each from a clean scene.
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using Xunit;

public class GameTests {
	/// <summary>
	/// xUnit builds a new instance for each test, so this runs before every test. Force.down is
	/// static and outside what PlayerLoop.Clear empties, so it is reset here too; otherwise a test
	/// that ends while charging would leak into the next.
	/// </summary>
	public GameTests () {
		PlayerLoop.Clear ();
		Force.down = false;
	}

	static GameObject Make (string tag = null) {
		// The tag doubles as the name, so an object made with no tag has neither.
		GameObject g = new GameObject (tag);
		g.tag = tag;
		return g;
	}

	// The ball as the scene has it: tag Ball, with a Rigidbody, a SphereCollider and Ballspeed.
	static Rigidbody Ball () {
		// The ball is left at the origin with a zero rotation unless a test moves it; only
		// Ballspeed is a script, so only it gets Awake and Start.
		GameObject g = Make ("Ball");
		g.AddComponent<SphereCollider> ();
		g.AddComponent<Ballspeed> ();
		return g.AddComponent<Rigidbody> ();
	}

	static Force Shot (Rigidbody rb) {
		// The shot is tagged LineRenderer so that tests can find its Force later by that tag. pos1
		// and pos2 are separate objects that both start at the origin, so Length starts at 0.
		GameObject g = Make ("LineRenderer");
		g.AddComponent<LineRenderer> ();
		Force force = g.AddComponent<Force> ();
		force.ball = rb;
		force.pos1 = Make ().transform;
		force.pos2 = Make ().transform;
		force.audioSource = g.AddComponent<AudioSource> ();
		return force;
	}

	static float Length (Force force) {
		return Vector3.Distance (force.pos1.position, force.pos2.position);
	}

	static Accelerator Pad (float speedFactor, float speedDuration) {
		Accelerator pad = Make ("Accelerator").AddComponent<Accelerator> ();
		pad.speedFactor = speedFactor;
		pad.speedDuration = speedDuration;
		return pad;
	}

	/// <summary>
	/// Each slot is preset to "old" so that a test can see the first frame set it to "" (the first
	/// assert of the slots test).
	/// </summary>
	static ShowOnPress Board () {
		ShowOnPress show = Make ("Canvas").AddComponent<ShowOnPress> ();
		show.scoreBoard = Make ();
		show.scoreBoard.AddComponent<CanvasGroup> ();
		for (int i = 1; i <= 6; i++) {
			GameObject slot = Make ("Scoreslot" + i);
			slot.AddComponent<Text> ().text = "old";
			slot.AddComponent<ScoreScript> ();
		}
		return show;
	}

	static string Slot (int i) {
		return GameObject.FindWithTag ("Scoreslot" + i).GetComponent<Text> ().text;
	}

	/// <summary>
	/// Hole n scores "n" and gets one frame of its own; with 2 holes, slot 1 ends as "1" and slot 2
	/// as "2".
	/// </summary>
	static void Score (ShowOnPress show, int holes) {
		for (int hole = 1; hole <= holes; hole++) {
			show.currentScore = hole.ToString ();
			show.wasHit = true;
			PlayerLoop.Step ();
		}
	}

	static birdScoreScript Rating () {
		// Only the eagle and overBogey sprites are set, so the other ratings show a null sprite in
		// these tests.
		GameObject g = Make ("birdScore");
		g.AddComponent<Image> ();
		g.AddComponent<CanvasGroup> ();
		birdScoreScript bird = g.AddComponent<birdScoreScript> ();
		bird.eagle = new Sprite { name = "eagle" };
		bird.overBogey = new Sprite { name = "overBogey" };
		return bird;
	}

	// The rating display after its first frame of showing this rating.
	static birdScoreScript Show (string rating) {
		// The first frame runs Awake and Start before any rating is set. The second frame is the
		// first that shows the rating.
		birdScoreScript bird = Rating ();
		PlayerLoop.Step ();
		bird.currentBird = rating;
		bird.won = true;
		PlayerLoop.Step ();
		return bird;
	}

	// The cup with all that it reads and writes; the collider given, else the ball's, enters it.
	static birdScoreScript Cup (int par, int swings, Collider other = null) {
		// One frame first, so that every script has had Awake and Start before swings is set and
		// the trigger is sent. The trigger goes straight through SendMessage, as Program's Play
		// does when the ball reaches a zone.
		Rigidbody rb = Ball ();
		Force force = Shot (rb);
		Board ();
		birdScoreScript bird = Rating ();
		Make ("Reset").AddComponent<Resetter> ();
		WinCondition cup = Make ().AddComponent<WinCondition> ();
		cup.par = par;
		cup.next = Make ().transform;
		cup.next.position = new Vector3 (20, 0, 0);
		PlayerLoop.Step ();
		force.swings = swings;
		cup.gameObject.SendMessage ("OnTriggerEnter", other ?? rb.GetComponent<SphereCollider> ());
		return bird;
	}

	static GameObject Cam () {
		GameObject cam = Make ("MainCamera");
		cam.AddComponent<Camera> ();
		Golfcam golfcam = cam.AddComponent<Golfcam> ();
		golfcam.empty = Make ().transform;
		// The target sits at z 10, so the camera's expected start at z 7 is 3 behind it.
		golfcam.empty.position = new Vector3 (0, 0, 10);
		PlayerLoop.Step ();
		return cam;
	}

	[Fact]
	public void Mouse_X_turns_the_aim_line_the_ball_and_the_pivot_which_follow_the_ball () {
		Rigidbody rb = Ball ();
		LineEmpty line = Make ().AddComponent<LineEmpty> ();
		line.ball = rb.transform;
		ball pivot = Make ().AddComponent<ball> ();
		pivot.parent = rb.transform;
		Input.SetAxis ("Mouse X", 1);
		// 44 frames plus the one below make 45 frames at Mouse X 1 for 90 degrees, which is 2
		// degrees a frame. The ball is moved before the last frame so that following is checked
		// against a new position.
		PlayerLoop.Step (44);
		rb.transform.position = new Vector3 (1, 0, 2);
		PlayerLoop.Step ();
		Assert.Equal (90, rb.transform.rotation.eulerAngles.y, 0.001);
		Assert.Equal (90, line.transform.rotation.eulerAngles.y, 0.001);
		Assert.Equal (90, pivot.transform.rotation.eulerAngles.y, 0.001);
		Assert.Equal (rb.transform.position, line.transform.position);
		Assert.Equal (rb.transform.position, pivot.transform.position);
	}

	[Fact]
	public void Jump_charges_Mouse_Y_pulls_the_line_a_second_later_and_Fire1_shoots_along_the_ball () {
		Rigidbody rb = Ball ();
		rb.transform.position = new Vector3 (5, 0, 5);
		rb.transform.rotation = Quaternion.Euler (0, 90, 0);
		Force force = Shot (rb);
		LineRenderer line = force.GetComponent<LineRenderer> ();
		// 100 frames first, so that the Jump below is not ignored.
		PlayerLoop.Step (100);
		Input.Press ("Jump");
		Input.SetAxis ("Mouse Y", 1);
		// Jump comes in a frame with no fixed step, as a fast frame would give; the assert below
		// expects it to count all the same.
		PlayerLoop.Step (1, 0);
		PlayerLoop.Step (50);
		Assert.Equal (1, force.swings);
		Assert.Equal (0, Length (force));
		PlayerLoop.Step (30);
		// After one second (50 frames of 0.02) the line is still 0; 30 more frames at Mouse Y 1
		// give 0.3.
		Assert.Equal (0.3, Vector3.Distance (line.GetPosition (0), line.GetPosition (1)), 0.001);
		Input.SetAxis ("Mouse Y", 0);
		Input.Press ("Fire1");
		PlayerLoop.Step ();
		Assert.Equal (Math.Pow (4.5, Math.Sqrt (Math.Sqrt (30))) * Time.deltaTime, rb.velocity.x, 0.01);
		Assert.Equal (0, rb.velocity.z, 0.001);
		Assert.Equal (new Vector3 (5, 0, 5), Resetter.originalPos);
		Assert.True (force.audioSource.isPlaying);
		Assert.False (Force.down);
		Assert.Equal (force.pos1.position, force.pos2.position);
	}

	[Fact]
	public void A_ball_slower_than_0_1_is_stopped_a_second_later () {
		Rigidbody slow = Ball ();
		Rigidbody rolling = Ball ();
		slow.velocity = new Vector3 (0, 0, 0.05f);
		rolling.velocity = new Vector3 (0, 0, 0.2f);
		PlayerLoop.Step (50);
		// At 0.02 a frame, one second is 50 frames: the slow ball keeps 0.05 through frame 50, is
		// stopped on frame 51, and the ball at 0.2 is never stopped.
		Assert.Equal (0.05f, slow.velocity.z);
		PlayerLoop.Step ();
		Assert.Equal (Vector3.zero, slow.velocity);
		PlayerLoop.Step (100);
		Assert.Equal (0.2f, rolling.velocity.z);
	}

	[Fact]
	public void The_boost_pad_multiplies_the_velocity_every_tenth_of_a_second_for_its_duration () {
		Rigidbody rb = Ball ();
		rb.velocity = new Vector3 (0, 0, 1);
		Accelerator pad = Pad (2, 0.5f);
		PlayerLoop.Step ();
		pad.gameObject.SendMessage ("OnTriggerEnter", rb.GetComponent<SphereCollider> ());
		// 0.1 second is 5 frames, so one doubling gives 2. After 105 more frames the result is 32
		// = 2^5: five doublings fit in the 0.5 second duration and none come after.
		PlayerLoop.Step (5);
		Assert.Equal (2, rb.velocity.z);
		PlayerLoop.Step (100);
		Assert.Equal (32, rb.velocity.z);
	}

	[Fact]
	public void The_reset_zone_returns_the_ball_to_its_start_clears_its_velocity_and_stops_the_boost () {
		Rigidbody rb = Ball ();
		rb.transform.position = new Vector3 (1, 0, 0);
		rb.velocity = new Vector3 (0, 0, 1);
		GameObject zone = Make ("Reset");
		zone.AddComponent<Resetter> ();
		Accelerator pad = Pad (2, 5);
		PlayerLoop.Step ();
		pad.gameObject.SendMessage ("OnTriggerEnter", rb.GetComponent<SphereCollider> ());
		// 10 frames at speed 1 move the ball 0.2 along z. The reset must return it to where it
		// stood before the first frame.
		PlayerLoop.Step (10);
		zone.SendMessage ("OnTriggerEnter", rb.GetComponent<SphereCollider> ());
		Assert.Equal (new Vector3 (1, 0, 0), rb.transform.position);
		Assert.Equal (Vector3.zero, rb.velocity);
		PlayerLoop.Step (10);
		rb.velocity = new Vector3 (0, 0, 1);
		// The pad's 5 second boost would still be running here, so an unchanged speed of 1 shows
		// the reset ended it.
		PlayerLoop.Step (20);
		Assert.Equal (1, rb.velocity.z);
	}

	[Fact]
	public void The_cup_rates_the_hole_scores_it_and_moves_the_ball_to_the_next_start () {
		// Par 3 in 2 swings is rated Birdie. The slot is written only on the frame after the cup
		// is entered.
		birdScoreScript bird = Cup (3, 2);
		Assert.Equal ("Birdie", bird.currentBird);
		Assert.True (bird.won);
		Assert.Equal (0, GameObject.FindWithTag ("LineRenderer").GetComponent<Force> ().swings);
		Assert.Equal (new Vector3 (20, 0, 0), GameObject.FindWithTag ("Ball").transform.position);
		PlayerLoop.Step ();
		Assert.Equal ("2", Slot (1));
	}

	/// <summary>
	/// Each row is par, swings and the rating the test expects. At 5 under par (par 7 in 2) it
	/// expects no rating at all.
	/// </summary>
	[Theory]
	[InlineData (3, 1, "HOLE IN ONE!")]
	[InlineData (3, 3, "Par")]
	[InlineData (4, 2, "Eagle")]
	[InlineData (5, 2, "Albatross")]
	[InlineData (6, 2, "Condor")]
	[InlineData (3, 4, "Bogey")]
	[InlineData (3, 5, "Double Bogey")]
	[InlineData (3, 6, "Triple Bogey")]
	[InlineData (3, 8, "5x Bogey...")]
	[InlineData (7, 2, null)]
	public void The_rating_follows_the_swings_against_par (int par, int swings, string rating) {
		Assert.Equal (rating, Cup (par, swings).currentBird);
	}

	[Fact]
	public void The_rating_sprite_shows_and_grows_for_100_frames_then_hides_at_its_old_scale () {
		birdScoreScript bird = Show ("Eagle");
		CanvasGroup group = bird.GetComponent<CanvasGroup> ();
		Assert.Equal ("eagle", bird.image.sprite.name);
		Assert.Equal (1, group.alpha);
		// With the first frame, this makes 100 shown frames. The scale is then about (11, 6), up
		// from 1, and it drops to z 0 once hidden.
		PlayerLoop.Step (99);
		Assert.Equal (1, group.alpha);
		Assert.Equal (11, bird.image.rectTransform.localScale.x, 0.01);
		Assert.Equal (6, bird.image.rectTransform.localScale.y, 0.01);
		PlayerLoop.Step ();
		Assert.Equal (0, group.alpha);
		Assert.False (bird.won);
		Assert.Equal (new Vector3 (1, 1, 0), bird.image.rectTransform.localScale);
	}

	[Fact]
	public void Any_other_rating_shows_the_overBogey_sprite () {
		Assert.Equal ("overBogey", Show ("5x Bogey...").image.sprite.name);
	}

	[Fact]
	public void Slots_start_empty_Tab_toggles_the_board_and_scores_fill_the_slots_in_turn () {
		ShowOnPress show = Board ();
		PlayerLoop.Step ();
		CanvasGroup board = show.scoreBoard.GetComponent<CanvasGroup> ();
		Assert.Equal ("", Slot (1));
		Assert.Equal (0, board.alpha);
		Input.Press ("tab");
		PlayerLoop.Step ();
		Assert.Equal (1, board.alpha);
		Input.Press ("tab");
		PlayerLoop.Step ();
		Assert.Equal (0, board.alpha);
		Score (show, 2);
		// Scores fill the slots in turn; a slot with no score stays "".
		Assert.Equal ("1", Slot (1));
		Assert.Equal ("2", Slot (2));
		Assert.Equal ("", Slot (3));
	}

	[Fact]
	public void Scores_after_the_sixth_hole_go_into_no_slot () {
		ShowOnPress show = Board ();
		PlayerLoop.Step ();
		// The seventh score finds no free slot and changes none of the six.
		Score (show, 7);
		Assert.Equal ("1", Slot (1));
		Assert.Equal ("6", Slot (6));
	}

	[Fact]
	public void The_camera_hides_the_cursor_starts_3_behind_its_target_and_the_wheel_moves_it () {
		GameObject cam = Cam ();
		Assert.False (Cursor.visible);
		Assert.Equal (new Vector3 (0, 0, 7), cam.transform.position);
		Input.SetAxis ("Mouse ScrollWheel", 1);
		PlayerLoop.Step ();
		// One frame of the wheel at 1 moves the camera 0.84 closer, from z 7 to 7.84.
		Assert.Equal (7.84, cam.transform.position.z, 0.001);
	}

	[Fact]
	public void The_camera_stays_between_2_and_33_from_its_target () {
		GameObject cam = Cam ();
		Input.SetAxis ("Mouse ScrollWheel", 1);
		PlayerLoop.Step (20);
		// Each range leaves room for one last step of up to 0.85 past the limit: the camera ends
		// 1.15 to 2 from its target zoomed in, and 33 to 33.85 zoomed out.
		Assert.InRange (10 - cam.transform.position.z, 1.15f, 2);
		Input.SetAxis ("Mouse ScrollWheel", -1);
		PlayerLoop.Step (60);
		Assert.InRange (10 - cam.transform.position.z, 33, 33.85f);
	}

	[Fact]
	public void Menu_buttons_load_a_scene_and_quit_and_Escape_goes_back_to_the_menu () {
		// The cursor is hidden first, so that the first frame must show it again.
		Cursor.visible = false;
		GameObject menu = Make ();
		LoadSceneOnClick load = menu.AddComponent<LoadSceneOnClick> ();
		menu.AddComponent<EscapeListener> ();
		PlayerLoop.Step ();
		Assert.True (Cursor.visible);
		load.LoadByIndex (2);
		Assert.Equal (2, SceneManager.loaded);
		Input.Press ("escape");
		PlayerLoop.Step ();
		Assert.Equal (0, SceneManager.loaded);
		menu.AddComponent<QuitOnClick> ().Quit ();
		Assert.True (Application.quitRequested);
	}

	[Fact]
	public void Music_plays_its_clip_at_start () {
		Music music = Make ().AddComponent<Music> ();
		music.source = music.gameObject.AddComponent<AudioSource> ();
		music.clip = new AudioClip ();
		PlayerLoop.Step ();
		Assert.Same (music.clip, music.source.clip);
		Assert.True (music.source.isPlaying);
	}

	[Fact]
	public void Obstacles_turn_by_speed_each_frame () {
		Rotatexyz spinner = Make ().AddComponent<Rotatexyz> ();
		spinner.x1 = spinner.z1 = true;
		spinner.speed = 2;
		drehen wheel = Make ().AddComponent<drehen> ();
		wheel.transform.rotation = Quaternion.Euler (10, 0, 30);
		wheel.speed = 5;
		PlayerLoop.Step (3);
		// After three frames the spinner is expected at 4 on x and z, and the wheel's z has gone
		// from 30 to 40 while its x of 10 stays.
		Assert.Equal (new Vector3 (4, 0, 4), spinner.transform.rotation.eulerAngles);
		Assert.Equal (new Vector3 (10, 0, 40), wheel.transform.rotation.eulerAngles);
	}

	[Fact]
	public void See_through_scripts_set_the_alpha_of_the_shared_material () {
		Material glass = new Material ();
		Material mist = new Material ();
		Renderer door = Make ().AddComponent<Renderer> ();
		// The door has no script; it shares the pane's material, so the pane's script changes the
		// door's alpha too.
		door.sharedMaterial = glass;
		GameObject pane = Make ();
		pane.AddComponent<Renderer> ().sharedMaterial = glass;
		pane.AddComponent<Transparency> ();
		GameObject fog = Make ();
		fog.AddComponent<Renderer> ().sharedMaterial = mist;
		fog.AddComponent<Transpsm> ();
		PlayerLoop.Step ();
		Assert.Equal (0.7f, door.sharedMaterial.color.a);
		Assert.Equal (0.042f, mist.color.a);
	}

	[Fact]
	public void Jump_is_ignored_until_more_than_100_fixed_steps_since_the_last_toggle () {
		Force force = Shot (Ball ());
		// Jump on the 100th frame is ignored and on the 101st counts. The same gap holds after
		// that: ignored 100 frames later, counted 101 frames later, which also ends the charge.
		PlayerLoop.Step (99);
		Input.Press ("Jump");
		PlayerLoop.Step ();
		Assert.Equal (0, force.swings);
		Input.Press ("Jump");
		PlayerLoop.Step ();
		Assert.Equal (1, force.swings);
		PlayerLoop.Step (99);
		Input.Press ("Jump");
		PlayerLoop.Step ();
		Assert.Equal (1, force.swings);
		Input.Press ("Jump");
		PlayerLoop.Step ();
		Assert.Equal (2, force.swings);
		Assert.False (Force.down);
	}

	[Fact]
	public void The_line_stops_near_7_never_goes_behind_pos1_and_holds_while_the_ball_moves () {
		Rigidbody rb = Ball ();
		Force force = Shot (rb);
		PlayerLoop.Step (100);
		Input.Press ("Jump");
		Input.SetAxis ("Mouse Y", 20);
		PlayerLoop.Step (100);
		// At Mouse Y 20 the line is expected to stop between 7 and 7.21 rather than keep growing.
		// Pulling back stops at pos1, and once the ball moves the line stays at 0.
		Assert.InRange (Length (force), 7, 7.21f);
		Input.SetAxis ("Mouse Y", -20);
		PlayerLoop.Step (50);
		Assert.Equal (force.pos1.position, force.pos2.position);
		Input.SetAxis ("Mouse Y", 20);
		rb.velocity = new Vector3 (0, 0, 1);
		PlayerLoop.Step (20);
		Assert.Equal (0, Length (force));
	}

	[Fact]
	public void The_pivot_pitches_only_inside_its_bands_and_not_while_charging () {
		ball pivot = Make ().AddComponent<ball> ();
		pivot.parent = Make ().transform;
		Input.SetAxis ("Mouse Y", -1);
		PlayerLoop.Step (60);
		// Mouse Y −1 pitches up to about 60. Mouse Y 1 pitches down to 348–350, which is −12 to
		// −10 wrapped. With Force.down set, the pitch does not change.
		Assert.InRange (pivot.transform.rotation.eulerAngles.x, 60, 62.01f);
		Input.SetAxis ("Mouse Y", 1);
		PlayerLoop.Step (60);
		Assert.InRange (pivot.transform.rotation.eulerAngles.x, 347.99f, 350.01f);
		float pitch = pivot.transform.rotation.eulerAngles.x;
		Force.down = true;
		Input.SetAxis ("Mouse Y", -1);
		PlayerLoop.Step (10);
		Assert.Equal (pitch, pivot.transform.rotation.eulerAngles.x);
	}

	[Fact]
	public void Another_collider_entering_the_pad_the_reset_zone_or_the_cup_does_nothing () {
		// A collider on an untagged object enters the cup, the pad and the reset zone. The ball
		// keeps speed 1, nothing is won and swings stays at 2.
		Collider other = Make ().AddComponent<SphereCollider> ();
		birdScoreScript bird = Cup (3, 2, other);
		Rigidbody rb = GameObject.FindWithTag ("Ball").GetComponent<Rigidbody> ();
		rb.velocity = new Vector3 (0, 0, 1);
		Accelerator pad = Pad (2, 1);
		PlayerLoop.Step ();
		pad.gameObject.SendMessage ("OnTriggerEnter", other);
		GameObject.FindWithTag ("Reset").SendMessage ("OnTriggerEnter", other);
		PlayerLoop.Step (10);
		Assert.Equal (1, rb.velocity.z);
		Assert.False (bird.won);
		Assert.Equal (2, GameObject.FindWithTag ("LineRenderer").GetComponent<Force> ().swings);
	}
}
