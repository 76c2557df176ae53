/*
 * The first Player entry fades through black into a cutscene object for 5 s, then cuts to black
 * again and swaps car1 for car2 plus the sleigh.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class SantaShowUpTrigger : MonoBehaviour
{
    private bool used;
    private GameObject BlackScreen;
    public GameObject car1;
    public GameObject car2;
    public GameObject cutscene;
    public GameObject sleigh;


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
        yield return new WaitForSeconds(0.1f);
        car1.SetActive(false);
        cutscene.SetActive(true);
        BlackScreen.SendMessage("FadeIn");
        yield return new WaitForSeconds(5f);
        BlackScreen.SendMessage("InstantAppear");
        yield return new WaitForSeconds(0.1f);
        // FadeIn is sent in the same frame the objects change, while the screen is still black, so
        // the swap stays hidden.
        BlackScreen.SendMessage("FadeIn");
        cutscene.SetActive(false);
        car2.SetActive(true);
        sleigh.SetActive(true);
    }
}
