/*
 * Runs the house level as a chain of scripted stages: the opening radio briefing, building and
 * placing the radio tracker, making and placing a cookie, mixing and placing milk, then a long
 * cutscene of Santa arriving. Each stage is a coroutine started from a public method, and most end
 * by enabling the trigger or outline that opens the next stage, which fixes their order. The
 * stages share the BlackScreen found by tag, the to-do text, the walkie-talkie animation and the
 * HouseRaycast on the player camera, whose interaction or crosshair is locked during scripted
 * parts. Voice lines are sent to VoiceLinesControl by number through SendMessage.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class LevelControlHouse : MonoBehaviour {


	// ---------PART 1---------//

	public Animation WT_AC;

	public GameObject VoiceLinesControl;

	public Text todoList;

	public GameObject radioLight, anthenaLight;

	public GameObject playerCamera;

	/// <summary>
	/// Set on their own by HaveRadio and HaveAnthena, so the parts can be picked up in either
	/// order; the outline appears only once both are true.
	/// </summary>
	bool haveRadio, haveAnthena;

	public GameObject radiotrackerOutlineObj, radiotrackerPlaced;

	public GameObject player;

	/// <summary>
	/// Looked up by tag in Start, so an object tagged BlackScreen must be in the scene before any
	/// sequence sends it messages.
	/// </summary>
	GameObject BlackScreen;

	/// <summary>
	/// Interaction is locked first, so nothing can be picked up during the briefing; it comes back
	/// about 15.9 s later (1 + 0.3 + 7.8 + 5.8 + 1).
	/// </summary>
	IEnumerator Start () {

		BlackScreen = GameObject.FindWithTag("BlackScreen");

		playerCamera.GetComponent<HouseRaycast>().CannotInteract ();

		yield return new WaitForSeconds(1f);

		// The take-out clip plays for 0.3 s, then the idle clip; every radio call below opens with
		// the same pair.
		WT_AC.Play ("WT_takeOutAnimation");
		yield return new WaitForSeconds(0.3f);
		WT_AC.Play ("WT_idleAnimation");

		VoiceLinesControl.SendMessage ("PlayLine", 1);

			// Each wait sets when the next step starts, so changing one moves every later step by
			// the same amount.
			yield return new WaitForSeconds (7.8f);

		VoiceLinesControl.SendMessage ("PlayLine", 2);

			yield return new WaitForSeconds (5.8f);

		WT_AC.Play ("WT_putDownAnimation");

		yield return new WaitForSeconds(1f);

		todoList.text = "To do list:\n\nPut together a radio tracker - get a radio and the anthena.";

		// The radio and antenna lights are enabled only here, after the briefing ends.
		radioLight.SetActive (true);

		anthenaLight.SetActive (true);

		playerCamera.GetComponent<HouseRaycast>().CanInteract ();

	}

	public void HaveRadio () {

		haveRadio = true;

		CheckIfRadioTrackerReady ();

	}

	public void HaveAnthena () {

		haveAnthena = true;

		CheckIfRadioTrackerReady ();

	}

	/// <summary>
	/// Runs after each pickup; calling it again for a part already held just sets the flag again
	/// and repeats the check.
	/// </summary>
	void CheckIfRadioTrackerReady () {

		if(haveRadio && haveAnthena){

			radiotrackerOutlineObj.SetActive (true);

			todoList.text = "To do list:\n\nPut together a radio tracker - place the radio tracker.";

		}

	}

	/// <summary>
	/// Only starts the coroutine, so each call runs the whole placing sequence again.
	/// </summary>
	public void PlaceRadioTracker () {

		StartCoroutine (PlaceRadioSequence ());

	}

	/// <summary>
	/// Enabled when the tracker is placed; its beep interval is changed three times in later
	/// stages, and the final cutscene disables it.
	/// </summary>
	public GameObject radioBeeper;

	IEnumerator PlaceRadioSequence () {

		radiotrackerPlaced.SetActive (true);

		todoList.text = "";

		radioBeeper.SetActive (true);

		yield return new WaitForSeconds(0.5f);

		WT_AC.Play ("WT_takeOutAnimation");
		yield return new WaitForSeconds(0.3f);
		WT_AC.Play ("WT_idleAnimation");

		VoiceLinesControl.SendMessage ("PlayLine", 3);

			yield return new WaitForSeconds (4f);

		VoiceLinesControl.SendMessage ("PlayLine", 4);

			yield return new WaitForSeconds (11.8f);

		VoiceLinesControl.SendMessage ("PlayLine", 5);

			yield return new WaitForSeconds (5.8f);

		WT_AC.Play ("WT_putDownAnimation");

		yield return new WaitForSeconds(1f);

		todoList.text = "To do list:\n\nPrepare a cookie for Santa";

		// Enabling the cookie station trigger is what leads into the cookie stage, so the cookie
		// comes before the milk.
		cookieStationTrigger.SetActive (true);

	}




	// ---------PART 2---------//

	public GameObject milkCamera, mapCollider, milkIngredientsTriggers, milkStationTrigger;

	/// <summary>
	/// cookiePlaced is moved to cookieLocation's position when PlaceCookie runs.
	/// </summary>
	public GameObject cookieCamera, cookieIngredientsTriggers, cookieStationTrigger, cookieOutline, milkOutline, cookiePlaced,
	cookieLocation, cup;

	public void MilkStationStart () {

		StartCoroutine (MilkStationStartSequence());

	}

	/// <summary>
	/// Hides the cut: the black screen appears at once, and 0.1 s later the player is swapped for
	/// the milk camera and the screen fades in.
	/// </summary>
	IEnumerator MilkStationStartSequence () {

		player.SendMessage ("DisableMovement");

		playerCamera.GetComponent<HouseRaycast>().LockCrosshairControl ();

		BlackScreen.SendMessage ("InstantAppear");

		yield return new WaitForSeconds (0.1f);

		player.SetActive (false);

		milkCamera.SetActive (true);

		BlackScreen.SendMessage ("FadeIn");
		// Layer 2 is Unity's built-in Ignore Raycast layer, so the map collider does not catch the
		// mouse clicks meant for the ingredient triggers; the end sequence puts it back on layer
		// 0.
		mapCollider.layer = 2;

		milkIngredientsTriggers.SetActive (true);

		yield return new WaitForSeconds (0.1f);

		// The ingredients are listed in the order MilkStationControl accepts them: milk, whiskey,
		// then nutmeg.
		todoList.text = "To do list:\n\nPrepare SPECIAL milk for Santa:\n-Milk\n-Whiskey\n-A sprinkle of nutmeg";

		// The cursor is freed, shown and kept inside the window so the ingredients can be clicked.
		Screen.lockCursor = false;

		Cursor.visible = true;
	

		Cursor.lockState = CursorLockMode.Confined;
	}

	public void MilkStationEnd () {

		StartCoroutine (MilkStationEndSequence());

	}

	/// <summary>
	/// Undoes the start step by step: layer 0, black screen, crosshair unlocked, milk camera
	/// swapped back for the player, movement on, fade in, ingredient triggers off and cursor locked
	/// again.
	/// </summary>
	IEnumerator MilkStationEndSequence () {

		todoList.text = "";

		mapCollider.layer = 0;

		BlackScreen.SendMessage ("InstantAppear");

		yield return new WaitForSeconds (0.1f);

		playerCamera.GetComponent<HouseRaycast>().UnlockCrosshairControl ();

		milkCamera.SetActive (false);

		player.SetActive (true);

		player.SendMessage ("EnableMovement");

		BlackScreen.SendMessage ("FadeIn");

		milkIngredientsTriggers.SetActive (false);

		Screen.lockCursor = true;

		Cursor.visible = false;
		Cursor.lockState = CursorLockMode.Locked;

		yield return new WaitForSeconds(0.5f);

		WT_AC.Play ("WT_takeOutAnimation");
		yield return new WaitForSeconds(0.3f);
		WT_AC.Play ("WT_idleAnimation");

		VoiceLinesControl.SendMessage ("PlayLine", 9);

			yield return new WaitForSeconds (7.8f);

		VoiceLinesControl.SendMessage ("PlayLine", 10);
		// The second of three beep speed-ups, from 0.9 s to 0.7 s; each call also shortens the
		// clapping radio's interval by 0.15 s and raises its volume by 0.15.
		radioBeeper.GetComponent<RadioBeeper>().NewBeepInterval (0.7f);

			yield return new WaitForSeconds (13f);

		WT_AC.Play ("WT_putDownAnimation");

		yield return new WaitForSeconds(0.5f);

		todoList.text = "To do list:\n\nPlace milk for Santa";

		// The milk outline is the step that leads into PlaceMilk.
		milkOutline.SetActive (true);

	}




	public void CookieStationStart () {

		StartCoroutine (CookieStationStartSequence());

	}

	/// <summary>
	/// Same steps as the milk start, except that no ingredient list is written to the to-do text.
	/// </summary>
	IEnumerator CookieStationStartSequence () {

		player.SendMessage ("DisableMovement");

		playerCamera.GetComponent<HouseRaycast>().LockCrosshairControl ();

		BlackScreen.SendMessage ("InstantAppear");

		yield return new WaitForSeconds (0.1f);

		player.SetActive (false);

		cookieCamera.SetActive (true);

		BlackScreen.SendMessage ("FadeIn");

		mapCollider.layer = 2;

		cookieIngredientsTriggers.SetActive (true);

		yield return new WaitForSeconds (0.1f);

		Screen.lockCursor = false;

		Cursor.visible = true;
		Cursor.lockState = CursorLockMode.Confined;
	}

	public void CookieStationEnd () {

		StartCoroutine (CookieStationEndSequence());

	}

	/// <summary>
	/// Only the cookie end sequence uses this; it is shown and its sound played before the view
	/// returns to the player.
	/// </summary>
	public GameObject belvanorShoe;

	/// <summary>
	/// The shoe is shown for 2 s (0.4 + 1.6) before the return; the rest follows
	/// MilkStationEndSequence.
	/// </summary>
	IEnumerator CookieStationEndSequence () {

		belvanorShoe.SetActive (true);

		todoList.text = "";

		yield return new WaitForSeconds(0.4f);

		belvanorShoe.GetComponent<AudioSource>().Play ();

			yield return new WaitForSeconds (1.6f);

		belvanorShoe.SetActive (false);

		mapCollider.layer = 0;

		BlackScreen.SendMessage ("InstantAppear");

		yield return new WaitForSeconds (0.1f);

		playerCamera.GetComponent<HouseRaycast>().UnlockCrosshairControl ();

		cookieCamera.SetActive (false);

		player.SetActive (true);

		player.SendMessage ("EnableMovement");

		BlackScreen.SendMessage ("FadeIn");

		cookieIngredientsTriggers.SetActive (false);

		Screen.lockCursor = true;
		Cursor.visible = false;
		Cursor.lockState = CursorLockMode.Locked;

		yield return new WaitForSeconds(0.5f);

		WT_AC.Play ("WT_takeOutAnimation");
		yield return new WaitForSeconds(0.3f);
		WT_AC.Play ("WT_idleAnimation");

		VoiceLinesControl.SendMessage ("PlayLine", 6);

			yield return new WaitForSeconds (1.9f);

		VoiceLinesControl.SendMessage ("PlayLine", 7);

			yield return new WaitForSeconds (3.7f);

		VoiceLinesControl.SendMessage ("PlayLine", 8);
		// The first beep speed-up, from 1.2 s to 0.9 s; the clap interval drops from 1.987 s to
		// 1.837 s.
		radioBeeper.GetComponent<RadioBeeper>().NewBeepInterval (0.9f);

			yield return new WaitForSeconds (15.7f);

		WT_AC.Play ("WT_putDownAnimation");

		yield return new WaitForSeconds(0.5f);

		todoList.text = "To do list:\n\nPlace a cookie for Santa";

		cookieOutline.SetActive (true);

	}

	/// <summary>
	/// Runs at once rather than as a coroutine: it moves the cookie into place, shows it and opens
	/// the milk station.
	/// </summary>
	public void PlaceCookie () {

		cookiePlaced.transform.position = cookieLocation.transform.position;

		cookiePlaced.SetActive (true);

		todoList.text = "To do list:\n\nPrepare SPECIAL milk for Santa";

		milkStationTrigger.SetActive (true);

	}




	public void PlaceMilk () {

		StartCoroutine (PlaceMilkSequence ());

	}

	public GameObject radioCamera;

	/// <summary>
	/// The last house stage: radio calls, a fade to the radio camera, three chimney cameras around
	/// Santa's arrival, then the player is moved and left walking toward the upstairs trigger.
	/// </summary>
	IEnumerator PlaceMilkSequence () {

		todoList.text = "";

		cup.SetActive (true);

		yield return new WaitForSeconds(1f);

		WT_AC.Play ("WT_takeOutAnimation");
		yield return new WaitForSeconds(0.3f);
		WT_AC.Play ("WT_idleAnimation");

		VoiceLinesControl.SendMessage ("PlayLine", 11);

			yield return new WaitForSeconds (2.2f);

		VoiceLinesControl.SendMessage ("PlayLine", 12);

			yield return new WaitForSeconds (1.3f);

		VoiceLinesControl.SendMessage ("PlayLine", 13);

			yield return new WaitForSeconds (10f);

		VoiceLinesControl.SendMessage ("PlayLine", 14);

			yield return new WaitForSeconds (3.3f);

		VoiceLinesControl.SendMessage ("PlayLine", 15);

			yield return new WaitForSeconds (2.8f);

		VoiceLinesControl.SendMessage ("PlayLine", 16);
		// The third speed-up, to beeps every 0.45 s; after all three calls the clap interval is
		// 1.537 s (1.987 - 3 × 0.15) and its volume is 0.45 higher.
		radioBeeper.GetComponent<RadioBeeper>().NewBeepInterval (0.45f);

			yield return new WaitForSeconds (3f);

		VoiceLinesControl.SendMessage ("PlayLine", 17);

			yield return new WaitForSeconds (6.2f);

		WT_AC.Play ("WT_putDownAnimation");

		yield return new WaitForSeconds (2f);

		// The fade out runs for 1.2 s before the player is swapped for the radio camera.
		BlackScreen.SendMessage ("FadeOut");

			yield return new WaitForSeconds (1.2f);

		player.SendMessage ("DisableMovement");

		playerCamera.GetComponent<HouseRaycast>().LockCrosshairControl ();

		player.SetActive (false);

		radioCamera.SetActive (true);

		BlackScreen.SendMessage ("FadeIn");

		VoiceLinesControl.SendMessage ("PlayLine", 18);

			yield return new WaitForSeconds (1.8f);

		VoiceLinesControl.SendMessage ("PlayLine", 19);

			yield return new WaitForSeconds (5.5f);

		bodyFallSound.Play ();

			yield return new WaitForSeconds (5.7f);

		// The beeper, the tracker's own audio and the clapping radio are all stopped together,
		// during the fade that follows.
		radioBeeper.SetActive (false);

		radiotrackerPlaced.GetComponent<AudioSource>().Stop ();

		clappingRadio.SetActive (false);

		BlackScreen.SendMessage ("FadeOut");

			yield return new WaitForSeconds (2.5f);

		BlackScreen.SendMessage ("FadeIn");

		radioCamera.SetActive (false);

		chimneyCamera.SetActive (true);

			yield return new WaitForSeconds (1.5f);

		VoiceLinesControl.SendMessage ("PlayLine", 20);

			yield return new WaitForSeconds (9.5f);

		santa1.SetActive (true);

		santaLandingParticles.SetActive (true);

		ambient1.SetActive (true);
		ambient2.Play ();

			yield return new WaitForSeconds (4f);

		// Each camera is turned off before the next is turned on, so only one chimney camera is
		// active at a time.
		chimneyCamera.SetActive (false);
		chimneyCamera1.SetActive (true);

		santa1.SetActive (false);
		santa2.SetActive (true);

		VoiceLinesControl.SendMessage ("PlayLine", 26);

			yield return new WaitForSeconds (9f);

		VoiceLinesControl.SendMessage ("PlayLine", 27);

		santa2.GetComponent<Animator>().SetInteger ("AnimState", 3);

			yield return new WaitForSeconds (4f);

		chimneyCamera1.SetActive (false);
		chimneyCamera2.SetActive (true);

			yield return new WaitForSeconds (2.2f);

		BlackScreen.SendMessage ("InstantAppear");

		yield return new WaitForSeconds (0.1f);

		BlackScreen.SendMessage ("FadeIn");

		santa2.SetActive (false);

		chimneyCamera2.SetActive (false);

		stairsFir.SetActive (false);

		// The player is moved while still inactive and then activated, so it appears at the new
		// spot behind the black screen.
		player.transform.position = playerNewLocationAfterSantaArrival.position;

		player.SetActive (true);

		playerCamera.GetComponent<HouseRaycast>().UnlockCrosshairControl ();

		// Turns the view by 90 through PlayerMouseLook after the move.
		playerCamera.GetComponent<PlayerMouseLook>().ChangeCameraRotation (90f);

		yield return new WaitForSeconds(0.5f);

		WT_AC.Play ("WT_takeOutAnimation");
		yield return new WaitForSeconds(0.3f);
		WT_AC.Play ("WT_idleAnimation");

		VoiceLinesControl.SendMessage ("PlayLine", 21);

			yield return new WaitForSeconds (9.8f);

		// Movement returns only 9.8 s into the call, and the DisableRunning message follows right
		// away.
		player.SendMessage ("EnableMovement");

		player.SendMessage ("DisableRunning");

		VoiceLinesControl.SendMessage ("PlayLine", 22);

			yield return new WaitForSeconds (8.5f);

		WT_AC.Play ("WT_putDownAnimation");

		// The last step of this chain: the upstairs trigger is enabled once the walkie-talkie is
		// put away.
		santaCheeksUpstairsTrigger.SetActive (true);

	}

	/// <summary>
	/// These cutscene objects are used only by PlaceMilkSequence.
	/// </summary>
	public GameObject ambient1, clappingRadio;

	public AudioSource ambient2, bodyFallSound;

	public Transform playerNewLocationAfterSantaArrival;

	public GameObject santaCheeksUpstairsTrigger, stairsFir;

	public GameObject santaLandingParticles;

	public GameObject chimneyCamera, chimneyCamera1, chimneyCamera2, santa1, santa2;

}
