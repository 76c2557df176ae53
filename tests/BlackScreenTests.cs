/*
 * Builds a canvas and a tagged overlay by hand, starts the overlay fully clear, and drives the
 * fade by message name; parallel test runs are off for the whole assembly because the tests share
 * the static Engine state.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class BlackScreenTests
{
    [Fact]
    public void FadeOutByNameTurnsBlackAndInstantDisappearClears()
    {
        Engine.Reset();
        new GameObject("canvas").tag = "canvas";
        var overlay = new GameObject("BlackScreen") { tag = "BlackScreen" };
        Image image = overlay.AddComponent<Image>();
        image.color = new Color(0, 0, 0, 0);
        overlay.AddComponent<BlackScreen>();
        Engine.Frame();

        overlay.SendMessage("FadeOut");
        // The overlay must still be short of opaque after 30 frames and opaque by 50, which bounds
        // the fade from both sides.
        for (int i = 0; i < 30; i++) Engine.Frame();
        Assert.True(image.color.a < 1);
        for (int i = 0; i < 20; i++) Engine.Frame();
        Assert.True(image.color.a >= 1);

        overlay.SendMessage("InstantDisappear");
        Engine.Frame();
        Assert.True(image.color.a <= 0);
    }
}
