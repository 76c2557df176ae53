// The example host's scenes: each builder creates just the objects and components that the scripts use and wires
// their public fields, as Unity's scene files would. Placeholder clips are named after the field or object that
// holds them; there is no art.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
    public static void Register()
    {
        Engine.RegisterScene("Menu", BuildMenu);
        Engine.RegisterScene("Intro", BuildIntro);
        Engine.RegisterScene("Wheel", BuildWheel);
        Engine.RegisterScene("House", BuildHouse);
        Engine.RegisterScene("House2", BuildHouse2);
        Engine.RegisterScene("Forest", BuildForest);
    }

    /// <summary>The fade overlay every scene has: the canvas, and the black screen on it.</summary>
    static void Overlay()
    {
        new GameObject("canvas") { tag = "canvas" };
        var black = new GameObject("BlackScreen") { tag = "BlackScreen" };
        black.AddComponent<Image>().color = new Color(0, 0, 0, 1);
        black.AddComponent<BlackScreen>();
    }

    static GameObject Child(GameObject parent, string name, bool shown = true)
    {
        var o = new GameObject(name);
        o.transform.SetParent(parent?.transform, false);
        o.SetActive(shown);
        return o;
    }

    static GameObject At(string name, float x, float y, float z, bool shown = true)
    {
        GameObject o = Child(null, name, shown);
        o.transform.position = new Vector3(x, y, z);
        return o;
    }

    /// <summary>A hidden trigger box, 2 high and 2 deep, standing on the floor.</summary>
    static GameObject Trigger(string name, float x, float z, float width = 2)
    {
        GameObject o = At(name, x, 0, z, false);
        BoxCollider box = o.AddComponent<BoxCollider>();
        box.isTrigger = true;
        box.center = new Vector3(0, 1, 0);
        box.size = new Vector3(width, 2, 2);
        return o;
    }

    /// <summary>Gives every AudioClip field of the component a placeholder clip named after the field.</summary>
    static void NameClips(object component)
    {
        foreach (var field in component.GetType().GetFields().Where(f => f.FieldType == typeof(AudioClip)))
            field.SetValue(component, new AudioClip(field.Name));
    }

    static AudioSource Sound(GameObject o, string clip, bool playOnAwake = false)
    {
        AudioSource s = o.AddComponent<AudioSource>();
        s.clip = new AudioClip(clip);
        s.playOnAwake = playOnAwake;
        return s;
    }

    static Text Label(GameObject parent, string name, string text = "")
    {
        Text t = Child(parent, name).AddComponent<Text>();
        t.text = text;
        return t;
    }

    static GameObject Page(string name, bool shown, params (string name, Action onClick)[] buttons)
    {
        GameObject page = Child(null, name, shown);
        foreach (var (button, onClick) in buttons) Child(page, button).AddComponent<Button>().onClick = onClick;
        return page;
    }

    static void BuildMenu()
    {
        Overlay();
        new GameObject("MouseOn").AddComponent<MouseOn>();
        MenuControl menu = new GameObject("MenuControl").AddComponent<MenuControl>();
        menu.menu1 = Page("menu1", true, ("Play", menu.Play), ("Instructions", menu.Instructions), ("Options", menu.Options),
            ("Credits", menu.Credits), ("Exit", menu.Exit));
        menu.menu2 = Page("menu2", false, ("Back", menu.BackToMenu));
        menu.menu3 = Page("menu3", false, ("ResolutionDecrease", menu.ResolutionDecrease), ("ResolutionIncrease", menu.ResolutionIncrease),
            ("ChangeScreen", menu.ChangeScreen), ("ChangeSubtitles", menu.ChangeSubtitles), ("Back", menu.BackToMenu));
        menu.resolutionText = Label(menu.menu3, "resolutionText", "1920 x 1080");
        menu.screenText = Label(menu.menu3, "screenText", "Fullscreen: Yes");
        menu.subtitlesText = Label(menu.menu3, "subtitlesText", "Subtitles: Yes");
        menu.menu4 = Page("menu4", false, ("Back", menu.BackToMenu));
        var click = new GameObject("click1");
        Sound(click, "click1", true);
        click.AddComponent<DestroyAfterSeconds>();
        menu.click1 = click.KeepOutOfScene();
    }

    static void BuildIntro()
    {
        Overlay();
        var music = new GameObject("music");
        AudioSource playing = Sound(music, "music", true);
        var intro = new GameObject("Intro");
        Sound(intro, "narration");
        intro.AddComponent<Intro>().music = playing;
        new GameObject("MouseOff").AddComponent<MouseOff>();
    }

    /// <summary>The post-processing package's example: a wheel whose spin drives its material's motion amount.</summary>
    static void BuildWheel()
    {
        Overlay();
        var wheel = new GameObject("Wheel");
        wheel.AddComponent<Rigidbody>();
        ExampleWheelController controller = wheel.AddComponent<ExampleWheelController>();
        controller.acceleration = 10;
        controller.motionVectorRenderer = wheel.AddComponent<Renderer>();
    }
}
