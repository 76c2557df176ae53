using UnityEngine;
using UnityEngine.UI;

public class CarKey : MonoBehaviour {

	public GameObject bluKarTrigger, reindeer, santaTrigger;

	public Text toDoText;

	/// <summary>
	/// HouseRaycast calls this by name when E is pressed on the key; it opens the car trigger, the
	/// reindeer and the pursuer trigger, then hides the key.
	/// </summary>
	void Func () {

		bluKarTrigger.SetActive (true);

		reindeer.SetActive (true);

		santaTrigger.SetActive (true);

		toDoText.text = "To do list:\n\nGet in the car";

		gameObject.SetActive (false);

	}

}
