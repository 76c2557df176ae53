using UnityEngine;

public class SantaTrigger1 : MonoBehaviour {


	bool used;

	public GameObject enable, VoiceLines;

	/// <summary>
	/// Only the first Player entry counts; it enables the object and plays line 28.
	/// </summary>
	void OnTriggerEnter (Collider other) {

		if(other.tag == "Player" && !used){

			used = true;

			enable.SetActive (true);

			VoiceLines.GetComponent<VoiceLinesControl>().PlayLine (28);

		}

	}

}
