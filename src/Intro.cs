using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

public class Intro : MonoBehaviour {

	bool canReduceVolume;

	public AudioSource music;

	/// <summary>
	/// The fade starts 60 s in (1 + 59) and lasts 3.5 s. At 0.7 per second it takes about 1.4 s
	/// from full volume 1, before the House scene loads.
	/// </summary>
	IEnumerator Start () {

		yield return new WaitForSeconds (1f);

		gameObject.GetComponent<AudioSource>().Play ();

			yield return new WaitForSeconds (59);

		canReduceVolume = true;

			yield return new WaitForSeconds (3.5f);

		SceneManager.LoadScene("House");

	}

	void Update () {

		if (canReduceVolume) {

			music.volume -= 0.7f * Time.deltaTime;

		}

	}

}
