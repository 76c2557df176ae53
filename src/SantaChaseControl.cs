/*
 * Watches the distance to target every frame and, once it falls to 12 units, runs a single catch
 * sequence. A jumpscare object appears, endTrigger is switched off, the black screen strobes, and
 * the Forest scene reloads.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class SantaChaseControl : MonoBehaviour
{
    public Transform target;
    private float Distance;
    /// <summary>
    /// Catch range in world units, compared with &lt;=, so a distance of exactly 12 counts as
    /// caught.
    /// </summary>
    private float StopDistance = 12f;

    private GameObject BlackScreen;
    private bool doneChasing;
    public GameObject santaJumpscare;
    public GameObject endTrigger;

    void Start()
    {
        // BlackScreen is found by tag once, so it must be present when the scene starts for the
        // strobe below to work.
        BlackScreen = GameObject.FindWithTag("BlackScreen");
    }

    void Update()
    {
        // Distance is measured every frame even after the catch; doneChasing is what keeps the
        // coroutine from starting twice.
        Distance = Vector3.Distance(target.position, transform.position);
        if (Distance <= StopDistance && doneChasing == false)
        {
            doneChasing = true;
            StartCoroutine(CaughtPlayer());
        }
    }

    IEnumerator CaughtPlayer()
    {
        santaJumpscare.SetActive(true);
        // endTrigger is turned off before any wait, so it cannot fire during the catch sequence.
        endTrigger.SetActive(false);
        // The jumpscare is on screen alone for 0.2 s before the strobe begins.
        yield return new WaitForSeconds(0.2f);
        // Thirteen on/off pairs at 0.025 s each give a strobe of about 0.65 s; with the 0.2 s lead
        // and 0.1 s tail the reload comes roughly 0.95 s after the catch.
        BlackScreen.SendMessage("InstantAppear");
        // Each wait ends on the first frame after 0.025 s has passed, so at 60 fps every flash
        // holds for two frames and the strobe is paced by frame rate rather than exact time.
        yield return new WaitForSeconds(0.025f);
        BlackScreen.SendMessage("InstantDisappear");
        yield return new WaitForSeconds(0.025f);
        BlackScreen.SendMessage("InstantAppear");
        yield return new WaitForSeconds(0.025f);
        BlackScreen.SendMessage("InstantDisappear");
        yield return new WaitForSeconds(0.025f);
        BlackScreen.SendMessage("InstantAppear");
        yield return new WaitForSeconds(0.025f);
        BlackScreen.SendMessage("InstantDisappear");
        yield return new WaitForSeconds(0.025f);
        BlackScreen.SendMessage("InstantAppear");
        yield return new WaitForSeconds(0.025f);
        BlackScreen.SendMessage("InstantDisappear");
        yield return new WaitForSeconds(0.025f);
        BlackScreen.SendMessage("InstantAppear");
        yield return new WaitForSeconds(0.025f);
        BlackScreen.SendMessage("InstantDisappear");
        yield return new WaitForSeconds(0.025f);
        BlackScreen.SendMessage("InstantAppear");
        yield return new WaitForSeconds(0.025f);
        BlackScreen.SendMessage("InstantDisappear");
        yield return new WaitForSeconds(0.025f);
        BlackScreen.SendMessage("InstantAppear");
        yield return new WaitForSeconds(0.025f);
        BlackScreen.SendMessage("InstantDisappear");
        yield return new WaitForSeconds(0.025f);
        BlackScreen.SendMessage("InstantAppear");
        yield return new WaitForSeconds(0.025f);
        BlackScreen.SendMessage("InstantDisappear");
        yield return new WaitForSeconds(0.025f);
        BlackScreen.SendMessage("InstantAppear");
        yield return new WaitForSeconds(0.025f);
        BlackScreen.SendMessage("InstantDisappear");
        yield return new WaitForSeconds(0.025f);
        BlackScreen.SendMessage("InstantAppear");
        yield return new WaitForSeconds(0.025f);
        BlackScreen.SendMessage("InstantDisappear");
        yield return new WaitForSeconds(0.025f);
        BlackScreen.SendMessage("InstantAppear");
        yield return new WaitForSeconds(0.025f);
        BlackScreen.SendMessage("InstantDisappear");
        yield return new WaitForSeconds(0.025f);
        BlackScreen.SendMessage("InstantAppear");
        yield return new WaitForSeconds(0.025f);
        BlackScreen.SendMessage("InstantDisappear");
        yield return new WaitForSeconds(0.025f);
        BlackScreen.SendMessage("InstantAppear");
        yield return new WaitForSeconds(0.025f);
        BlackScreen.SendMessage("InstantDisappear");
        yield return new WaitForSeconds(0.025f);
        // The last pair ends with the screen clear, so the jumpscare stays visible for this final
        // 0.1 s.
        yield return new WaitForSeconds(0.1f);
        // Reloading Forest restarts the scene, and with it this chase.
        SceneManager.LoadScene("Forest");
    }
}
