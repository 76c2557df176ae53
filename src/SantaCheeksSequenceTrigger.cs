/*
 * Runs a one-time cutscene when the player enters: the player is hidden and a sequence camera
 * takes over, then clapping and two voice lines play while Santa and a light are shown for 5 s.
 * After 3 more seconds the view returns to the player behind an instant black screen. It ends by
 * enabling two upstairs room triggers.
 */
using UnityEngine;
using System.Collections;

public class SantaCheeksSequenceTrigger : MonoBehaviour {


	bool used;

	public GameObject santaLight;

	public GameObject player, playerCamera, sequenceCamera;

	GameObject BlackScreen;

	public GameObject VoiceLinesControl;

	void Start () {

		BlackScreen = GameObject.FindWithTag("BlackScreen");

	}

	void OnTriggerEnter (Collider other) {

		// Only the first entry by a Player-tagged collider counts, because used is set before the
		// coroutine starts.
		if(other.tag == "Player" && !used){
			used = true;
			StartCoroutine (Sequence ());
		}

	}

	public GameObject upstairsRoomTrigger1, upstairsRoomTrigger2;

	public GameObject santa, clappingSound;

	IEnumerator Sequence () {

		player.SendMessage ("DisableMovement");

		playerCamera.GetComponent<HouseRaycast>().LockCrosshairControl ();

		player.SetActive (false);

		sequenceCamera.SetActive (true);

		clappingSound.SetActive (true);

		VoiceLinesControl.SendMessage ("PlayLine", 23);

			yield return new WaitForSeconds (3.2f);

		santa.SetActive (true);

		santaLight.SetActive (true);

			yield return new WaitForSeconds (1f);

		VoiceLinesControl.SendMessage ("PlayLine", 24);

			yield return new WaitForSeconds (5f);

		santa.SetActive (false);

		santaLight.SetActive (false);

			yield return new WaitForSeconds (3f);

		BlackScreen.SendMessage ("InstantAppear");

		yield return new WaitForSeconds (0.1f);

		sequenceCamera.SetActive (false);

		player.SetActive (true);

		playerCamera.GetComponent<HouseRaycast>().UnlockCrosshairControl ();

		// Turns the camera by 90 through PlayerMouseLook, as after Santa's arrival.
		playerCamera.GetComponent<PlayerMouseLook>().ChangeCameraRotation (90f);

		player.SendMessage ("EnableMovement");

		BlackScreen.SendMessage ("FadeIn");

		upstairsRoomTrigger1.SetActive (true);
		upstairsRoomTrigger2.SetActive (true);

	}

}
