/*
 * Sets the to-do text to the car key task one second after the scene starts.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class LevelControlHouse2 : MonoBehaviour {


	public Text toDoText;

	IEnumerator Start () {

		yield return new WaitForSeconds(1f);

		toDoText.text = "To do list:\n\nFind the car key upstairs";

	}

}
