/*
 * Fills the cup only in the order of ids 1, 2 and 3, showing each part with a sound; any other
 * click is ignored. Once all three are in, the next click with any id ends the station, hides the
 * cup and disables this object.
 */
using UnityEngine;

public class MilkStationControl : MonoBehaviour {

	public GameObject milkInCup, whiskeyInCup, nutmegInCup, cup, levelControlHouse;

	int ingredientsAdded;

	public AudioSource ingredientSound;

	public void NewIngredient (int id) {

		if (id == 1 && ingredientsAdded == 0) {

			milkInCup.SetActive (true);
			ingredientsAdded++;

			ingredientSound.Play ();

		} else if (id == 2 && ingredientsAdded == 1) {

			whiskeyInCup.SetActive (true);
			ingredientsAdded++;

			ingredientSound.Play ();

		} else if (id == 3 && ingredientsAdded == 2) {

			nutmegInCup.SetActive (true);
			ingredientsAdded++;

			ingredientSound.Play ();

		} else if (ingredientsAdded == 3) {

			levelControlHouse.GetComponent<LevelControlHouse>().MilkStationEnd ();

			cup.SetActive (false);
			milkInCup.SetActive (false);
			whiskeyInCup.SetActive (false);
			nutmegInCup.SetActive (false);

			ingredientSound.Play ();

			gameObject.SetActive (false);

		}

	}


}
