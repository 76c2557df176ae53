/*
 * Clicking this collider passes its id to MilkStationControl.NewIngredient.
 */
using UnityEngine;

public class MilkIngredient : MonoBehaviour {


	public int id;

	public GameObject milkStationControl;

	void OnMouseDown () {

		milkStationControl.GetComponent<MilkStationControl>().NewIngredient (id);

	}

}
