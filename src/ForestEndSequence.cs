/*
 * Runs the ending from Start: after hiding the drivable car and sleigh, it waits 1.5 s, then cuts
 * to black with a crash sound. It swaps in the end camera and dead deer, fades back in, and after
 * another 2.5 s shows the credits.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class ForestEndSequence : MonoBehaviour
{
    public GameObject car;
    public GameObject sleigh;
    private GameObject BlackScreen;
    public GameObject cutsceneCar;
    public GameObject endCamera;
    public GameObject deadDeer;
    public GameObject cutsceneCarSound;
    public AudioSource carCrashSound;
    public GameObject reindeer;
    public GameObject credits;


    IEnumerator Start()
    {
        BlackScreen = GameObject.FindWithTag("BlackScreen");

        car.SetActive(false);
        sleigh.SetActive(false);

        yield return new WaitForSeconds(1.5f);
        cutsceneCarSound.SetActive(false);
        BlackScreen.SendMessage("InstantAppear");
        carCrashSound.Play();
        reindeer.SetActive(false);
        yield return new WaitForSeconds(2.5f);
        cutsceneCar.SetActive(false);
        endCamera.SetActive(true);
        deadDeer.SetActive(true);
        BlackScreen.SendMessage("FadeIn");
        yield return new WaitForSeconds(2.5f);
        credits.SetActive(true);
        // The cursor is unlocked, shown and confined to the window for the credits.
        Screen.lockCursor = false;
        Cursor.visible = true;
        Cursor.lockState = CursorLockMode.Confined;
        
    }

    // Update is called once per frame
    void Update()
    {
        // The cutscene car's pitch climbs 1.5 per second, reaching about 2.25 above its start by
        // the time that object is turned off at 1.5 s.
        cutsceneCarSound.GetComponent<AudioSource>().pitch += Time.deltaTime * 1.5f;
    }
}
