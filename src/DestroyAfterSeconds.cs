/*
 * Destroys its own GameObject time seconds after Start, 1 by default.
 */
using UnityEngine;
using System.Collections;

public class DestroyAfterSeconds : MonoBehaviour {

	public float time = 1f;

	IEnumerator Start () {

		yield return new WaitForSeconds(time);

		Destroy (gameObject);

	}

}
