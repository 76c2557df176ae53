// The example host's House scene, laid out flat on the floor: the player starts at the origin facing +z, and each
// interactive object stands at eye height where the level's steps can be reached by turning and walking.
using UnityEngine;

public static partial class Scenes
{
    /// <summary>The player (House and House2): movement, the camera at eye height with the raycast and mouse look, the walkie-talkie.</summary>
    static GameObject Player(float x, float z, out GameObject camera)
    {
        // Tagged Player, with a CharacterController and a silent AudioSource. Every AudioClip
        // field of PlayerMovement gets a placeholder clip named after it.
        GameObject player = At("player", x, 0, z);
        player.tag = "Player";
        player.AddComponent<CharacterController>();
        player.AddComponent<AudioSource>().playOnAwake = false;
        NameClips(player.AddComponent<PlayerMovement>());
        // The camera is a child at eye height, 1.6 up, and is handed back through the out
        // parameter.
        camera = Child(player, "playerCamera");
        camera.transform.localPosition = new Vector3(0, 1.6f, 0);
        HouseRaycast raycast = camera.AddComponent<HouseRaycast>();
        // Both crosshairs are root objects, not children of the camera. The normal one starts
        // shown and the e one hidden.
        raycast.crosshair_normal = Child(null, "crosshair_normal");
        raycast.crosshair_e = Child(null, "crosshair_e", false);
        Sound(camera, "interact");
        camera.AddComponent<PlayerMouseLook>();
        Child(camera, "walkieTalkie").AddComponent<Animation>();
        return player;
    }

    /// <summary>
    /// Puts a silent AudioSource and VoiceLinesControl on a root object, with subtitles as a root
    /// label and the radio sound on a child. Callers keep the GameObject, not the component.
    /// </summary>
    static GameObject VoiceLines()
    {
        var o = new GameObject("VoiceLinesControl");
        o.AddComponent<AudioSource>().playOnAwake = false;
        VoiceLinesControl lines = o.AddComponent<VoiceLinesControl>();
        lines.subtitles = Label(null, "subtitles");
        lines.radioSound = Sound(Child(o, "radioSound"), "radioSound");
        NameClips(lines);
        return o;
    }

    /// <summary>
    /// Each interactable sits at eye height, 1.6 up, tagged FuncObject with a box collider, and
    /// carries its id and the level control object. It starts hidden unless shown is passed.
    /// </summary>
    static GameObject FuncObject(string name, int id, float x, float z, GameObject levelControl, bool shown = false)
    {
        GameObject o = At(name, x, 1.6f, z, shown);
        o.tag = "FuncObject";
        o.AddComponent<BoxCollider>();
        FuncObjectHouse func = o.AddComponent<FuncObjectHouse>();
        func.id = id;
        func.levelControl = levelControl;
        return o;
    }

    static void BuildHouse()
    {
        Overlay();
        new GameObject("MouseOff").AddComponent<MouseOff>();
        GameObject player = Player(0, 0, out GameObject camera);
        GameObject voiceLines = VoiceLines();
        var control = new GameObject("LevelControlHouse");
        LevelControlHouse level = control.AddComponent<LevelControlHouse>();
        // GameObject.Find relies on Player having already made the walkieTalkie object under the
        // camera.
        level.WT_AC = GameObject.Find("walkieTalkie").GetComponent<Animation>();
        level.VoiceLinesControl = voiceLines;
        level.todoList = Label(null, "todoList");
        level.player = player;
        level.playerCamera = camera;

        // Ids follow the calls. Radio 0 at x 0, z 2 and anthena 1 at x 2, z 0 start shown; ids 2
        // to 6 start hidden.
        FuncObject("radio", 0, 0, 2, control, true);
        FuncObject("anthena", 1, 2, 0, control, true);
        level.radiotrackerOutlineObj = FuncObject("radiotrackerOutlineObj", 2, -2, 0, control);
        level.cookieStationTrigger = FuncObject("cookieStationTrigger", 5, 0, -2, control);
        level.cookieOutline = FuncObject("cookieOutline", 6, 0, 6, control);
        level.milkStationTrigger = FuncObject("milkStationTrigger", 3, 2, 4, control);
        level.milkOutline = FuncObject("milkOutline", 4, -2, 4, control);
        level.radioLight = At("radioLight", 0, 2.5f, 2, false);
        level.anthenaLight = At("anthenaLight", 2, 2.5f, 0, false);
        // The tracker, the beeper and the clapping radio share the spot at x = -2 where the
        // tracker outline stands; only the clapping radio starts shown.
        level.radiotrackerPlaced = At("radiotrackerPlaced", -2, 1, 0, false);
        Sound(level.radiotrackerPlaced, "radiotrackerPlaced", true);
        level.radioBeeper = At("radioBeeper", -2, 1, 0, false);
        Sound(level.radioBeeper, "radioBeeper");
        level.clappingRadio = At("clappingRadio", -2, 1, 0);
        AudioSource clapping = Sound(level.clappingRadio, "clappingRadio");
        clapping.volume = 0.5f;
        // The clapping plays at half volume, and its AudioSource is handed to the RadioBeeper.
        level.radioBeeper.AddComponent<RadioBeeper>().clappingRadio = clapping;

        level.mapCollider = At("mapCollider", 0, -0.5f, 0);
        // 40 by 1 by 40 and centred 0.5 below the floor, so its top face lies at y = 0 across the
        // whole layout.
        level.mapCollider.AddComponent<BoxCollider>().size = new Vector3(40, 1, 40);
        // Each station camera starts hidden, 2 up and one unit outside its station. The three
        // chimney cameras stand side by side at z = 8.
        level.cookieCamera = At("cookieCamera", 0, 2, -3, false);
        level.milkCamera = At("milkCamera", 3, 2, 4, false);
        level.radioCamera = At("radioCamera", -3, 2, 0, false);
        level.chimneyCamera = At("chimneyCamera", 0, 2, 8, false);
        level.chimneyCamera1 = At("chimneyCamera1", 1, 2, 8, false);
        level.chimneyCamera2 = At("chimneyCamera2", -1, 2, 8, false);
        level.belvanorShoe = At("belvanorShoe", 0, 1, -2.5f, false);
        Sound(level.belvanorShoe, "belvanorShoe");
        level.cookieLocation = At("cookieLocation", 0, 1, 6);
        level.cookiePlaced = At("cookiePlaced", 0, 1, -2, false);
        level.cup = At("cup", 0.3f, 1, 6, false);
        level.santa1 = At("santa1", 0, 0, 7, false);
        level.santa2 = At("santa2", 0, 0, 7, false);
        level.santa2.AddComponent<Animator>();
        level.santaLandingParticles = At("santaLandingParticles", 0, 0, 7, false);
        level.ambient1 = At("ambient1", 0, 0, 7, false);
        Sound(level.ambient1, "ambient1", true);
        // ambient2's object is shown but its sound does not play on awake, while ambient1 is
        // hidden with a sound that does.
        level.ambient2 = Sound(At("ambient2", 0, 0, 7), "ambient2");
        level.bodyFallSound = Sound(At("bodyFallSound", 6, 3, 0), "bodyFallSound");
        level.playerNewLocationAfterSantaArrival = At("playerNewLocationAfterSantaArrival", 0, 0, 10).transform;
        level.stairsFir = At("stairsFir", 6, 0, 12);

        // The ingredient triggers start hidden as a group, so no topping or ingredient trigger is
        // active before its parent is shown.
        level.cookieIngredientsTriggers = At("cookieIngredientsTriggers", 0, 1, -2, false);
        CookieStationControl cookies = At("cookieStation", 0, 1, -2).AddComponent<CookieStationControl>();
        // Every public field whose name starts with spot gets a hidden child of that same name, so
        // each such field must accept a GameObject.
        foreach (var spot in typeof(CookieStationControl).GetFields())
            if (spot.Name.StartsWith("spot")) spot.SetValue(cookies, Child(cookies.gameObject, spot.Name, false));
        cookies.cookie = Child(cookies.gameObject, "cookie");
        cookies.ingredientSound = Sound(cookies.gameObject, "ingredientSound");
        cookies.levelControlHouse = control;
        // The array index is the id: cookieTrigger is 0, then cream 1, up to chocolate 4.
        string[] toppings = { "cookieTrigger", "cream", "cherry", "strawberry", "chocolate" };
        for (int id = 0; id < toppings.Length; id++)
        {
            // Only id 0 is created shown under the hidden parent; toppings 1 to 4 are hidden
            // themselves as well.
            CookieIngredient topping = Child(level.cookieIngredientsTriggers, toppings[id], id > 0).AddComponent<CookieIngredient>();
            topping.id = id;
            topping.cookieStationControl = cookies.gameObject;
            if (id == 0) cookies.cookieTrigger = topping.gameObject;
        }

        level.milkIngredientsTriggers = At("milkIngredientsTriggers", 2, 1, 4, false);
        MilkStationControl milk = At("milkStation", 2, 1, 4).AddComponent<MilkStationControl>();
        milk.cup = Child(milk.gameObject, "stationCup");
        milk.milkInCup = Child(milk.cup, "milkInCup", false);
        milk.whiskeyInCup = Child(milk.cup, "whiskeyInCup", false);
        milk.nutmegInCup = Child(milk.cup, "nutmegInCup", false);
        milk.ingredientSound = Sound(milk.gameObject, "ingredientSound");
        milk.levelControlHouse = control;
        string[] ingredients = { "milk", "whiskey", "nutmeg" };
        // Milk ids start at 1, so each name comes from id - 1: milk 1, whiskey 2, nutmeg 3. All
        // are shown under their hidden parent.
        for (int id = 1; id <= 3; id++)
        {
            MilkIngredient ingredient = Child(level.milkIngredientsTriggers, ingredients[id - 1]).AddComponent<MilkIngredient>();
            ingredient.id = id;
            ingredient.milkStationControl = milk.gameObject;
        }

        // The upstairs trigger at x 4, z 10 starts hidden like every Trigger. Its sequence gets
        // the player, the camera and the voice lines.
        level.santaCheeksUpstairsTrigger = Trigger("santaCheeksUpstairsTrigger", 4, 10);
        SantaCheeksSequenceTrigger cheeks = level.santaCheeksUpstairsTrigger.AddComponent<SantaCheeksSequenceTrigger>();
        cheeks.player = player;
        cheeks.playerCamera = camera;
        cheeks.VoiceLinesControl = voiceLines;
        cheeks.sequenceCamera = At("sequenceCamera", 4, 2, 12, false);
        // Santa, the light above it and the clapping all wait hidden at x 6, z 14. The clapping is
        // set to play on awake.
        cheeks.santa = At("santaUpstairs", 6, 3, 14, false);
        cheeks.santaLight = At("santaLight", 6, 5, 14, false);
        cheeks.clappingSound = At("clappingSound", 6, 3, 14, false);
        Sound(cheeks.clappingSound, "clappingSound", true);
        cheeks.upstairsRoomTrigger1 = Trigger("upstairsRoomTrigger1", 7, 10);
        cheeks.upstairsRoomTrigger2 = Trigger("upstairsRoomTrigger2", 4, 14);
        // Both room triggers get the same FindBelvanorTrigger wiring, each with two hidden cameras
        // named after the room, such as upstairsRoomTrigger1Camera1.
        foreach (GameObject room in new[] { cheeks.upstairsRoomTrigger1, cheeks.upstairsRoomTrigger2 })
        {
            FindBelvanorTrigger find = room.AddComponent<FindBelvanorTrigger>();
            find.camera1 = Child(room, room.name + "Camera1", false);
            find.camera2 = Child(room, room.name + "Camera2", false);
            find.player = player;
            find.playerCamera = camera;
            find.VoiceLinesControl = voiceLines;
        }
    }
}
