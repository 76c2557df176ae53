/*
 * Drives a full-screen Image's alpha to make fades. Start moves this object under the object
 * tagged "canvas" and caches its Image and the Image's color. Every frame after that, Update moves
 * the cached alpha down or up by fadeSpeed per second. The fade methods can be reached by
 * SendMessage, as MenuControl does with "FadeOut". They only set a starting alpha, a direction and
 * a speed, and Update does the rest.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class BlackScreen : MonoBehaviour {

    Image image;
    float fadeSpeed = 1.5f;
    float fadeSpeedNormal = 1.5f;
    float fadeSpeedFast = 3f;
    bool timerEnd = false;
    Transform canvas;
    bool fadeOut_getDarker;
    Color c;

    IEnumerator Start ()
    {
        canvas = GameObject.FindWithTag("canvas").transform;
        gameObject.transform.SetParent(canvas, false);

        image = gameObject.GetComponent<Image>();
        c = image.color;
        yield return new WaitForSeconds(1);
    }

    void Update()
    {
        if (!fadeOut_getDarker)
        {
            // At 1.5 per second, a fade from alpha 1 to 0 takes about 0.67 s. The slow speed of
            // 0.2 takes 5 s, and the fast speed of 3 takes about 0.33 s.
            c.a -= fadeSpeed * Time.deltaTime;
        }
        else
        {
            c.a += fadeSpeed * Time.deltaTime;
        }
        image.color = c;
    }

    void FadeIn()
    {
        c.a = 1;
        fadeOut_getDarker = false;
        fadeSpeed = fadeSpeedNormal;
    }

    void FadeOut()
    {
        c.a = 0f;
        fadeOut_getDarker = true;
        fadeSpeed = fadeSpeedNormal;
    }

    void FadeOutSlow()
    {
        c.a = 0f;
        fadeOut_getDarker = true;
        fadeSpeed = 0.2f;
    }

    void FadeInSlow()
    {
        c.a = 1f;
        fadeOut_getDarker = false;
        fadeSpeed = 0.2f;
    }

    void InstantDisappear()
    {
        c.a = 0f;
        fadeOut_getDarker = false;
    }

    void InstantAppear()
    {
        c.a = 1f;
        fadeOut_getDarker = true;
    }

    void FadeInFast()
    {
        c.a = 1f;
        fadeOut_getDarker = false;
        fadeSpeed = fadeSpeedFast;
    }
    void FadeOutFast()
    {
        c.a = 0f;
        fadeOut_getDarker = true;
        fadeSpeed = fadeSpeedFast;
    }
}
