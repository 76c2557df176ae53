/*
 * Plays the House scene in stages, each HouseScript constant adding one stage to the constant
 * before it, so a test replays everything that comes before the part it checks. Tests mostly
 * assert that log entries occur, and in what order, through At, which turns a missing entry into a
 * failure that names it. Some tests also match exact bracketed times. The last tests cover player
 * movement and the subtitles-off preference.
 */
using UnityEngine;
using Xunit;

/// <summary>One play-through of the House, step by step; a later step's test plays the steps before it first.</summary>
static class HouseScript
{
    /// <summary>
    /// Five seconds, a tap of E, then eleven more, so the opening's last entry at 15.90 falls
    /// before the stage ends near 16.
    /// </summary>
    public const string Opening = "wait 5\ntap E\nwait 11\n";
    public const string Tracker = Opening + "mouse 0 0\ntap E\nmouse 45 0\ntap E\nmouse 90 0\ntap E\nwait 24\n";
    public const string Cookie = Tracker + "mouse -45 0\ntap E\nwait 0.3\nclick cream\nclick cherry\nclick strawberry\nclick chocolate\n" +
        "click cookieTrigger\nwait 25\nmouse 90 0\npress W\nwait 2\nrelease W\ntap E\n";
    /// <summary>
    /// The first whiskey click comes before any milk; the test expects milkInCup before
    /// whiskeyInCup in the log, so that early click must not add whiskey.
    /// </summary>
    public const string Milk = Cookie + "mouse 45 0\ntap E\nwait 0.3\nclick whiskey\nclick milk\nclick whiskey\nclick nutmeg\nclick milk\nwait 23\n";
    public const string Arrival = Milk + "mouse 90 0\ntap E\nwait 99\n";
    public const string Upstairs = Arrival + "press W\nwait 1.5\nrelease W\nwait 13\npress W\nwait 2\nrelease W\nwait 11\n";
}

public class HouseTests
{
    /// <summary>
    /// IndexOf returns -1 for a missing entry, and a -1 on the left of a less-than comparison would
    /// succeed without the entry existing, so a missing entry fails here with its text named.
    /// </summary>
    static int At(string log, string entry)
    {
        int i = log.IndexOf(entry);
        Assert.True(i >= 0, $"not in the log: {entry}");
        return i;
    }

    [Fact]
    public void OpeningPlaysWalkieTalkieLinesThenShowsTheTodoListAndLights()
    {
        string log = Play.From("House", HouseScript.Opening);
        Assert.True(Play.Object("radio").activeSelf);
        At(log, "[   1.00] animation: WT_takeOutAnimation on walkieTalkie");
        At(log, "[   1.30] sound: S_heyBelvanor");
        At(log, "[   1.80] text subtitles: \"Hey Belvanor\"");
        At(log, "[   9.10] sound: A_noOneHasEver");
        At(log, "[  14.90] animation: WT_putDownAnimation");
        At(log, "[  15.90] text todoList: \"To do list:\\n\\nPut together a radio tracker");
        At(log, "[  15.90] shown: anthenaLight");
    }

    [Fact]
    public void RadioAndAntennaBuildTheTrackerAndPlacingItOpensTheCookieStation()
    {
        string log = Play.From("House", HouseScript.Tracker);
        // Each assertion compares positions in the log, so only the order of entries is checked
        // here, not their times.
        Assert.True(At(log, "shown: crosshair_e") < At(log, "hidden: radio"));
        Assert.True(At(log, "hidden: radio") < At(log, "shown: radiotrackerOutlineObj"));
        Assert.True(At(log, "shown: radioBeeper") < At(log, "sound: S_okAllMyEquipment"));
        Assert.True(At(log, "sound: A_allGoodUpHere") < At(log, "sound: S_ohUm"));
        Assert.True(At(log, "sound: S_ohUm") < At(log, "shown: cookieStationTrigger"));
    }

    [Fact]
    public void CookieStationTakesFourToppingsThenTheCookieIsPlaced()
    {
        string log = Play.From("House", HouseScript.Cookie);
        Assert.True(At(log, "cursor: Confined") < At(log, "shown: spot1_creme"));
        Assert.True(At(log, "shown: spot2_cherry") < At(log, "shown: spot4_chocolate"));
        Assert.True(Play.Object("cream").activeSelf);
        Assert.False(Play.Object("cherry").activeSelf);
        Assert.True(At(log, "shown: cookieTrigger") < At(log, "shown: belvanorShoe"));
        Assert.True(At(log, "sound: S_whatTheHell") < At(log, "sound: S_weAreAt5000"));
        // The clapping radio's volume is compared to three decimal places; after the milk stage it
        // is expected at 0.8 instead.
        Assert.Equal(0.65f, Play.Object("clappingRadio").GetComponent<AudioSource>().volume, 3);
        Assert.Equal(Play.Object("cookieLocation").transform.position, Play.Object("cookiePlaced").transform.position);
        Assert.True(Play.Object("milkStationTrigger").activeSelf);
    }

    [Fact]
    public void MilkStationTakesMilkWhiskeyNutmegInOrderThenAFinishingClick()
    {
        string log = Play.From("House", HouseScript.Milk);
        Assert.True(At(log, "shown: milkInCup") < At(log, "shown: whiskeyInCup"));
        Assert.True(At(log, "shown: nutmegInCup") < At(log, "hidden: milkStation\n"));
        Assert.True(At(log, "sound: A_oWow") < At(log, "sound: S_1500"));
        Assert.Equal(0.8f, Play.Object("clappingRadio").GetComponent<AudioSource>().volume, 3);
        Assert.True(Play.Object("milkOutline").activeSelf);
    }

    [Fact]
    public void PlacingTheMilkRunsTheArrivalAndReturnsThePlayerWithoutRunning()
    {
        string log = Play.From("House", HouseScript.Arrival);
        int previous = 0;
        // The left operand is read before the assignment, so each clip must appear after the one
        // before it, and previous then moves to that clip's position.
        foreach (string clip in new[] { "A_heyScruncho", "A_noButYouHave", "S_santa", "S_isThatACat", "Santa_someonesBeenNaughty",
            "Santa_whatIsThis", "S_BelvanorWhereAreYou", "A_ScrunchoIDontKnow" })
            Assert.True(previous < (previous = At(log, "sound: " + clip)), clip);
        Assert.Equal(3, Play.Object("santa2").GetComponent<Animator>().GetInteger("AnimState"));
        GameObject player = Play.Object("player");
        // The arrival ends with the player at (0, 0, 10), turned to 90 degrees of yaw, with
        // running switched off.
        Assert.Equal(new Vector3(0, 0, 10), player.transform.position);
        Assert.Equal(90f, player.transform.eulerAngles.y, 2);
        Assert.False(player.GetComponent<PlayerMovement>().CanRun);
        Assert.True(Play.Object("santaCheeksUpstairsTrigger").activeSelf);
    }

    [Fact]
    public void UpstairsTriggersRunTheCheeksAndFindBelvanorCutscenesThenLoadHouse2()
    {
        string log = Play.From("House", HouseScript.Upstairs);
        Assert.True(At(log, "sound: S_BelvanorTheClapping") < At(log, "sound: S_ohGod\n"));
        Assert.True(At(log, "shown: upstairsRoomTrigger1\n") < At(log, "shown: upstairsRoomTrigger1Camera1"));
        Assert.True(At(log, "sound: S_ohGodBelvanor") < At(log, "House2"));
    }

    [Fact]
    public void PlayerWalksRunsJumpsAndLooksWithPitchClamped()
    {
        // Walking for one second reaches z 1.86, running for one more adds 3.02 to reach 4.88, and
        // the jump lifts y to 0.53 after 0.1 seconds.
        string log = Play.From("House", "press W\nwait 1\nrelease W\nwait 0.1\nshow player\npress LeftShift\npress W\nwait 1\nrelease W\n" +
            "release LeftShift\nwait 0.1\nshow player\ntap Space\nwait 0.1\nshow player\nwait 1\nmouse 0 100\nshow playerCamera\nmouse 0 -200");
        At(log, "player: active, position (0.00, 0.00, 1.86)");
        At(log, "player: active, position (0.00, 0.00, 4.88)");
        At(log, "player: active, position (0.00, 0.53, 4.88)");
        At(log, "[   0.10] sound: footstepSound1");
        // Mouse 0 100 tilts the camera to 280, which is -80, and the later -200 stops at 80, so
        // the pitch is held to 80 degrees either way.
        At(log, "playerCamera: active, position (0.00, 1.60, 4.88), facing (280.00, 0.00, 0.00)");
        Assert.Equal(0f, Play.Object("player").transform.position.y);
        Assert.Equal(80f, Play.Object("playerCamera").transform.eulerAngles.x, 2);
        // Placed at height 2, the player drops less than 0.1 in one frame instead of landing at
        // once.
        Play.Object("player").transform.position = new Vector3(0, 2, 0);
        Engine.Frame();
        Assert.InRange(Play.Object("player").transform.position.y, 1.9f, 2f);
    }

    [Fact]
    public void WithSubtitlesOffTheLinesPlayWithoutTextAtTheSameTimes()
    {
        // Subtitles=1 is passed in as a saved preference; the voice lines keep the same times as
        // in the opening test.
        string log = Play.From("House", HouseScript.Opening, new[] { "Subtitles=1" });
        Assert.DoesNotContain("text subtitles", log);
        At(log, "[   8.50] sound: radioSound");
        At(log, "[   9.10] sound: A_noOneHasEver");
        At(log, "[  15.90] shown: anthenaLight");
    }
}
