/*
 * Loops a beep and a clapping radio on their own timers, each guarded by a flag so Update starts
 * only one wait of each kind at a time.
 */
using UnityEngine;
using System.Collections;

public class RadioBeeper : MonoBehaviour {

	bool canBeep = true, canClap = true;

	float beepInterval = 1.2f, clapInterval = 1.987f;

	public AudioSource clappingRadio;

	void Update () {

		if(canBeep){

			StartCoroutine (Beep ());

		}
		if(canClap){

			StartCoroutine (Clap ());

		}

	}

	IEnumerator Beep () {

		canBeep = false;

		gameObject.GetComponent<AudioSource>().Play ();

		yield return new WaitForSeconds (beepInterval);

		canBeep = true;

	}

	IEnumerator Clap () {

		canClap = false;

		clappingRadio.Play ();

		yield return new WaitForSeconds (clapInterval);

		canClap = true;

	}

	/// <summary>
	/// Each call replaces the beep gap and takes 0.15 s off the clap gap: one call turns 1.987 into
	/// 1.837.
	/// </summary>
	public void NewBeepInterval (float interval) {

		beepInterval = interval;

		clapInterval -= 0.15f;

		clappingRadio.volume += 0.15f;

	}

}
