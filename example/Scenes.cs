/*
 * Builds the three scenes in code and registers each builder with EngineHost under its scene
 * number: 0 holds only a Loading component, 1 the main menu and 2 gameplay. Every object comes
 * from Obj, which sets name, parent, tag and active state, and Add, Button and Zone wrap it to
 * attach one component. The builders fill the fields of mainmenu, GamePlay, PlayerScript and the
 * other scripts directly. Host's commands reach objects by the names and tags given here, so
 * renaming or retagging one changes which command lines work.
 */
using System.Collections.Generic;
using SWS;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityStandardAssets.Utility;

/// <summary>
/// The host's part of Unity's scenes: builds scenes 0 (Loading), 1 (main menu) and 2 (gameplay) in
/// code, with every object the scripts hold in fields or look up by tag, and blank art.
/// </summary>
public static class Scenes
{
    public static void Register()
    {
        EngineHost.RegisterScene(0, () => Obj("Loading").AddComponent<Loading>());
        EngineHost.RegisterScene(1, MainMenu);
        EngineHost.RegisterScene(2, Gameplay);
    }

    /// <summary>
    /// active sets only the object's own flag; a child built active under an inactive parent, like
    /// playButtonTruck under TruckSelectionPanel, stays off in the hierarchy until the parent is
    /// switched on.
    /// </summary>
    static GameObject Obj(string name, GameObject parent = null, bool active = true, string tag = null)
    {
        GameObject go = new GameObject(name);
        if (parent != null) go.transform.parent = parent.transform;
        if (tag != null) go.tag = tag;
        go.SetActive(active);
        return go;
    }

    static T Add<T>(string name, GameObject parent = null, bool active = true, string tag = null) where T : Component, new()
    {
        return Obj(name, parent, active, tag).AddComponent<T>();
    }

    /// <summary>
    /// interactable and active are separate: a button can be shown but locked (Greenland, Level1 to
    /// Level10) or hidden but usable (BuyButton, Levels).
    /// </summary>
    static GameObject Button(string name, GameObject parent, bool interactable = true, bool active = true)
    {
        GameObject go = Obj(name, parent, active);
        go.AddComponent<Button>().interactable = interactable;
        return go;
    }

    /// <summary>
    /// A zone is a bare Collider carrying a tag, a trigger only when asked. Most zones in Gameplay
    /// share the point (0,0,100), so a sphere query there, which the stub matches by object
    /// position, returns all of them at once.
    /// </summary>
    static Collider Zone(string name, string tag, Vector3 position, bool trigger = false, GameObject parent = null, bool active = true)
    {
        Collider c = Add<Collider>(name, parent, active, tag);
        c.isTrigger = trigger;
        c.transform.position = position;
        return c;
    }

    static AudioClip Clip(string name) { return new AudioClip(name); }

    static void MainMenu()
    {
        GameObject camera = Obj("Main Camera", tag: "MainCamera");
        camera.AddComponent<Camera>();
        camera.transform.position = new Vector3(0, 2, -8);
        camera.AddComponent<rotateCar>();
        Add<EventSystem>("EventSystem");

        GameObject go = Obj("MainMenu");
        mainmenu m = go.AddComponent<mainmenu>();
        m.audio = go.AddComponent<AudioSource>();
        m.Buttonaudiclip = Clip("Button");
        m.mainPanel = Obj("mainPanel");
        m.playButton = Button("playButton", m.mainPanel);
        m.Setting = Button("Setting", m.mainPanel);
        m.ScoreText = Add<Text>("ScoreText");
        m.TruckSelectionPanel = Obj("TruckSelectionPanel", active: false);
        m.playButtonTruck = Button("playButtonTruck", m.TruckSelectionPanel);
        m.BuyButton = Button("BuyButton", m.TruckSelectionPanel, active: false);
        m.rightButton = Button("rightButton", m.TruckSelectionPanel);
        m.LeftButton = Button("LeftButton", m.TruckSelectionPanel);
        m.Mode = Obj("Mode", active: false);
        m.Greenland = Button("Greenland", m.Mode, false);
        m.Snow = Button("Snow", m.Mode);
        m.Desert = Button("Desert", m.Mode);
        m.Tutorial = Button("Tutorial", m.Mode);
        m.Levels = Button("Levels", m.Mode, active: false);
        m.LevelSelectionPanel = Obj("LevelSelectionPanel", active: false);
        m.lvls = Obj("lvls", m.LevelSelectionPanel);
        // The ten level buttons are held in no field; they start locked and are reached by name or
        // as children of lvls.
        for (int i = 1; i <= 10; i++) Button("Level" + i, m.lvls, false);
        m.settingPanel = Obj("settingPanel", active: false);
        m.VolumeSlider = Add<Slider>("VolumeSlider", m.settingPanel);
        // Registering SetVolume as the slider's On Value Changed entry is what lets Host's slide
        // command reach the menu's volume setting.
        m.VolumeSlider.onValueChanged.AddListener(m.SetVolume);
        m.notEnoughCoinsPanel = Obj("notEnoughCoinsPanel", active: false);
        m.Loading = Obj("Loading");
        // Price i belongs to Truck(i+1): the first truck costs 0, the fourth 3000.
        m.TruckPrices = new List<int> { 0, 1000, 2000, 3000 };

        // In this scene the Truck tag sits on the parent of the four trucks, which is what
        // Host.Player looks for; in gameplay the tag is on the jeeps instead.
        m.Trucks = Obj("Trucks", tag: "Truck");
        GameObject[] trucks = new GameObject[4];
        for (int i = 0; i < 4; i++)
        {
            // Only Truck1 starts active, and each truck has a Lock child that is on for Truck2 to
            // Truck4 and off for Truck1.
            trucks[i] = Obj("Truck" + (i + 1), m.Trucks, i == 0);
            Obj("Lock", trucks[i], i > 0);
        }
        m.Truck1 = trucks[0];
        m.Truck2 = trucks[1];
        m.Truck3 = trucks[2];
        m.Truck4 = trucks[3];

        // Configuration shares the menu object; its Speedconfig bar lives inside the truck
        // selection panel with a fill of 0.3 and a SpeedPlus button.
        Configuration config = go.AddComponent<Configuration>();
        config.Speedconfig = Obj("Speedconfig", m.TruckSelectionPanel);
        config.Speedconfig.AddComponent<Image>().fillAmount = 0.3f;
        Button("SpeedPlus", config.Speedconfig);

        Add<AdViewScene>("Ads");
    }

    static GameObject Dummies(GameObject level)
    {
        GameObject set = Obj("DummyPlayers", level);
        for (int i = 1; i <= 4; i++) Obj("DummyBus" + i, set, false);
        return set;
    }

    /// <summary>
    /// The ten children sit at x = 100 to 1000 in steps of 100: positions3 lies at (300,0,0) and
    /// parkingpositions3 at (300,0,500).
    /// </summary>
    static GameObject Markers(string name, float z)
    {
        GameObject parent = Obj(name);
        for (int i = 1; i <= 10; i++) Obj(name + i, parent).transform.position = new Vector3(i * 100, 0, z);
        return parent;
    }

    static void Gameplay()
    {
        GameObject camera = Obj("Main Camera", tag: "MainCamera");
        camera.AddComponent<Camera>();
        camera.AddComponent<RCC_Camera>();

        GameObject go = Obj("GamePlay");
        GamePlay g = go.AddComponent<GamePlay>();
        g.audio = go.AddComponent<AudioSource>();
        g.Reversesound = Add<AudioSource>("Reversesound");
        g.Reversesound.clip = Clip("Reverse");
        g.Hornsound = Clip("Horn");
        g.brakesound = Clip("Brake");
        g.doorsound = Clip("Door");
        g.Buttonaudiclip = Clip("Button");
        g.completeaudiclip = Clip("Complete");
        g.failaudiclip = Clip("Fail");
        g.ExplosionClip = Clip("Explosion");
        g._defaultcolor = new Color(1, 1, 1, 0.3f);
        g._color = new Color(0, 1, 0, 1);
        g.MainCamera = camera;

        g.GamePlayPannel = Obj("GamePlayPannel");
        g.timeText = Add<Text>("timeText", g.GamePlayPannel);
        g.brakepressure = Add<Slider>("brakepressure", g.GamePlayPannel);
        g.brakepressure.maxValue = 100;
        g.changeCameraButton = Button("changeCameraButton", g.GamePlayPannel);
        g.rearmirroron = Button("rearmirroron", g.GamePlayPannel);
        // The rear mirror buttons form a pair: rearmirroron shows and rearmirroroff is hidden,
        // with the rear camera image hidden as well.
        g.rearmirroroff = Button("rearmirroroff", g.GamePlayPannel, active: false);
        g.RearCamimage = Obj("RearCamimage", g.GamePlayPannel, false);
        g.DoorClosebtn = Button("DoorClosebtn", g.GamePlayPannel, active: false);
        g.FailPannel = Obj("FailPannel", active: false);
        g.PausePannel = Obj("PausePannel", active: false);
        g.RateusPanel = Obj("RateusPanel", active: false);
        g.LoadingScreenPanel = Obj("LoadingScreenPanel");

        g.enviornment = new GameObject[3];
        // Index 0, 1, 2 maps to Greenland, Snow and Desert, the same names the menu's mode buttons
        // carry; each environment gets a Terrain child before MakePrefab is called on it.
        string[] environments = { "Greenland", "Snow", "Desert" };
        for (int i = 0; i < 3; i++)
        {
            g.enviornment[i] = Obj(environments[i]);
            Obj("Terrain", g.enviornment[i]);
            EngineHost.MakePrefab(g.enviornment[i]);
        }

        g.LevelsLevel = Obj("LevelsLevel");
        g.ParkingLevels = Obj("ParkingLevels");
        for (int i = 1; i <= 10; i++)
        {
            GameObject level = Obj("Level" + i, g.LevelsLevel, false);
            // Levels 1, 3, 5, 6, 7 and 10 get a DummyPlayers set of four hidden DummyBus objects,
            // and level 10 gets a second set from the next line, so it holds two.
            if (i == 1 || i == 3 || i == 5 || i == 6 || i == 7 || i == 10) Dummies(level);
            if (i == 10) Dummies(level);
            Obj("ParkingLevel" + i, g.ParkingLevels, false);
        }
        g.positions = Markers("positions", 0);
        g.parkingpositions = Markers("parkingpositions", 500);
        g.TutorialLevel = Obj("TutorialLevel", active: false);
        g.Tutorialposition = Obj("Tutorialposition");
        g.Tutorialposition.transform.position = new Vector3(0, 0, -500);
        g.passengermodeOBJ = Obj("passengermodeOBJ");
        g.parkingmodeOBJ = Obj("parkingmodeOBJ");
        g.TrafficSpawner = Obj("TrafficSpawner");

        // The complete panel starts hidden and holds the hint text, whose Typer writes to a Text
        // on the same object, and the ScoreText shared by all jeeps.
        GameObject completePanel = Obj("LevelCompletePanel", active: false);
        GameObject hint = Obj("hinttext", completePanel, false);
        Typer typer = hint.AddComponent<Typer>();
        typer.TypingText = hint.AddComponent<Text>();
        typer.leveltext = "Well driven!";
        GameObject healthbar = Obj("Healthbar", g.GamePlayPannel);
        healthbar.AddComponent<Image>();
        GameObject fuelslider = Obj("Fuelslider", g.GamePlayPannel);
        fuelslider.AddComponent<Image>().fillAmount = 0f;
        GameObject passengerButton = Button("PassengerButton", g.GamePlayPannel, active: false);
        GameObject washButton = Button("WashButton", g.GamePlayPannel, active: false);
        GameObject fullfuel = Button("fullfuel", g.GamePlayPannel, active: false);
        GameObject workshopbtn = Button("workshopbtn", g.GamePlayPannel, active: false);
        GameObject barrierstimeline = Obj("barrierstimeline", active: false);
        Text score = Add<Text>("ScoreText", completePanel);

        g.Jeepplayers = Obj("Jeepplayers");
        for (int i = 0; i < 4; i++)
        {
            // Jeep1 to Jeep4 all start inactive and carry the Truck tag. Each has a body, a car
            // controller, a PlayerScript and four wheels, and every PlayerScript points at the
            // same shared UI objects built above.
            GameObject truck = Obj("Jeep" + (i + 1), g.Jeepplayers, false, "Truck");
            truck.AddComponent<Rigidbody>().drag = 0.05f;
            truck.AddComponent<Collider>();
            truck.AddComponent<RCC_CarControllerV3>();
            PlayerScript p = truck.AddComponent<PlayerScript>();
            // Wheels are added FL, FR, RL, RR, the child order Host.Park relies on when it assigns
            // ground tags.
            p.fl = Add<WheelCollider>("FL", truck);
            p.fr = Add<WheelCollider>("FR", truck);
            p.rl = Add<WheelCollider>("RL", truck);
            p.rr = Add<WheelCollider>("RR", truck);
            p.LevelCompletePanel = completePanel;
            p.hinttext = hint;
            p.Healthbar = healthbar;
            p.Fuelslider = fuelslider;
            p.PassengerButton = passengerButton;
            p.WashButton = washButton;
            p.fullfuel = fullfuel;
            p.workshopbtn = workshopbtn;
            p.barrierstimeline = barrierstimeline;
            p.ScoreText = score;
            // Body length grows by 2 per jeep: 10, 12, 14 and 16 for Jeep1 to Jeep4, all 2.5 wide
            // and 3.5 high; the dust trail's bounds are a 40-unit cube.
            Add<Renderer>("Body", truck).bounds = new Bounds(Vector3.zero, new Vector3(2.5f, 3.5f, 10f + 2 * i));
            Add<TrailRenderer>("Dust", truck).bounds = new Bounds(Vector3.zero, new Vector3(40, 40, 40));
            truck.AddComponent<RCC_CameraConfig>();
        }

        GameObject rearCam = Obj("RearCam", tag: "RearCam");
        Add<Camera>("RearCamera", rearCam, false);
        GameObject timeline = Obj("Timeline", tag: "timeline");
        for (int i = 1; i <= 4; i++) Obj("Stage" + i, timeline, false);
        // The inner Obj call runs first and builds the tagged parent, then the outer one adds a
        // hidden child named Timeline under it; three parents get this, each with its own tag.
        Obj("Timeline", Obj("WashTimeline", tag: "washtimeline"), false);
        Obj("Timeline", Obj("WorkshopTimeline", tag: "workshoptimeline"), false);
        Obj("Timeline", Obj("Pump", tag: "Pump"), false);

        Zone("Workshop", "workshop", new Vector3(0, 0, 100));
        // Each of these zones is named after its tag, so Host finds it by either; the four wheel
        // tags are the ones Host's park command sets wheels onto.
        string[] tags = { "wheelFL", "wheelFR", "wheelRL", "wheelRR", "servicepoint", "wheelflpump", "wheelfrpump", "wheelrlpump", "wheelrrpump", "FailPoint", "FailPoint1", "TrafficCar" };
        foreach (string tag in tags) Zone(tag, tag, new Vector3(0, 0, 100));
        Obj("Foam", Zone("Wash", "Wash", new Vector3(0, 0, 100)).gameObject, false);
        Obj("Nozzle", Zone("Fuel", "Fuel", new Vector3(0, 0, 100)).gameObject, false);
        Zone("Win", "Win", new Vector3(0, 0, 100), true);
        GameObject checkpoints = Obj("CheckParent", tag: "CheckParent");
        // Three checkpoints share the ck tag, and only ck1 starts active.
        for (int i = 1; i <= 3; i++) Zone("ck" + i, "ck", new Vector3(0, 0, 100), true, checkpoints, i == 1);

        Collider gate = Zone("Barrier", "timebarrier", new Vector3(0, 0, 100), true);
        gate.gameObject.AddComponent<barrier>().barrieranim = gate.gameObject.AddComponent<Animator>();

        for (int s = 1; s <= 2; s++)
        {
            // Both stations start inactive. Each holds a hidden stop camera, a DummyBus whose
            // DummyPlayers set is switched off at once, and a front and back door Animator in
            // Doors.
            GameObject station = Obj("BusStation" + s, active: false);
            Bus_Station_Controller c = station.AddComponent<Bus_Station_Controller>();
            c.busStopCam = Obj("busStopCam", station, false);
            c.busStopCam.AddComponent<Camera>();
            c.DummyBus = Obj("DummyBus", station);
            Dummies(c.DummyBus).SetActive(false);
            c.Doors = new[] { Add<Animator>("DoorFront", station), Add<Animator>("DoorBack", station) };
        }

        DirectionHelper arrows = Add<DirectionHelper>("DirectionHelper");
        arrows.TargetSprites = new SpriteRenderer[3];
        for (int i = 1; i <= 3; i++) Add<SpriteRenderer>("Arrow" + i, arrows.gameObject);

        GameObject intro = Obj("IntroCamera");
        splineMove move = intro.AddComponent<splineMove>();
        // With Waypoint1 at the intro object's position and Waypoint2 at (0,0,20), the path is 20
        // units if the intro stays at the origin; at splineMove's default speed of 5, StartMove
        // then builds a 4-second tween.
        move.waypoints = new[] { Obj("Waypoint1", intro).transform, Obj("Waypoint2", intro).transform };
        move.waypoints[1].position = new Vector3(0, 0, 20);
        intro.AddComponent<CameraInputDemo>();

        Collider eventTrigger = Zone("EventTrigger", "EventTrigger", new Vector3(0, 0, 1000), true);
        EventCollisionTrigger trigger = eventTrigger.gameObject.AddComponent<EventCollisionTrigger>();
        trigger.myEvent = new UnityEvent();
        trigger.myEvent.AddListener(() => trigger.ApplyForce(500));
        // The walker stands 2 units from the event trigger, so a sphere query of radius 2 or more
        // around the trigger takes in its collider.
        Collider walker = Zone("Walker", "Untagged", new Vector3(2, 0, 1000), true);
        walker.gameObject.AddComponent<navMove>();
        walker.gameObject.AddComponent<NavMeshAgent>();
        walker.gameObject.AddComponent<Rigidbody>();

        Obj("Particles", Add<TimedObjectDestructor>("Smoke").gameObject);
        Add<UnityAdsPlacement>("UnityAds").aSUnityAdsID = "unity-game-id";
        GameObject ads = Obj("Ads");
        // This Ads object carries AdViewScene and InterstitialAdScene together; the menu's Ads
        // object has only AdViewScene.
        ads.AddComponent<AdViewScene>();
        ads.AddComponent<InterstitialAdScene>();
    }
}
