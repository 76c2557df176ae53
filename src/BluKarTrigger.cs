/*
 * One-time trigger: when a Player-tagged collider enters, it stops player movement, hides santa,
 * shows the black screen and loads the Forest scene 3 s later.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

public class BluKarTrigger : MonoBehaviour {


	bool used;

	GameObject BlackScreen;

	public GameObject santa;

	public GameObject player;

	void Start () {

		BlackScreen = GameObject.FindWithTag("BlackScreen");

	}

	void OnTriggerEnter (Collider other) {

		if(other.tag == "Player" && !used){
			used = true;
			StartCoroutine (Sequence ());
		}
	}

	IEnumerator Sequence () {

		player.SendMessage ("DisableMovement");

		santa.SetActive (false);

		BlackScreen.SendMessage ("InstantAppear");

		yield return new WaitForSeconds (3f);

		SceneManager.LoadScene("Forest");

	}

}
