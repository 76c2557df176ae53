/*
 * Plays scripted voice lines on this object's AudioSource and, when the saved subtitle setting
 * allows, steps a UI Text through timed captions. Callers pass an integer code to PlayLine, which
 * cancels any running sequence, clears the caption and starts the PlayLineSequence coroutine. That
 * coroutine rereads the setting and picks the block that matches the code. The block assigns and
 * plays the clip, then either shows captions at fixed delays or waits the same total time with no
 * text. Codes 1 to 24 also sound a separate radio source at the start and end of the line, so the
 * two sources share one timeline.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Controller for playing NPC dialogue with subtitles.
/// </summary>
public class VoiceLinesControl : MonoBehaviour {
    // Subtitles display
    public Text subtitles;

    // Reference sounds
    public AudioClip S_heyBelvanor, A_noOneHasEver,
        S_okAllMyEquipment, A_allGoodUpHere,
        S_ohUm,
        S_whatTheHell, A_bollocks,
        S_weAreAt5000, A_oWow,
        S_1500;

    //Kid Voice Lines
    public AudioClip A_heyScruncho, S_heyBelvanor1,
        A_iWouldTell,
        S_dontYouHave,
        A_ohYeahRight,
        S_50,
        A_noButYouHave,
        S_santa,A_hesHere,
        S_isThatACat,
        S_BelvanorWhereAreYou,
        A_ScrunchoIDontKnow,
        S_BelvanorTheClapping, S_ohGod, S_ohGodBelvanor, Santa_someonesBeenNaughty, Santa_whatIsThis, Santa_immaPutSomeCoal;

    /// <summary>
    /// Copy of the "Subtitles" preference: 0 shows captions, and any other value plays audio only.
    /// PlayerPrefs.GetInt returns 0 when the key is missing, so captions are on by default.
    /// </summary>
    private int subtitlesLoad;
    /// <summary>
    /// Separate source, sounded before and after each line for codes 1 to 24. Play restarts it from
    /// its start, independently of the voice clip on this object's own AudioSource.
    /// </summary>
    public AudioSource radioSound;

    /// <summary>
    /// Loads the subtitle setting and the base voice volume. PlayLineSequence sets both again at
    /// the start of every line, so these values only matter before the first line plays.
    /// </summary>
    void Start()
    {
        subtitlesLoad = PlayerPrefs.GetInt("Subtitles");
        // GetComponent needs an AudioSource on this same GameObject. Without one, this line and
        // every playback step below fail with an exception.
        gameObject.GetComponent<AudioSource>().volume = 0.75f;
    }

    /// <summary>
    /// Method called externally to play an audio clip with subtitles.
    /// </summary>
    /// <param name="lineCode">ID to check against to determine which clip/subtitles to play.</param>
    public void PlayLine(int lineCode)
    {
        // Stops every coroutine on this behaviour, not only an earlier PlayLineSequence, so a new
        // line cancels the previous line's pending captions and its closing radio cue. The voice
        // clip itself is not stopped here; it keeps playing until the new block assigns and plays
        // another clip.
        StopAllCoroutines();
        // A stopped sequence leaves its last caption on screen, so the text is blanked before the
        // new sequence starts. It then stays blank through the new line's lead-in delay.
        subtitles.text = "";
        // Started after the caption is cleared, so from here on only the new sequence writes to
        // the caption field.
        StartCoroutine(PlayLineSequence(lineCode));
    }

    /// <summary>
    /// Co-routine for playing a clip with subtitles.
    /// </summary>
    /// <param name="lineCode">ID to check against to determine which clip/subtitles to play.</param>
    private IEnumerator PlayLineSequence(int lineCode)
    {
        // Reread on every line, so a change to the setting made while the scene runs applies to
        // the next line.
        subtitlesLoad = PlayerPrefs.GetInt("Subtitles");
        // Resets to the base 0.75 before the code is matched, and each matching block then sets
        // its own volume. An unmatched code leaves 0.75 in place, and that value applies to any
        // clip still playing from before.
        gameObject.GetComponent<AudioSource>().volume = 0.75f;

        // The codes are checked with separate if statements, not else-if. Since lineCode equals at
        // most one value, at most one block runs. A code outside 1 to 28 runs no block, and the
        // coroutine ends right after the volume reset.
        if (lineCode == 1)
        {
            //line 1 - mission comm
            radioSound.Play();
            // Codes 1 to 25 play at full volume, above the 0.75 base.
            gameObject.GetComponent<AudioSource>().volume = 1.0f;
            // The clip is assigned before Play because Play starts whatever clip is set on the
            // source. Assigning a new clip while another plays replaces it.
            gameObject.GetComponent<AudioSource>().clip = S_heyBelvanor;
            gameObject.GetComponent<AudioSource>().Play();

            // Both branches wait the same total time, so the closing radio cue lands at the same
            // moment with or without captions. Here 0.5 + 1.5 + 1.5 + 2.0 + 1.7 = 7.2 seconds,
            // which matches the else branch. Changing any caption delay means changing the silent
            // total as well.
            if (subtitlesLoad == 0)
            {

                // Each wait is the gap before the next text change, so a caption stays up for the
                // delay that follows it. The first 0.5 seconds is a lead-in with no text.
                // WaitForSeconds counts scaled game time while the audio plays in real time, so
                // the captions stay in step only while Time.timeScale is 1.
                yield return new WaitForSeconds(.5f);
                subtitles.text = "Hey Belvanor";
                yield return new WaitForSeconds(1.5f);
                subtitles.text = "Do you think...";
                yield return new WaitForSeconds(1.5f);
                subtitles.text = "That we will like...";
                yield return new WaitForSeconds(2.0f);
                subtitles.text = "Actually see him?";
                yield return new WaitForSeconds(1.7f);
                // The caption is blanked before the closing cue so no text stays on screen after
                // the line.
                subtitles.text = "";
                radioSound.Play();
            }
            else
            {
                // Audio-only path: a single wait that covers the full 7.2-second caption timeline.
                yield return new WaitForSeconds(7.2f);
                radioSound.Play();
            }
        }

        if (lineCode == 2)
        {
            //line 2 - mission comm
            radioSound.Play();
            gameObject.GetComponent<AudioSource>().volume = 1.0f;
            gameObject.GetComponent<AudioSource>().clip = A_noOneHasEver;
            gameObject.GetComponent<AudioSource>().Play();

            // Caption delays 0.5 + 1.5 + 3.2 add up to 5.2 seconds, the same as the silent wait
            // below.
            if (subtitlesLoad == 0)
            {

                yield return new WaitForSeconds(.5f);
                subtitles.text = "No one has ever seen him before";
                yield return new WaitForSeconds(1.5f);
                subtitles.text = "But tonight... Is the night...";
                yield return new WaitForSeconds(3.2f);
                subtitles.text = "";
                radioSound.Play();
            }
            else
            {
                yield return new WaitForSeconds(5.2f);
                radioSound.Play();
            }
        }

        if (lineCode == 3)
        {
            //line 3 - mission comm
            radioSound.Play();
            gameObject.GetComponent<AudioSource>().volume = 1.0f;
            gameObject.GetComponent<AudioSource>().clip = S_okAllMyEquipment;
            gameObject.GetComponent<AudioSource>().Play();

            // 0.5 + 0.5 + 1.5 + 1.0 = 3.5 seconds, which matches the audio-only wait.
            if (subtitlesLoad == 0)
            {
                yield return new WaitForSeconds(.5f);
                subtitles.text = "Ok";
                yield return new WaitForSeconds(.5f);
                subtitles.text = "All my equipment is up.";
                yield return new WaitForSeconds(1.5f);
                subtitles.text = "How is it going up there?";
                yield return new WaitForSeconds(1.0f);
                subtitles.text = "";
                radioSound.Play();
            }
            else
            {
                yield return new WaitForSeconds(3.5f);
                radioSound.Play();
            }
        }

        if (lineCode == 4)
        {
            //line 4 - mission comm
            radioSound.Play();
            gameObject.GetComponent<AudioSource>().volume = 1.0f;
            gameObject.GetComponent<AudioSource>().clip = A_allGoodUpHere;
            gameObject.GetComponent<AudioSource>().Play();

            // Caption timeline 0.5 + 4.0 + 4.0 + 2.8 = 11.3 seconds, kept equal to the silent
            // branch.
            if (subtitlesLoad == 0)
            {
                yield return new WaitForSeconds(.5f);
                subtitles.text = "Yeah all good up here!";
                yield return new WaitForSeconds(4.0f);
                subtitles.text = "My god, your roof is atrocious!";
                yield return new WaitForSeconds(4.0f);
                subtitles.text = "Christ, is that a dead bird?";
                yield return new WaitForSeconds(2.8f);
                subtitles.text = "";
                radioSound.Play();
            }
            else
            {
                yield return new WaitForSeconds(11.3f);
                radioSound.Play();
            }
        }

        if (lineCode == 5)
        {
            //line 5 - mission comm
            radioSound.Play();
            gameObject.GetComponent<AudioSource>().volume = 1.0f;
            gameObject.GetComponent<AudioSource>().clip = S_ohUm;
            gameObject.GetComponent<AudioSource>().Play();

            // 0.5 + 1.5 + 2.0 + 1.5 = 5.5 seconds in both branches.
            if (subtitlesLoad == 0)
            {
                yield return new WaitForSeconds(.5f);
                subtitles.text = "Oh...";
                yield return new WaitForSeconds(1.5f);
                subtitles.text = "Um...";
                yield return new WaitForSeconds(2.0f);
                subtitles.text = "I'm gonna go make the cookies now!";
                yield return new WaitForSeconds(1.5f);
                subtitles.text = "";
                radioSound.Play();
            }
            else
            {
                yield return new WaitForSeconds(5.5f);
                radioSound.Play();
            }
        }

        if (lineCode == 6)
        {
            //line 6 - mission comm
            radioSound.Play();
            gameObject.GetComponent<AudioSource>().volume = 1.0f;
            gameObject.GetComponent<AudioSource>().clip = S_whatTheHell;
            gameObject.GetComponent<AudioSource>().Play();

            // Single caption: a 0.5-second lead-in plus 1.2 seconds on screen gives the 1.7-second
            // total.
            if (subtitlesLoad == 0)
            {
                yield return new WaitForSeconds(.5f);
                subtitles.text = "What the hell was that?";
                yield return new WaitForSeconds(1.2f);
                subtitles.text = "";
                radioSound.Play();
            }
            else
            {
                yield return new WaitForSeconds(1.7f);
                radioSound.Play();
            }
        }

        if (lineCode == 7)
        {
            //line 7 - mission comm
            radioSound.Play();
            gameObject.GetComponent<AudioSource>().volume = 1.0f;
            gameObject.GetComponent<AudioSource>().clip = A_bollocks;
            gameObject.GetComponent<AudioSource>().Play();

            // 0.5 + 1.5 + 1.5 = 3.5 seconds, the same as the silent wait.
            if (subtitlesLoad == 0)
            {

                yield return new WaitForSeconds(.5f);
                subtitles.text = "Bollocks!";
                yield return new WaitForSeconds(1.5f);
                subtitles.text = "My damn shoe fell off!";
                yield return new WaitForSeconds(1.5f);
                subtitles.text = "";
                radioSound.Play();
            }
            else
            {
                yield return new WaitForSeconds(3.5f);
                radioSound.Play();
            }
        }

        if (lineCode == 8)
        {
            //line 8 - mission comm
            radioSound.Play();
            gameObject.GetComponent<AudioSource>().volume = 1.0f;
            gameObject.GetComponent<AudioSource>().clip = S_weAreAt5000;
            gameObject.GetComponent<AudioSource>().Play();

            // Longest timeline in the set: 0.5 + 4.0 + 2.0 + 1.5 + 4.0 + 2.0 + 1.5 = 15.5 seconds.
            // A PlayLine call during this time cuts it short and drops the closing cue.
            if (subtitlesLoad == 0)
            {

                yield return new WaitForSeconds(.5f);
                subtitles.text = "Ok, Belvanor, we are at 5,000 miles from landing!";
                yield return new WaitForSeconds(4.0f);
                subtitles.text = "But...";
                yield return new WaitForSeconds(2.0f);
                subtitles.text = "There is this...";
                yield return new WaitForSeconds(1.5f);
                subtitles.text = "Weird interference";
                yield return new WaitForSeconds(4.0f);
                subtitles.text = "Hm...";
                yield return new WaitForSeconds(2.0f);
                subtitles.text = "Strange";
                yield return new WaitForSeconds(1.5f);
                subtitles.text = "";
                radioSound.Play();
            }
            else
            {
                yield return new WaitForSeconds(15.5f);
                radioSound.Play();
            }
        }

        if (lineCode == 9)
        {
            //line 9 - mission comm
            radioSound.Play();
            gameObject.GetComponent<AudioSource>().volume = 1.0f;
            gameObject.GetComponent<AudioSource>().clip = A_oWow;
            gameObject.GetComponent<AudioSource>().Play();

            // 0.5 + 1.5 + 2.0 + 2.0 + 1.5 = 7.5 seconds, which matches the audio-only wait.
            if (subtitlesLoad == 0)
            {
                yield return new WaitForSeconds(.5f);
                subtitles.text = "Oh wow!";
                yield return new WaitForSeconds(1.5f);
                subtitles.text = "A shooting star!";
                yield return new WaitForSeconds(2.0f);
                subtitles.text = "...Oh wait, no, nevermind.";
                yield return new WaitForSeconds(2.0f);
                subtitles.text = "It's just a plane.";
                yield return new WaitForSeconds(1.5f);
                subtitles.text = "";
                radioSound.Play();
            }
            else
            {
                yield return new WaitForSeconds(7.5f);
                radioSound.Play();
            }

        }

        if (lineCode == 10)
        {
            //line 10 - mission comm
            radioSound.Play();
            gameObject.GetComponent<AudioSource>().volume = 1.0f;
            gameObject.GetComponent<AudioSource>().clip = S_1500;
            gameObject.GetComponent<AudioSource>().Play();

            // 0.5 + 2.0 + 1.5 + 3.5 + 3.0 + 1.5 = 12.0 seconds in both branches.
            if (subtitlesLoad == 0)
            {
                yield return new WaitForSeconds(.5f);
                subtitles.text = "1,500!";
                yield return new WaitForSeconds(2.0f);
                subtitles.text = "But...";
                yield return new WaitForSeconds(1.5f);
                subtitles.text = "That sound is STILL there";
                yield return new WaitForSeconds(3.5f);
                subtitles.text = "It almost sounds like...";
                yield return new WaitForSeconds(3.0f);
                subtitles.text = "Clapping";
                yield return new WaitForSeconds(1.5f);
                subtitles.text = "";
                radioSound.Play();
            }
            else
            {
                yield return new WaitForSeconds(12.0f);
                radioSound.Play();
            }

        }

        //Kid comm lines

        if (lineCode == 11)
        {
            //line 1 - kid comm
            radioSound.Play();
            gameObject.GetComponent<AudioSource>().volume = 1.0f;
            gameObject.GetComponent<AudioSource>().clip = A_heyScruncho;
            gameObject.GetComponent<AudioSource>().Play();

            // 0.5 + 1.5 = 2.0 seconds, which matches the silent wait.
            if (subtitlesLoad == 0)
            {

                yield return new WaitForSeconds(.5f);
                subtitles.text = "Hey Scruncho";
                yield return new WaitForSeconds(1.5f);
                subtitles.text = "";
                radioSound.Play();
            }
            else
            {
                yield return new WaitForSeconds(2.0f);
                radioSound.Play();
            }

        }

        if (lineCode == 12)
        {
            //line 2 - kid comm
            radioSound.Play();
            gameObject.GetComponent<AudioSource>().volume = 1.0f;
            gameObject.GetComponent<AudioSource>().clip = S_heyBelvanor1;
            gameObject.GetComponent<AudioSource>().Play();

            // This line has a shorter 0.2-second lead-in, so its caption appears sooner; 0.2 + 0.8
            // = 1.0 second in total.
            if (subtitlesLoad == 0)
            {

                yield return new WaitForSeconds(.2f);
                subtitles.text = "Hey Belvanor";
                yield return new WaitForSeconds(.8f);
                subtitles.text = "";
                radioSound.Play();
            }
            else
            {
                yield return new WaitForSeconds(1.0f);
                radioSound.Play();
            }
        }

        if (lineCode == 13)
        {
            //line 3 - kid comm
            radioSound.Play();
            gameObject.GetComponent<AudioSource>().volume = 1.0f;
            gameObject.GetComponent<AudioSource>().clip = A_iWouldTell;
            gameObject.GetComponent<AudioSource>().Play();

            // The 9.7-second total includes 4.7 seconds after the caption is cleared, so the
            // closing cue sounds well after the last text: 0.5 + 2.5 + 2.0 + 4.7 = 9.7.
            if (subtitlesLoad == 0)
            {
                yield return new WaitForSeconds(.5f);
                subtitles.text = "I would tell you a roof joke, but...";
                yield return new WaitForSeconds(2.5f);
                subtitles.text = "It might go over your head.";
                yield return new WaitForSeconds(2.0f);
                subtitles.text = "";
                // Blank interval before the closing cue. It counts toward the total, so both
                // branches still match.
                yield return new WaitForSeconds(4.7f);
                radioSound.Play();
            }
            else
            {
                yield return new WaitForSeconds(9.7f);
                radioSound.Play();
            }
        }

        if (lineCode == 14)
        {
            //line 4 - kid comm
            radioSound.Play();
            gameObject.GetComponent<AudioSource>().volume = 1.0f;
            gameObject.GetComponent<AudioSource>().clip = S_dontYouHave;
            gameObject.GetComponent<AudioSource>().Play();

            // 0.5 + 2.8 = 3.3 seconds, which matches the silent wait.
            if (subtitlesLoad == 0)
            {
                yield return new WaitForSeconds(.5f);
                subtitles.text = "Don't you have something to be doing on that roof?";
                yield return new WaitForSeconds(2.8f);
                subtitles.text = "";
                radioSound.Play();
            }
            else
            {
                yield return new WaitForSeconds(3.3f);
                radioSound.Play();
            }
        }

        if (lineCode == 15)
        {
            //line 5 - kid comm
            radioSound.Play();
            gameObject.GetComponent<AudioSource>().volume = 1.0f;
            gameObject.GetComponent<AudioSource>().clip = A_ohYeahRight;
            gameObject.GetComponent<AudioSource>().Play();

            // 0.5 + 2.0 = 2.5 seconds in both branches.
            if (subtitlesLoad == 0)
            {
                yield return new WaitForSeconds(.5f);
                subtitles.text = "Oh yeah, right, right...";
                yield return new WaitForSeconds(2.0f);
                subtitles.text = "";
                radioSound.Play();
            }
            else
            {
                yield return new WaitForSeconds(2.5f);
                radioSound.Play();
            }
        }

        if (lineCode == 16)
        {
            //line 6 - kid comm
            radioSound.Play();
            gameObject.GetComponent<AudioSource>().volume = 1.0f;
            gameObject.GetComponent<AudioSource>().clip = S_50;
            gameObject.GetComponent<AudioSource>().Play();

            // 0.5 + 1.0 + 1.3 = 2.8 seconds, the same as the audio-only wait.
            if (subtitlesLoad == 0)
            {

                yield return new WaitForSeconds(.5f);
                subtitles.text = "50!";
                yield return new WaitForSeconds(1.0f);
                subtitles.text = "Do you see anything?";
                yield return new WaitForSeconds(1.3f);
                subtitles.text = "";
                radioSound.Play();
            }
            else
            {
                yield return new WaitForSeconds(2.8f);
                radioSound.Play();
            }


        }

        if (lineCode == 17)
        {
            //line 7 - kid comm
            radioSound.Play();
            gameObject.GetComponent<AudioSource>().volume = 1.0f;
            gameObject.GetComponent<AudioSource>().clip = A_noButYouHave;
            gameObject.GetComponent<AudioSource>().Play();

            // The captions include a blank gap: the first shows for 1.0 second, the field is empty
            // for 1.5, then the second caption shows for 3.0. So 0.5 + 1.0 + 1.5 + 3.0 = 6.0
            // seconds.
            if (subtitlesLoad == 0)
            {
                yield return new WaitForSeconds(.5f);
                subtitles.text = "No";
                yield return new WaitForSeconds(1.0f);
                subtitles.text = "";
                yield return new WaitForSeconds(1.5f);
                subtitles.text = "But you've got some interesting neighbors.";
                yield return new WaitForSeconds(3.0f);
                subtitles.text = "";
                radioSound.Play();
            }
            else
            {
                yield return new WaitForSeconds(6.0f);
                radioSound.Play();
            }
        }

        if (lineCode == 18)
        {
            //line 8 - kid comm
            radioSound.Play();
            gameObject.GetComponent<AudioSource>().volume = 1.0f;
            gameObject.GetComponent<AudioSource>().clip = S_santa;
            gameObject.GetComponent<AudioSource>().Play();

            // 0.5 + 1.0 = 1.5 seconds, which matches the silent wait.
            if (subtitlesLoad == 0)
            {
                yield return new WaitForSeconds(.5f);
                subtitles.text = "Santa?!";
                yield return new WaitForSeconds(1.0f);
                subtitles.text = "";
                radioSound.Play();
            }
            else
            {
                yield return new WaitForSeconds(1.5f);
                radioSound.Play();
            }
        }

        if (lineCode == 19)
        {
            //line 9 - kid comm
            radioSound.Play();
            gameObject.GetComponent<AudioSource>().volume = 1.0f;
            gameObject.GetComponent<AudioSource>().clip = A_hesHere;
            gameObject.GetComponent<AudioSource>().Play();

            // The first caption waits 2.5 seconds instead of the usual 0.5, and a 3.0-second blank
            // gap falls mid-line: 2.5 + 1.0 + 1.0 + 1.0 + 3.0 + 2.3 = 10.8 seconds.
            if (subtitlesLoad == 0)
            {
                yield return new WaitForSeconds(2.5f);
                subtitles.text = "He’s here!";
                yield return new WaitForSeconds(1.0f);
                subtitles.text = "Oh my god...";
                yield return new WaitForSeconds(1.0f);
                subtitles.text = "Scruncho!";
                yield return new WaitForSeconds(1.0f);
                subtitles.text = "";
                yield return new WaitForSeconds(3.0f);
                subtitles.text = ".....Oh, my shoe!";
                yield return new WaitForSeconds(2.3f);
                subtitles.text = "";
                radioSound.Play();
            }
            else
            {
                yield return new WaitForSeconds(10.8f);
                radioSound.Play();
            }
        }

        if (lineCode == 20)
        {
            //line 10 - kid comm
            radioSound.Play();
            gameObject.GetComponent<AudioSource>().volume = 1.0f;
            gameObject.GetComponent<AudioSource>().clip = S_isThatACat;
            gameObject.GetComponent<AudioSource>().Play();

            // Five captions: 0.5 + 2.0 + 2.0 + 2.0 + 1.5 + 1.2 = 9.2 seconds, which matches the
            // silent wait.
            if (subtitlesLoad == 0)
            {
                yield return new WaitForSeconds(.5f);
                subtitles.text = "Is that a...";
                yield return new WaitForSeconds(2.0f);
                subtitles.text = "...cat?";
                yield return new WaitForSeconds(2.0f);
                subtitles.text = "Oh god...";
                yield return new WaitForSeconds(2.0f);
                subtitles.text = "No...";
                yield return new WaitForSeconds(1.5f);
                subtitles.text = "It's Santa!!!";
                yield return new WaitForSeconds(1.2f);
                subtitles.text = "";
                radioSound.Play();
            }
            else
            {
                yield return new WaitForSeconds(9.2f);
                radioSound.Play();
            }
        }
        if (lineCode == 21)
        {
            //line 11 - kid comm
            radioSound.Play();
            gameObject.GetComponent<AudioSource>().volume = 1.0f;
            gameObject.GetComponent<AudioSource>().clip = S_BelvanorWhereAreYou;
            gameObject.GetComponent<AudioSource>().Play();

            // 0.5 + 1.5 + 3.0 + 2.0 + 2.5 = 9.5 seconds in both branches.
            if (subtitlesLoad == 0)
            {
                yield return new WaitForSeconds(.5f);
                subtitles.text = "Belvanor";
                yield return new WaitForSeconds(1.5f);
                subtitles.text = "Where are you?";
                yield return new WaitForSeconds(3.0f);
                subtitles.text = "That clapping...";
                yield return new WaitForSeconds(2.0f);
                subtitles.text = "It's in the house now!";
                yield return new WaitForSeconds(2.5f);
                subtitles.text = "";
                radioSound.Play();
            }
            else
            {
                yield return new WaitForSeconds(9.5f);
                radioSound.Play();
            }
        }

        if (lineCode == 22)
        {
            //line 12 - kid comm
            radioSound.Play();
            gameObject.GetComponent<AudioSource>().volume = 1.0f;
            gameObject.GetComponent<AudioSource>().clip = A_ScrunchoIDontKnow;
            gameObject.GetComponent<AudioSource>().Play();

            // 0.5 + 2.0 + 3.0 + 2.7 = 8.2 seconds, the same as the audio-only wait.
            if (subtitlesLoad == 0)
            {
                yield return new WaitForSeconds(.5f);
                subtitles.text = "Scruncho...";
                yield return new WaitForSeconds(2.0f);
                subtitles.text = "I don't know what the hell this thing is";
                yield return new WaitForSeconds(3.0f);
                subtitles.text = "But it is coming up the stairs!";
                yield return new WaitForSeconds(2.7f);
                subtitles.text = "";
                radioSound.Play();
            }
            else
            {
                yield return new WaitForSeconds(8.2f);
                radioSound.Play();
            }
        }

        if (lineCode == 23)
        {
            //line 13 - kid comm
            radioSound.Play();
            gameObject.GetComponent<AudioSource>().volume = 1.0f;
            gameObject.GetComponent<AudioSource>().clip = S_BelvanorTheClapping;
            gameObject.GetComponent<AudioSource>().Play();

            // 0.5 + 2.7 = 3.2 seconds, which matches the silent wait.
            if (subtitlesLoad == 0)
            {
                yield return new WaitForSeconds(.5f);
                subtitles.text = "Belvanor, the clapping is getting louder";
                yield return new WaitForSeconds(2.7f);
                subtitles.text = "";
                radioSound.Play();
            }
            else
            {
                yield return new WaitForSeconds(3.2f);
                radioSound.Play();
            }
        }

        if (lineCode == 24)
        {
            //line 14 - kid comm
            radioSound.Play();
            gameObject.GetComponent<AudioSource>().volume = 1.0f;
            gameObject.GetComponent<AudioSource>().clip = S_ohGod;
            gameObject.GetComponent<AudioSource>().Play();

            // 0.5 + 2.0 + 2.5 + 3.0 = 8.0 seconds in both branches.
            if (subtitlesLoad == 0)
            {
                yield return new WaitForSeconds(.5f);
                subtitles.text = "Oh god...";
                yield return new WaitForSeconds(2.0f);
                subtitles.text = "It all makes sense...";
                yield return new WaitForSeconds(2.5f);
                subtitles.text = "It`s the clap of Santa's ass cheeks!!";
                yield return new WaitForSeconds(3.0f);
                subtitles.text = "";
                radioSound.Play();
            }
            else
            {
                yield return new WaitForSeconds(8.0f);
                radioSound.Play();
            }
        }

        // From this code on, no radio cue plays before or after the line, so the sequence touches
        // only the voice source and the captions.
        if (lineCode == 25)
        {
            //line 15 - kid comm
            gameObject.GetComponent<AudioSource>().volume = 1.0f;
            gameObject.GetComponent<AudioSource>().clip = S_ohGodBelvanor;
            gameObject.GetComponent<AudioSource>().Play();

            // 0.5 + 2.5 = 3.0 seconds. With no closing cue, the waits here only pace the captions.
            if (subtitlesLoad == 0)
            {
                yield return new WaitForSeconds(.5f);
                subtitles.text = "Oh god...Belvanor!";
                yield return new WaitForSeconds(2.5f);
                subtitles.text = "";
            }
            else
            {
                yield return new WaitForSeconds(3.0f);
            }
        }

        // Codes 26 to 28 play at half volume, below both the 0.75 base and the 1.0 used by the
        // earlier codes.
        if (lineCode == 26)
        {
            //line 16 - santa comm
            gameObject.GetComponent<AudioSource>().volume = 0.5f;
            gameObject.GetComponent<AudioSource>().clip = Santa_someonesBeenNaughty;
            gameObject.GetComponent<AudioSource>().Play();

            // A 5.0-second lead-in comes before the first caption here: 5.0 + 2.0 + 3.0 = 10.0
            // seconds, which matches the silent wait.
            if (subtitlesLoad == 0)
            {
                yield return new WaitForSeconds(5.0f);
                subtitles.text = "Someone's been naughty...";
                yield return new WaitForSeconds(2.0f);
                subtitles.text = "And not sleeping";
                yield return new WaitForSeconds(3.0f);
                subtitles.text = "";
            }
            else
            {
                // With no closing cue, this wait only keeps the coroutine running for the length
                // of the line, and nothing follows it.
                yield return new WaitForSeconds(10.0f);
            }
        }

        if (lineCode == 27)
        {
            //line 17 - santa comm
            gameObject.GetComponent<AudioSource>().volume = 0.5f;
            gameObject.GetComponent<AudioSource>().clip = Santa_whatIsThis;
            gameObject.GetComponent<AudioSource>().Play();

            // 0.5 + 2.0 + 2.5 = 5.0 seconds in both branches.
            if (subtitlesLoad == 0)
            {
                yield return new WaitForSeconds(.5f);
                subtitles.text = "What is this...?";
                yield return new WaitForSeconds(2.0f);
                subtitles.text = "UGLY COOKIE?!";
                yield return new WaitForSeconds(2.5f);
                subtitles.text = "";
            }
            else
            {
                yield return new WaitForSeconds(5.0f);
            }
        }

        if (lineCode == 28)
        {
            //line 18 - santa comm
            gameObject.GetComponent<AudioSource>().volume = 0.5f;
            gameObject.GetComponent<AudioSource>().clip = Santa_immaPutSomeCoal;
            gameObject.GetComponent<AudioSource>().Play();

            // 0.5 + 4.5 = 5.0 seconds. When a block finishes, the coroutine ends and leaves this
            // clip and its 0.5 volume on the source until the next PlayLine call.
            if (subtitlesLoad == 0)
            {
                yield return new WaitForSeconds(.5f);
                subtitles.text = "Imma put some coal in your hole!";
                yield return new WaitForSeconds(4.5f);
                subtitles.text = "";
            }
            else
            {
                yield return new WaitForSeconds(5.0f);
            }
        }
    }
}
