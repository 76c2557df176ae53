/*
 * Chases a target with a NavMeshAgent and ends the scene when it gets close. Each frame it
 * measures the straight-line distance to the target; within 1.8 units it starts a caught sequence
 * once. Separately, it points the agent at the target's current position at most every 0.2 s. The
 * caught sequence shows a jumpscare object, flickers the black screen and loads the House2 scene.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
using UnityEngine.AI;

public class SantaAI : MonoBehaviour {

	NavMeshAgent nav;

	public Transform target;

	float Distance;

	float StopDistance = 1.8f;

	GameObject BlackScreen;

	/// <summary>
	/// Keeps CaughtPlayer from starting more than once; the destination refresh goes on after a
	/// catch.
	/// </summary>
	bool doneChasing;

	public GameObject santaJumpscare;

	void Start () {

		BlackScreen = GameObject.FindWithTag("BlackScreen");

		nav = gameObject.GetComponent<NavMeshAgent>();

	}

	/// <summary>
	/// Cleared while a ResetDestination wait runs, so Update starts at most one refresh per 0.2 s
	/// instead of one per frame.
	/// </summary>
	bool canResetDestination = true;

	void Update () {

		// This is straight-line distance, not NavMesh path length; since the test is <=, exactly
		// 1.8 units counts as caught.
		Distance = Vector3.Distance(target.position, transform.position);

		if (Distance <= StopDistance && !doneChasing) {

			doneChasing = true;

			StartCoroutine (CaughtPlayer ());

		}

		if (canResetDestination) {

			StartCoroutine (ResetDestination ());
		}
	}

	IEnumerator ResetDestination () {

		canResetDestination = false;
		nav.SetDestination(target.position);

		yield return new WaitForSeconds(0.2f);

		canResetDestination = true;
	}

	/// <summary>
	/// Timing: the jumpscare shows for 0.2 s, then 12 appear and disappear pairs of 0.025 s each
	/// take 0.6 s, then a 0.1 s wait, so House2 loads about 0.9 s after the catch. The flicker ends
	/// on InstantDisappear.
	/// </summary>
	IEnumerator CaughtPlayer () {

		santaJumpscare.SetActive (true);

		yield return new WaitForSeconds (0.2f);

		BlackScreen.SendMessage ("InstantAppear");

			yield return new WaitForSeconds (0.025f);

		BlackScreen.SendMessage ("InstantDisappear");

			yield return new WaitForSeconds (0.025f);

		BlackScreen.SendMessage ("InstantAppear");

			yield return new WaitForSeconds (0.025f);

		BlackScreen.SendMessage ("InstantDisappear");

			yield return new WaitForSeconds (0.025f);

		BlackScreen.SendMessage ("InstantAppear");

			yield return new WaitForSeconds (0.025f);

		BlackScreen.SendMessage ("InstantDisappear");

			yield return new WaitForSeconds (0.025f);

		BlackScreen.SendMessage ("InstantAppear");

			yield return new WaitForSeconds (0.025f);

		BlackScreen.SendMessage ("InstantDisappear");

			yield return new WaitForSeconds (0.025f);

		BlackScreen.SendMessage ("InstantAppear");

			yield return new WaitForSeconds (0.025f);

		BlackScreen.SendMessage ("InstantDisappear");

			yield return new WaitForSeconds (0.025f);

		BlackScreen.SendMessage ("InstantAppear");

			yield return new WaitForSeconds (0.025f);

		BlackScreen.SendMessage ("InstantDisappear");

			yield return new WaitForSeconds (0.025f);

		BlackScreen.SendMessage ("InstantAppear");

			yield return new WaitForSeconds (0.025f);

		BlackScreen.SendMessage ("InstantDisappear");

			yield return new WaitForSeconds (0.025f);

		BlackScreen.SendMessage ("InstantAppear");

			yield return new WaitForSeconds (0.025f);

		BlackScreen.SendMessage ("InstantDisappear");

			yield return new WaitForSeconds (0.025f);

		BlackScreen.SendMessage ("InstantAppear");

			yield return new WaitForSeconds (0.025f);

		BlackScreen.SendMessage ("InstantDisappear");

			yield return new WaitForSeconds (0.025f);

		BlackScreen.SendMessage ("InstantAppear");

			yield return new WaitForSeconds (0.025f);

		BlackScreen.SendMessage ("InstantDisappear");

			yield return new WaitForSeconds (0.025f);

		BlackScreen.SendMessage ("InstantAppear");

			yield return new WaitForSeconds (0.025f);

		BlackScreen.SendMessage ("InstantDisappear");

			yield return new WaitForSeconds (0.025f);

		BlackScreen.SendMessage ("InstantAppear");

			yield return new WaitForSeconds (0.025f);

		BlackScreen.SendMessage ("InstantDisappear");

			yield return new WaitForSeconds (0.025f);

			yield return new WaitForSeconds (0.1f);

		SceneManager.LoadScene("House2");

	}

}
