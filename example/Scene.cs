// The host's part: builds in code, from the scripts in src/, the scene that the engine would load.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Building a Scene resets Loop, because every new GameObject adds itself to Loop.objects; a new
/// Scene therefore replaces the one before. Find and the helpers below work on that list.
/// </summary>
public class Scene
{
    /// <summary>
    /// The pot's mask, 1 &lt;&lt; 8 = 256, lets the pot's ray hit only objects on this layer, which
    /// is only the floor.
    /// </summary>
    public const int FloorLayer = 8;

    public readonly GameObject winPanel, defeatPanel, canvas2, canvas3, laptopCanvas, laptopCanvas2, go2dl, go2dl2, go2dl3, spotlight;
    public readonly Animator viewAnimator, doorAnimator, tabletAnimator;
    public readonly AudioSource background, winSound, radio, easterEggSound, doorSound;
    public readonly Text killer, clockText;
    public readonly Slider slider;
    public readonly Light checkSafe;
    public readonly cumera view;
    public readonly cumanimlook look;
    public readonly TimeCounter round;
    public readonly DIMAS boris;
    public readonly KENETAScript gremlin;
    public readonly Mokich fedya;
    public readonly SemaChe clown;
    public readonly door door;
    public readonly generator generator;
    public readonly superkrutilka tablet;
    public readonly enterCum laptop;
    public readonly dragPot pot;
    public readonly PlantFreeze plant;
    public readonly RestartScript restart;

    public Scene()
    {
        // Reset must come before the first Make. Otherwise older objects would stay in
        // Loop.objects, and Find could return an older object with the same name.
        Loop.Reset();

        // The view: the main camera, moved between the office and three camera points.
        var viewObject = Make("view", 0, 1.7f, 0);
        // Camera.main looks up the active object with this tag; the stub's ray then starts from
        // this view's height of 1.7.
        viewObject.tag = "MainCamera";
        viewObject.AddComponent<Camera>();
        viewAnimator = viewObject.AddComponent<Animator>();
        // The inter behaviour's OnStateEnter and OnStateExit run when SetBool flips IsTurned.
        viewAnimator.AddBehaviour<inter>("IsTurned");
        view = viewObject.AddComponent<cumera>();
        view.animator = viewAnimator;
        view.office = Make("office", 0, 1.7f, 0).transform;
        // CameraPoint looks up "office" with Find, so the office must be made first.
        view.cum1 = CameraPoint("cam1", 10, 3, 10);
        view.cum2 = CameraPoint("cam2", -10, 3, 10);
        view.cum3 = CameraPoint("cam3", 0, 3, -10);
        view.spotlight = spotlight = Hidden("spotlight");
        look = viewObject.AddComponent<cumanimlook>();
        look.animator = viewAnimator;
        viewObject.AddComponent<keytest>();

        // The round: its timer, panels, texts and sounds.
        winPanel = Hidden("winPanel");
        defeatPanel = Hidden("defeatPanel");
        killer = Add<Text>("killerText");
        background = Add<AudioSource>("background");
        background.Play();
        radio = Clickable<AudioSource>("radio", -5);
        radio.gameObject.AddComponent<EbaloOff>();
        radio.Play();
        round = Add<TimeCounter>("round");
        round.timeToWinRoundStatic = 360;
        round.DeepDarkPannel = winPanel;
        round.DeepDarkPannelDefeat = defeatPanel;
        round.WinSound = winSound = Add<AudioSource>("winSound");
        round.SoundToStop1 = background;
        round.SoundToStop2 = radio;
        var clock = round.gameObject.AddComponent<TimeCum>();
        clock.Time = round;
        clock.Ttext = clockText = Add<Text>("clockText");

        // The door, held shut with the mouse, and the generator that powers it.
        door = Clickable<door>("door", 0, 1, -2);
        // The chained assignment stores the same Animator in door.animator and in doorAnimator.
        doorAnimator = door.animator = door.gameObject.AddComponent<Animator>();
        doorSound = door.gameObject.AddComponent<AudioSource>();
        generator = Add<generator>("generator");
        generator.slider = slider = Add<Slider>("generatorSlider");
        // Thirty seconds of power; the tests count on this value.
        generator.timetoloose = 30;
        generator.door = door;

        // The laptop and the tablet; the tablet's collider-switch is the laptop's collider.
        laptop = Clickable<enterCum>("laptop", 2);
        laptop.canvas = laptopCanvas = Hidden("laptopCanvas");
        laptop.canvas2 = laptopCanvas2 = Make("laptopCanvas2");
        laptop.IsCanvas2 = true;
        laptop.Cumera = viewObject;
        tablet = Clickable<superkrutilka>("tablet", -2);
        tablet.animator = tabletAnimator = tablet.gameObject.AddComponent<Animator>();
        tabletAnimator.AddBehaviour<abcv>("isUp");
        tablet.go2dl = go2dl = Hidden("go2dl");
        tablet.go2dl2 = go2dl2 = Hidden("go2dl2");
        tablet.go2dl3 = go2dl3 = Hidden("go2dl3");
        tablet.canvas2 = canvas2 = Make("canvas2");
        tablet.canvas3 = canvas3 = Make("canvas3");
        tablet.IsCanvas2 = true;
        // This is the box that Clickable added, so the laptop must be built before this line.
        tablet.box2dsbl = laptop.gameObject.GetComponent<BoxCollider>();
        tablet.generator = generator;
        tablet.laptop = laptop;

        // The pot, dragged over the floor onto one of two spots.
        var floor = Make("floor", 0, -0.5f, 0);
        floor.layer = FloorLayer;
        // A 20 x 1 x 20 box centred at y -0.5 has its top at y 0 and covers x and z from -10 to
        // 10. A ray down from (3, 1.7, 5) enters it at distance 1.7, at point (3, 0, 5).
        floor.AddComponent<BoxCollider>().size = new Vector3(20, 1, 20);
        // The spot boxes keep the default size of 1 and stay on layer 0, so the pot's ray passes
        // through them. They still overlap the pot's trigger box when the pot sits on them, and
        // the tag tells the two spots apart.
        Make("spot1", 3, 0, 5).AddComponent<BoxCollider>().gameObject.tag = "PotClose";
        Make("spot2", -3, 0, 5).AddComponent<BoxCollider>().gameObject.tag = "PotClose2";
        pot = Add<dragPot>("pot", 0, 0, 2);
        pot.layer = 1 << FloorLayer;
        plant = pot.gameObject.AddComponent<PlantFreeze>();
        plant.CheckSafe = checkSafe = Add<Light>("checkSafe");
        var potBox = pot.gameObject.AddComponent<BoxCollider>();
        potBox.size = new Vector3(0.5f, 0.5f, 0.5f);
        // Loop.Triggers only reports pairs where one box is a trigger, so this box lets the spots
        // register the pot.
        potBox.isTrigger = true;

        // The four intruders, each standing at its point 0.
        boris = Intruder<DIMAS>("boris", 0, -20);
        boris.ts = Points("boris", 4, 0, -20);
        boris.cumera = viewObject.transform;
        boris.Door = door;
        boris.TimeToDefend = 5;
        fedya = Intruder<Mokich>("fedya", 20, 1);
        fedya.ts = Points("fedya", 3, 20, 1);
        // Boris gets the view's Transform, while Fedya gets the cumera component itself.
        fedya.cumera = view;
        fedya.ttd = 3;
        // The box centred one unit up spans y 0.5 to 1.5, clear of the floor's top.
        fedya.gameObject.AddComponent<BoxCollider>().center = new Vector3(0, 1, 0);
        gremlin = Intruder<KENETAScript>("gremlin", 3, 9);
        // The gremlin and the clown keep GameObjects rather than Transforms, so the points are
        // converted.
        gremlin.ts = Points("gremlin", 2, 3, 9).ConvertAll(t => t.gameObject);
        gremlin.Plant = plant;
        gremlin.ttd = 3;
        clown = Intruder<SemaChe>("clown", -3, 9);
        clown.ts = Points("clown", 2, -3, 9).ConvertAll(t => t.gameObject);
        clown.Plant = plant;
        clown.ttd = 3;

        restart = Add<RestartScript>("restart");
        restart.Dimas = boris;
        restart.Mokich = fedya;
        restart.KENETA = gremlin;
        restart.CLOWN = clown;
        restart.Generator = generator;
        restart.DefeatPannel = defeatPanel;
        restart.Time = round;
        // Each end source is the AudioSource that Intruder added to that intruder's object.
        restart.AudioDimas = boris.end;
        restart.AudioMokich = fedya.end;
        restart.AudioKENETA = gremlin.end;
        restart.AudioCLOWN = clown.end;
        restart.AudioDimamono = background;
        restart.InteractSwitch = tablet;
        restart.Door = door;

        easterEggSound = Clickable<AudioSource>("easterEgg", 5);
        easterEggSound.gameObject.AddComponent<EasterEgg>();
    }

    /// <summary>
    /// Returns the first object made with that name, or null when there is none.
    /// </summary>
    public static GameObject Find(string name) => Loop.objects.Find(o => o.name == name);

    static GameObject Make(string name, float x = 0, float y = 0, float z = 0)
    {
        var o = new GameObject(name);
        o.transform.position = new Vector3(x, y, z);
        return o;
    }

    static GameObject Hidden(string name)
    {
        var o = Make(name);
        o.SetActive(false);
        return o;
    }

    static T Add<T>(string name, float x = 0, float y = 0, float z = 0) where T : Component, new() =>
        Make(name, x, y, z).AddComponent<T>();

    // Clickable things stand above the floor, out of the pot's reach.
    static T Clickable<T>(string name, float x, float y = 1, float z = 0) where T : Component, new()
    {
        var o = Make(name, x, y, z);
        o.AddComponent<BoxCollider>();
        return o.AddComponent<T>();
    }

    static Transform CameraPoint(string name, float x, float y, float z)
    {
        var t = Make(name, x, y, z).transform;
        // cam1 at (10, 3, 10), for example, is turned to face the office at (0, 1.7, 0).
        t.LookAt(Find("office").transform);
        return t;
    }

    // Points stepping from far out towards the office, the last one at the door.
    static List<Transform> Points(string name, int count, float x, float z)
    {
        var points = new List<Transform>();
        // Boris, with four points from x 0, z -20, gets z -20, -15, -10 and -5. The gremlin, with
        // two points from (3, 9), gets (3, 9) and (1.5, 4.5).
        for (int i = 0; i < count; i++) points.Add(Make(name + i, x * (count - i) / count, 0, z * (count - i) / count).transform);
        return points;
    }

    /// <summary>
    /// This reads defeatPanel, round, background, tablet and killer, so the intruders must be made
    /// after those fields are set.
    /// </summary>
    T Intruder<T>(string name, float x, float z) where T : MonoBehaviour, new()
    {
        var o = Make(name, x, 0, z);
        // The source is added before the script, so GetComponent finds it and it becomes the
        // intruder's end sound.
        o.AddComponent<AudioSource>();
        dynamic intruder = o.AddComponent<T>();
        intruder.end = o.GetComponent<AudioSource>();
        intruder.DeepDarkPannelDefeat = defeatPanel;
        intruder.GameTime = round;
        intruder.AudioDimamono = background;
        intruder.InteractSwitch = tablet;
        intruder.killerText = killer;
        return intruder;
    }
}
