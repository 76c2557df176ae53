/*
 * Sets this object's Animator to a random speed between 0.8 and 1.2 at start.
 */
using UnityEngine;

public class ReindeerRandomAnimationSpeed : MonoBehaviour {

	void Start () {
        gameObject.GetComponent<Animator>().speed = Random.Range(0.8f, 1.2f);
    }
}
