// The example host's House2 and Forest scenes, laid out flat on the floor. House2: the player starts at the origin
// facing +z, the car key ahead, the pursuer's trigger beyond it, the car to the left of that trigger. Forest: the road runs along +z.
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;

public static partial class Scenes
{
    /// <summary>
    /// The player starts at the origin with the car key ahead at z = 2 and the santa trigger at z =
    /// 5. Santa waits hidden at z = 14 with a NavMeshAgent and a SantaAI aimed at the player.
    /// </summary>
    static void BuildHouse2()
    {
        Overlay();
        new GameObject("MouseOff").AddComponent<MouseOff>();
        GameObject player = Player(0, 0, out _);
        GameObject voiceLines = VoiceLines();
        Text toDo = Label(null, "toDoText");
        new GameObject("LevelControlHouse2").AddComponent<LevelControlHouse2>().toDoText = toDo;

        GameObject santa = At("santa", 0, 0, 14, false);
        santa.AddComponent<NavMeshAgent>().speed = 2.5f;
        SantaAI chase = santa.AddComponent<SantaAI>();
        chase.target = player.transform;
        chase.santaJumpscare = At("santaJumpscare", 0, 1.6f, 1, false);

        GameObject carKey = At("carKey", 0, 1.6f, 2);
        carKey.tag = "FuncObject";
        carKey.AddComponent<BoxCollider>();
        CarKey key = carKey.AddComponent<CarKey>();
        key.toDoText = toDo;
        // The car trigger at x = -5, z = 4 and the santa trigger are created hidden, so their
        // behaviours get no Start or Update until something shows them. The key holds both
        // references.
        key.bluKarTrigger = Trigger("bluKarTrigger", -5, 4);
        BluKarTrigger car = key.bluKarTrigger.AddComponent<BluKarTrigger>();
        car.santa = santa;
        car.player = player;
        key.reindeer = At("reindeer", -5, 0, -4, false);
        key.reindeer.AddComponent<Animator>();
        key.reindeer.AddComponent<ReindeerRandomAnimationSpeed>();
        key.santaTrigger = Trigger("santaTrigger", 0, 5);
        SantaTrigger1 trigger = key.santaTrigger.AddComponent<SantaTrigger1>();
        trigger.enable = santa;
        trigger.VoiceLines = voiceLines;
    }

    /// <summary>A car (Forest): wheels at its corners, brake lights, top and bottom markers, its own trailing camera.</summary>
    static GameObject Car(string name, float z, bool shown)
    {
        // The car sits on the road axis at x = 0 and is tagged Player.
        GameObject car = At(name, 0, 0, z, shown);
        car.tag = "Player";
        car.AddComponent<Rigidbody>();
        BoxCollider box = car.AddComponent<BoxCollider>();
        // The box is 2 wide, 1.5 high and 4 long, lifted 0.75 so its base rests on the floor.
        box.center = new Vector3(0, 0.75f, 0);
        box.size = new Vector3(2, 1.5f, 4);
        CarControl control = car.AddComponent<CarControl>();
        // Every public CarControl field of type WheelCollider or Transform gets a child placed by
        // its name, always 0.4 up. A name containing Driver puts it at x = -0.9, else 0.9; a name
        // starting with front puts it at z = 1.3, else -1.3.
        foreach (var field in typeof(CarControl).GetFields())
            if (field.FieldType == typeof(WheelCollider) || field.FieldType == typeof(Transform))
            {
                GameObject wheel = Part(car, field.Name, field.Name.Contains("Driver") ? -0.9f : 0.9f, 0.4f, field.Name.StartsWith("front") ? 1.3f : -1.3f);
                // Transform fields take the part's transform; WheelCollider fields take a new
                // WheelCollider added to the part.
                field.SetValue(control, field.FieldType == typeof(Transform) ? wheel.transform : wheel.AddComponent<WheelCollider>());
            }
        // Both brake lights share one spot at the rear, z = -2: the off light starts shown and the
        // on light hidden.
        control.redOff = Part(car, "redOff", 0, 0.8f, -2);
        control.redOn = Part(car, "redOn", 0, 0.8f, -2, false);
        control.top = Part(car, "top", 0, 1.5f, 0).transform;
        control.bottom = Part(car, "bottom", 0, 0, 0).transform;
        control.crashParticles = Part(car, "crashParticles", 0, 1, 2, false);
        control.carSound = Sound(car, name + "Sound", true);
        // The camera starts at the same offset, 2 up and 6 behind, that CameraFollow is given to
        // keep.
        CameraFollow follow = Part(car, "camera", 0, 2, -6).AddComponent<CameraFollow>();
        follow.objectToFollow = car.transform;
        follow.offset = new Vector3(0, 2, -6);
        return car;
    }

    /// <summary>
    /// Prefixing the car's name, as in car2_redOn, keeps the two cars' parts apart for lookups by
    /// name, which take the first match.
    /// </summary>
    static GameObject Part(GameObject car, string part, float x, float y, float z, bool shown = true)
    {
        GameObject o = Child(car, $"{car.name}_{part}", shown);
        o.transform.localPosition = new Vector3(x, y, z);
        return o;
    }

    /// <summary>
    /// car1 starts shown at z = 0 and car2 hidden at z = 100. The two road triggers are 20 wide to
    /// span the road: one at z = 40 for santa's appearance, one at z = 160 for the end.
    /// </summary>
    static void BuildForest()
    {
        Overlay();
        new GameObject("MouseOff").AddComponent<MouseOff>();
        RestartForest restart = new GameObject("RestartForest").AddComponent<RestartForest>();
        GameObject car1 = Car("car1", 0, true), car2 = Car("car2", 100, false);
        SantaShowUpTrigger showUp = Trigger("santaShowUpTrigger", 0, 40, 20).AddComponent<SantaShowUpTrigger>();
        // Trigger creates its box hidden, so both forest triggers are shown explicitly to be live
        // from the start.
        showUp.gameObject.SetActive(true);
        showUp.car1 = car1;
        showUp.car2 = car2;
        showUp.cutscene = At("cutscene", 0, 0, 45, false);
        showUp.sleigh = At("sleigh", 0, 0, 70, false);
        // The sleigh, hidden at z = 70, chases car2, not car1.
        SantaChaseControl chase = showUp.sleigh.AddComponent<SantaChaseControl>();
        chase.target = car2.transform;
        chase.santaJumpscare = Child(showUp.sleigh, "sleighJumpscare", false);
        chase.endTrigger = Trigger("endTrigger", 0, 160, 20);
        chase.endTrigger.SetActive(true);

        GameObject end = At("endSequence", 0, 0, 165, false);
        // EnableOnTrigger is given endSequence (hidden, at z = 165) as its target. The children
        // below are shown themselves but stay inactive while that parent is hidden.
        chase.endTrigger.AddComponent<EnableOnTrigger>().enable = end;
        ForestEndSequence sequence = end.AddComponent<ForestEndSequence>();
        sequence.car = car2;
        sequence.sleigh = showUp.sleigh;
        sequence.cutsceneCar = Child(end, "cutsceneCar");
        sequence.cutsceneCarSound = Child(end, "cutsceneCarSound");
        // The AudioSource goes on the cutsceneCarSound object itself; the sequence keeps the
        // object, not the source.
        Sound(sequence.cutsceneCarSound, "cutsceneCarSound", true);
        sequence.carCrashSound = Sound(Child(end, "carCrashSound"), "carCrashSound");
        sequence.endCamera = Child(end, "endCamera", false);
        sequence.deadDeer = Child(end, "deadDeer", false);
        sequence.reindeer = At("reindeer", 0, 0, 170);
        sequence.reindeer.AddComponent<Animator>();
        sequence.reindeer.AddComponent<ReindeerRandomAnimationSpeed>();
        sequence.credits = Page("credits", false, ("BackToMenu", restart.BackToMenu));
    }
}
