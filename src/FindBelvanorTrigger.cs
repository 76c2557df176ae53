/*
 * The first Player entry into this trigger plays a timed cutscene: the screen goes black, player
 * movement and crosshair are locked, two cameras show in turn, a voice line plays, and the House2
 * scene loads about 10.6 s later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class FindBelvanorTrigger : MonoBehaviour
{
    private bool used;
    public GameObject camera1;
    public GameObject camera2;
    public GameObject player;
    public GameObject playerCamera;
    private GameObject BlackScreen;
    public GameObject VoiceLinesControl;
    void Start()
    {
        BlackScreen = GameObject.FindWithTag("BlackScreen");
    }
    void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Player" && used == false)
        {
            used = true;
            StartCoroutine(Sequence());
        }
    }

    IEnumerator Sequence()
    {
        BlackScreen.SendMessage("InstantAppear");
        player.SendMessage("DisableMovement");
        playerCamera.GetComponent<HouseRaycast>().LockCrosshairControl();
        // The 0.1 s wait lets the black screen cover the switch from the player to camera1.
        yield return new WaitForSeconds(0.1f);
        player.SetActive(false);
        camera1.SetActive(true);
        BlackScreen.SendMessage("FadeIn");
        yield return new WaitForSeconds(3f);
        camera1.SetActive(false);
        camera2.SetActive(true);
        yield return new WaitForSeconds(3f);
        VoiceLinesControl.GetComponent<VoiceLinesControl>().PlayLine(25);
        yield return new WaitForSeconds(2f);
        BlackScreen.SendMessage("FadeOut");
        // The 2.5 s wait gives the fade-out time to run before the scene changes.
        yield return new WaitForSeconds(2.5f);
        SceneManager.LoadScene("House2");
    }
}
