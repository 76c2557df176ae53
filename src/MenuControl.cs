/*
 * Runs the main menu. Start loads the saved display and subtitle settings from PlayerPrefs and
 * applies them, then after a short intro unlocks the cursor and enables input. Button handlers
 * check canInteract, spawn the click1 prefab and switch between menu1 and the panels menu2 to
 * menu4. Option buttons only change pending values and labels; ApplyResolution, which BackToMenu
 * also runs, pushes them to the Screen and writes them back to PlayerPrefs. Play and Exit fade out
 * the object tagged "BlackScreen" for one second before loading "Intro" or quitting.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
public class MenuControl : MonoBehaviour
{
    /// <summary>
    /// The index into this array is the value saved as "ResolutionInt", so entries must keep their
    /// order; ApplyResolution must match it.
    /// </summary>
    string[] resolutions = new string[] {
        "1280 x 720",
        "1280 x 768",
        "1280 x 800",
        "1280 x 960",
        "1280 x 1024",
        "1360 x 768",
        "1366 x 768",
        "1400 x 1050",
        "1440 x 900",
        "1600 x 900",
        "1680 x 1050",
        "1920 x 1080",
		"2560 x 1440",
		"3840 x 2160"};
    /// <summary>
    /// Index 11 is "1920 x 1080" in the resolutions array.
    /// </summary>
    int resolutionID = 11;
    /// <summary>
    /// True means fullscreen. It is stored inverted as ScreenState, with 1 meaning windowed.
    /// </summary>
    bool screen = true;
    int appliedResolution = 11;
    bool appliedScreen = true;
    /// <summary>
    /// While this is true, ApplyResolution skips its click, so the apply during startup makes no
    /// click.
    /// </summary>
    bool inIntro = true;
    public GameObject menu1;
    public GameObject menu2;
    public GameObject menu3;
    public GameObject menu4;
    /// <summary>
    /// Blocks the button handlers until Start finishes its 0.1 s wait. It stays false after Play or
    /// Exit, so neither sequence can start twice.
    /// </summary>
    bool canInteract = false;
    GameObject BlackScreen;
    public Text resolutionText;
    public Text screenText;
    GameObject Instance;
    int appliedSubtitles;
    /// <summary>
    /// 0 means subtitles on and 1 means off, the same values stored under the "Subtitles" key.
    /// </summary>
    int subtitlesLoad;
    public Text subtitlesText;
    public GameObject click1;

	IEnumerator Start()
	{
        BlackScreen = GameObject.FindWithTag("BlackScreen");
        Screen.lockCursor = true;
        Cursor.visible = false;
        Cursor.lockState = CursorLockMode.Locked;

        // GetInt returns 0 for a missing key, so the first launch seeds index 11 and sets the
        // flag; later launches keep the saved index.
        if (PlayerPrefs.GetInt("FirstTimeLaunch") == 0)
        {
            PlayerPrefs.SetInt("ResolutionInt", 11);
            PlayerPrefs.SetInt("FirstTimeLaunch", 1);
        }
        subtitlesLoad = PlayerPrefs.GetInt("Subtitles");
        resolutionID = PlayerPrefs.GetInt("ResolutionInt");
        // A missing ScreenState reads as 0, which leaves fullscreen on.
        if (PlayerPrefs.GetInt("ScreenState") == 1)
        {
            screen = false;
        }
        appliedResolution = resolutionID;
        appliedScreen = screen;
        appliedSubtitles = subtitlesLoad;
        // The options labels show the loaded settings.
        if (resolutionID >= 0 && resolutionID < resolutions.Length)
        {
            resolutionText.text = resolutions[resolutionID];
        }
        screenText.text = screen ? "Fullscreen: Yes" : "Fullscreen: No";
        subtitlesText.text = subtitlesLoad == 0 ? "Subtitles: Yes" : "Subtitles: No";
        // inIntro is still true at this point, so this apply saves the loaded values without a
        // click.
        ApplyResolution();

        yield return new WaitForSeconds(0.1f);
        canInteract=true;
        inIntro = false;
        Screen.lockCursor = false;
        Cursor.visible = true;
        Cursor.lockState = CursorLockMode.None;

    }

    public void Play()
    {
        if (canInteract)
        {
            // Interaction is not turned back on here, because PlaySequence ends by loading another
            // scene.
            Instance = Instantiate(click1, gameObject.transform.position, gameObject.transform.rotation);
            canInteract = false;
            StartCoroutine(PlaySequence());
        }
    }

    IEnumerator PlaySequence()
    {
        BlackScreen.SendMessage("FadeOut");
        yield return new WaitForSeconds(1);
        Application.LoadLevel("Intro");
    }

    public void Instructions()
    {
        if (canInteract)
        {
            Instance = Instantiate(click1, gameObject.transform.position, gameObject.transform.rotation);
            canInteract = false;
            menu1.SetActive(false);
            menu2.SetActive(true);
            // canInteract is cleared and set again within the same call, so it does not block
            // later presses.
            canInteract = true;
        }
    }

    public void Options()
    {
        if (canInteract)
        {
            Instance = Instantiate(click1, gameObject.transform.position, gameObject.transform.rotation);
            canInteract = false;
            menu1.SetActive(false);
            menu3.SetActive(true);
            canInteract = true;
        }
    }

    public void Credits()
    {
        if (canInteract)
        {
            Instance = Instantiate(click1, gameObject.transform.position, gameObject.transform.rotation);
            canInteract = false;
            menu1.SetActive(false);
            menu4.SetActive(true);
            canInteract = true;
        }
    }

    void DisableMenus()
    {
        menu1.SetActive(false);
        menu2.SetActive(false);
        menu3.SetActive(false);
        menu4.SetActive(false);
    }

    public void BackToMenu()
    {
        if (canInteract)
        {
            Instance = Instantiate(click1, gameObject.transform.position, gameObject.transform.rotation);
            DisableMenus();
            // Returning from any panel commits and saves the pending resolution, fullscreen and
            // subtitle choices.
            ApplyResolution();
            menu1.SetActive(true);
        }
    }

    public void Exit()
    {
        if (canInteract)
        {
            Instance = Instantiate(click1, gameObject.transform.position, gameObject.transform.rotation);
            canInteract = false;
            StartCoroutine(ExitSequence());
        }
    }

    IEnumerator ExitSequence()
    {
        BlackScreen.SendMessage("FadeOut");
        yield return new WaitForSeconds(1);
        Application.Quit();
    }

    /// <summary>
    /// Wraps from the last entry back to 0.
    /// </summary>
    public void ResolutionIncrease()
    {
        // Only the pending index and its label change here; nothing reaches the Screen or
        // PlayerPrefs until ApplyResolution runs. Example: 13 becomes 14, then 14 minus 14 gives
        // 0.
        resolutionID++;
        if (resolutionID >= resolutions.Length)
        {
            resolutionID -= resolutions.Length;
        }
        resolutionText.text = resolutions[resolutionID];
    }

    /// <summary>
    /// Wraps from 0 back to the last entry.
    /// </summary>
    public void ResolutionDecrease()
    {
        resolutionID--;
        if (resolutionID < 0)
        {
            // Example: 0 becomes -1, then -1 plus 14 gives 13, the last entry.
            resolutionID += resolutions.Length;
        }
        resolutionText.text = resolutions[resolutionID];
    }

    public void ChangeSubtitles()
    {
        // Only the pending value changes here; ApplyResolution saves it.
        if(subtitlesLoad == 0)
        {
            subtitlesLoad = 1;
            subtitlesText.text = "Subtitles: No";
        }
        else
        {
            subtitlesLoad = 0;
            subtitlesText.text = "Subtitles: Yes";
        }
        Instance = Instantiate(click1, gameObject.transform.position, gameObject.transform.rotation);
    }

    public void ChangeScreen()
    {
        screen = !screen;
        if (!screen)
        {
            screenText.text = "Fullscreen: No";
        }
        else
        {
            screenText.text = "Fullscreen: Yes";
        }
        Instance = Instantiate(click1, gameObject.transform.position, gameObject.transform.rotation);
    }

    public void ApplyResolution()
    {
        // Each branch must match the resolutions array entry at the same index. An index outside 0
        // to 13 sets no resolution, but it is still recorded and saved below.
        if (resolutionID == 0)
        {
            Screen.SetResolution(1280, 720, screen);
        }
        else if (resolutionID == 1)
        {
            Screen.SetResolution(1280, 768, screen);
        }
        else if (resolutionID == 2)
        {
            Screen.SetResolution(1280, 800, screen);
        }
        else if (resolutionID == 3)
        {
            Screen.SetResolution(1280, 960, screen);
        }
        else if (resolutionID == 4)
        {
            Screen.SetResolution(1280, 1024, screen);
        }
        else if (resolutionID == 5)
        {
            Screen.SetResolution(1360, 768, screen);
        }
        else if (resolutionID == 6)
        {
            Screen.SetResolution(1366, 768, screen);
        }
        else if (resolutionID == 7)
        {
            Screen.SetResolution(1400, 1050, screen);
        }
        else if (resolutionID == 8)
        {
            Screen.SetResolution(1440, 900, screen);
        }
        else if (resolutionID == 9)
        {
            Screen.SetResolution(1600, 900, screen);
        }
        else if (resolutionID == 10)
        {
            Screen.SetResolution(1680, 1050, screen);
        }
        else if (resolutionID == 11)
        {
            Screen.SetResolution(1920, 1080, screen);
        }
        else if (resolutionID == 12)
        {
            Screen.SetResolution(2560, 1440, screen);
        }
        else if (resolutionID == 13)
        {
            Screen.SetResolution(3840, 2160, screen);
        }
        appliedResolution = resolutionID;
        appliedScreen = screen;
        appliedSubtitles = subtitlesLoad;
        // Once the intro is over, applying also spawns click1.
        if (!inIntro)
        {
            Instance = Instantiate(click1, gameObject.transform.position, gameObject.transform.rotation);
        }
        //Save settings
        //Resolution
        PlayerPrefs.SetInt("ResolutionInt", resolutionID);
        //Screen
        int number = 0;
        // ScreenState stores the inverse of screen, 0 for fullscreen and 1 for windowed, which is
        // what Start checks for.
        if (!screen)
        {
            number = 1;
        }
        PlayerPrefs.SetInt("ScreenState", number);
        //Subtitles
        PlayerPrefs.SetInt("Subtitles", subtitlesLoad);
    }

}
