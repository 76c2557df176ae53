/*
 * Plays the House2 and Forest scenes from scripted keystrokes and checks the timed log and the
 * objects left afterwards. Each test passes a command script to Play.From, which returns the
 * printed log with times in brackets, then reads the final scene through Play.Object. Script
 * constants are built on one another, so a later constant replays the earlier steps before its
 * own.
 */
using UnityEngine;
using Xunit;

public class House2Tests
{
    /// <summary>
    /// MeetSanta starts with the whole TakeKey script, so every test that uses it has already taken
    /// the key.
    /// </summary>
    const string TakeKey = "wait 1.2\ntap E\n", MeetSanta = TakeKey + "press W\nwait 2\nrelease W\nwait 0.1\n";

    [Fact]
    public void CarKeyOpensTheCarTriggerShowsTheReindeerAndUpdatesTheTodo()
    {
        string log = Play.From("House2", TakeKey);
        Assert.Contains("[   1.00] text toDoText: \"To do list:\\n\\nFind the car key upstairs\"", log);
        Assert.Contains("text toDoText: \"To do list:\\n\\nGet in the car\"", log);
        Assert.True(Play.Object("bluKarTrigger").activeSelf && Play.Object("santaTrigger").activeSelf);
        Assert.False(Play.Object("carKey").activeSelf);
        float speed = Play.Object("reindeer").GetComponent<Animator>().speed;
        // The reindeer's Animator speed must lie between 0.8 and 1.2 and must not be exactly 1.
        Assert.InRange(speed, 0.8f, 1.2f);
        Assert.NotEqual(1f, speed);
    }

    [Fact]
    public void SantaTriggerPlaysLine28OnceAndSantaCatchesThePlayer()
    {
        // After walking forward, the player backs off with S and walks in again, so the single
        // Santa_immaPutSomeCoal entry shows the trigger plays that line only once.
        string log = Play.From("House2", MeetSanta + "press S\nwait 0.5\nrelease S\nwait 0.1\npress W\nwait 1\nrelease W\nwait 6");
        Assert.Single(log.Split('\n'), l => l.Contains("sound: Santa_immaPutSomeCoal"));
        int caught = log.IndexOf("shown: santaJumpscare");
        // The trailing newline keeps "shown: santa" from matching longer names that begin with
        // santa, such as santaJumpscare.
        Assert.True(caught > log.IndexOf("shown: santa\n"));
        Assert.Contains("scene loaded: House2", log.Substring(caught));
    }

    [Fact]
    public void CarTriggerStopsThePlayerHidesSantaAndLoadsTheForest()
    {
        string log = Play.From("House2", MeetSanta + "mouse -45 0\npress LeftShift\npress W\nwait 2\nshow player\nwait 2.5\n");
        Assert.Contains("[   4.52] hidden: santa\n", log);
        Assert.Contains("player: active, position (-3.50, 0.00, 3.80)", log);
        Assert.DoesNotContain("santaJumpscare", log);
        Assert.Contains("[   7.52] scene loaded: Forest", log);
    }
}

public class ForestTests
{
    const string ShowUp = "press W\nwait 3\nrelease W\nwait 5.5\n", Ending = ShowUp + "press W\nwait 5\nrelease W\nwait 7\n";

    [Fact]
    public void CarDrivesSteersBrakesAndTheCameraTrails()
    {
        string log = Play.From("Forest", "press W\npress A\nwait 1\nshow car1\nshow car1_frontDriverT\nrelease A\nrelease W\npress S\nwait 0.5\nrelease S\nwait 0.1");
        Assert.Contains("car1: active, position (-1.75, 0.00, 15.37), facing (0.00, 347.81, 0.00)", log);
        Assert.Contains("pitch=1.525", log);
        Assert.Contains("maxSteerAngle=15", log);
        Assert.Contains("car1_frontDriverT: active, position (-2.90, 0.40, 16.45), facing (0.00, 340.31, 0.00)", log);
        // S is pressed at 1.00, after the one-second wait, and released at 1.50, so the red lights
        // switch in step with the brake.
        Assert.Contains("[   1.00] shown: car1_redOn", log);
        Assert.Contains("[   1.50] shown: car1_redOff", log);
        GameObject car = Play.Object("car1");
        Assert.True(car.transform.position.z < 15);
        // The camera must sit within one unit of a point 2 up and 6 behind the car along its
        // forward direction.
        Assert.InRange(Vector3.Distance(car.transform.position + new Vector3(0, 2, 0) - car.transform.forward * 6,
            Play.Object("car1_camera").transform.position), 0, 1);
    }

    [Fact]
    public void OverturnedCarCrashesAndTheForestReloads()
    {
        // The car is turned upside down at 0.10 and the forest reloads two seconds later, at 2.10;
        // at 1.60 the overlay is only partly faded.
        string log = Play.From("Forest", "wait 0.1\nturn car1 0 0 180\nwait 1.5\nshow BlackScreen\nwait 0.6");
        Assert.Contains("[   0.10] shown: car1_crashParticles", log);
        Assert.Contains("color=RGBA(0.000, 0.000, 0.000, 0.720)", log);
        Assert.Contains("[   2.10] scene loaded: Forest", log);
    }

    [Fact]
    public void RReloadsTheForestAtAnyTime()
    {
        Assert.Contains("[   0.50] scene loaded: Forest", Play.From("Forest", "wait 0.5\ntap R"));
    }

    [Fact]
    public void ShowUpTriggerSwapsCar1ForTheCutsceneThenCar2AndTheSleigh()
    {
        string log = Play.From("Forest", ShowUp);
        Assert.Contains("[   2.32] hidden: car1\n[   2.32] shown: cutscene", log);
        Assert.Contains("[   7.42] hidden: cutscene\n[   7.42] shown: car2", log);
        Assert.True(Play.Object("sleigh").activeSelf);
    }

    [Fact]
    public void SleighWithinTwelveUnitsCatchesTheCar()
    {
        string log = Play.From("Forest", ShowUp + "press S\nwait 1.1\nshow car2\nwait 2");
        // ShowUp ends at 8.50 and S is held from then on; the catch comes at 9.64 and the reload
        // 1.34 seconds after it.
        Assert.Contains("[   9.64] shown: sleighJumpscare\n[   9.64] hidden: endTrigger", log);
        Assert.Contains("[  10.98] scene loaded: Forest", log);
    }

    [Fact]
    public void EndTriggerRunsTheEndingThenCreditsLeadBackToTheMenu()
    {
        string log = Play.From("Forest", Ending + "click BackToMenu\nwait 0.1");
        Assert.Contains("[  11.86] hidden: car2\n[  11.86] hidden: sleigh", log);
        Assert.Contains("[  13.36] sound: carCrashSound", log);
        Assert.Contains("[  15.86] shown: deadDeer", log);
        Assert.Contains("[  18.36] shown: credits\n[  18.36] cursor: shown\n[  18.36] cursor: Confined", log);
        Assert.Contains("scene loaded: Menu", log);
    }
}
