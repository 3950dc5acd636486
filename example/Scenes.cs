// The four scenes the scripts were written for, built in code as Unity's scene files would hold
// them: the objects, components, children (in the order the scripts index them), tags and field
// values. Art and sounds are blank named placeholders. Buttons are named after the command that
// presses them.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using SWS;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.Events;
using UnityEngine.UI;
using UnityStandardAssets.Utility;

public static class Scenes
{
    /// <summary>Registers the scenes by index and name, then loads the main menu.</summary>
    public static void Start()
    {
        // Each scene is registered with its index, its name and the method that builds its
        // objects. LoadScene(0) then starts with MainMenu.
        Player.AddScene(0, "MainMenu", MainMenu);
        Player.AddScene(1, "Gameplay", Gameplay);
        Player.AddScene(2, "Loading", Loading);
        Player.AddScene(3, "VehicleSelection", VehicleSelection);
        Application.identifier = GameContants.RateUS;
        Player.LoadScene(0);
        Player.Frame();
    }

    static void MainMenu()
    {
        GameObject sound = Make("SoundManager");
        // The SoundManager sits on its own root object, with the children Music and Sounds as its
        // two audio sources.
        SoundManager sm = sound.AddComponent<SoundManager>();
        sm.mainMenuMusic = new AudioClip("MenuMusic");
        sm.gamePlayMusic = new AudioClip("GameplayMusic");
        sm.buttonSound = new AudioClip("ButtonClick");
        sm.levelCompleteSound = new AudioClip("LevelComplete");
        sm.levelFailSound = new AudioClip("LevelFail");
        sm.doorOpenSound = new AudioClip("DoorOpen");
        sm.doorCloseSound = new AudioClip("DoorClose");
        sm.hornSound = new AudioClip("Horn");
        sm.musicAudioSource = Make("Music", sound).AddComponent<AudioSource>();
        sm.soundAudioSource = Make("Sounds", sound).AddComponent<AudioSource>();
        Make("AdsCallingManager").AddComponent<AdsCallingManager>();
        GameObject camera = Make("Main Camera");
        camera.tag = "MainCamera";
        camera.AddComponent<Camera>();
        camera.AddComponent<Animator>();

        GameObject canvas = Make("Canvas");
        MainMenus menu = canvas.AddComponent<MainMenus>();
        // The chained assignment makes menu.mainMenu and main the same object, and the buttons
        // below become its children.
        GameObject main = menu.mainMenu = Make("MainMenu", canvas);
        main.AddComponent<Image>();
        // Each button is named after the method it calls: typing PlayGame presses the first one.
        Buttons(main, "PlayGame", "showSettingMenu", "MoreGames", "RateUs", "CoinsPurchase", "ExistGame");
        menu.Removeads = Button("RemoveAds", main);
        menu.cointInHandTxt = Label("Coins", main, "0");
        menu.commonBG = Make("CommonBG", canvas);
        menu.loadingImage = Make("LoadingImage", canvas, false);
        jsonParsing moreGames = Make("MoreGames", canvas).AddComponent<jsonParsing>();
        // The icons start hidden, and jsonParsing's showIcons and HideIcons switch them all
        // together.
        moreGames.icons = new[] { Button("MoreGamesIcon1", moreGames.gameObject, false), Button("MoreGamesIcon2", moreGames.gameObject, false) };

        // ModeSelection starts hidden. EnvironmentSelection inside it is active, so its two
        // buttons appear as soon as ModeSelection is shown, while WeatherSetting stays hidden
        // until activated itself.
        GameObject modes = menu.SecondEnv = Make("ModeSelection", canvas, false);
        menu.EnviornmentSelectionBG = Make("EnvironmentSelection", modes);
        menu.careerMode = Button("CarrierMode", menu.EnviornmentSelectionBG);
        menu.freeMode = Button("FreeMode", menu.EnviornmentSelectionBG);
        menu.WheatherSetting = Make("WeatherSetting", modes, false);
        // The argument is part of the name: the command "WeatherSet 2" finds this button and
        // passes 2.
        Buttons(menu.WheatherSetting, "WeatherSet 0", "WeatherSet 1", "WeatherSet 2", "WeatherSet 3");

        GameObject levels = menu.levelSelectionMenu = Make("LevelSelection", canvas, false);
        levelSelectionController grid = levels.AddComponent<levelSelectionController>();
        menu.levels = Make("LevelBrowser", levels);
        Make("LevelImage", menu.levels).AddComponent<Image>();
        Make("LevelName", menu.levels).AddComponent<Image>();
        Make("Lock", menu.levels, false);
        Buttons(levels, "PrevLevel", "NextLevel", "SelectLevel");
        // There is one button per level, named "LevelSelected n" for n from 0 to Total_Levels − 1.
        // With three levels the names are LevelSelected 0, 1 and 2, so the child order matches the
        // level index.
        grid.LevelsArray = Enumerable.Range(0, GameContants.Total_Levels).Select(n => Button("LevelSelected " + n, levels)).ToArray();
        foreach (GameObject level in grid.LevelsArray)
            Make("Lock", level);
        grid.UnlockButton = Button("BuyAllLevelsButton", levels);
        Buttons(levels, "BackToMAin", "GoToLevelPlay");
        grid.MainMenu = main;
        grid.levelSelection = levels;
        grid.EnvironmentSelection = modes;
        grid.LoadingImg = menu.loadingImage;

        // The one VehicleSelection panel is shared by both grid and menu.
        GameObject vehicle = grid.VehicleSelection = menu.vehicleSelectionMenu = Make("VehicleSelection", canvas, false);
        menu.vehicleImage = Make("VehicleImage", vehicle).AddComponent<Image>();
        menu.vehicleName = Label("VehicleName", vehicle, "Bus 1");
        menu.vehicleLock = Make("Lock", vehicle, false);
        // The price label sits under a Price object and starts with vehiclePrices[0] as written.
        menu.coinsRequiredForBuyVehicle = Label("PriceText", Make("Price", vehicle), GameContants.vehiclePrices[0]);
        Button("SelectVehicle", vehicle);

        GameObject settings = menu.settingMenu = Make("Settings", canvas, false);
        // These buttons pass true when pressed as "MusicOnOffBTN true".
        menu.musicBTN = Button("MusicOnOffBTN true", settings);
        menu.soundBTN = Button("SoundOnOffBTN true", settings);
        // Each control-mode button gets a Highlight child at index 0.
        menu.steeringBTN = Highlighted("ChangeVehicleControls 0", settings);
        menu.accelerationBTN = Highlighted("ChangeVehicleControls 1", settings);
        menu.rightLeftBTN = Highlighted("ChangeVehicleControls 2", settings);
        Buttons(settings, "SwitchMenuMode", "closeSettingMenu");
        menu.CoinsImageOnOff = Make("CoinsPanel", canvas, false);
        Buttons(menu.CoinsImageOnOff, "BuyCoins50", "BuyCoins100", "BuyCoins150", "BuyCoins200", "BuyCoins250");

        // Sprites gives Bus1 to Bus4, and LevelName1 to LevelName10 below.
        menu.vehiclesSprites = Sprites("Bus", 4);
        menu.vehiclesNames = new[] { "Bus 1", "Bus 2", "Bus 3", "Bus 4" };
        menu.levelSprites = Sprites("LevelName", 10);
        menu.levelImageSprites = Sprites("LevelImage", 10);
        // Off is at index 0 and on at index 1.
        menu.musicOfOnSprites = new[] { new Sprite("MusicOff"), new Sprite("MusicOn") };
        menu.soundOfOnSprites = new[] { new Sprite("SoundOff"), new Sprite("SoundOn") };
    }

    static void Gameplay()
    {
        GameObject holder = Make("LevelLoader");
        LevelLoader loader = holder.AddComponent<LevelLoader>();
        Material[] colours = Colours();
        // Buses Bus1 to BusN are built for each vehicle count from 1 to Total_Vehicles, all
        // inactive under LevelLoader and sharing one set of colour materials.
        loader.VehiclesArray = Enumerable.Range(1, GameContants.Total_Vehicles).Select(n => Bus(n, holder, colours)).ToArray();
        // The LevelPrefabs root is inactive, so every level under it is inactive in the hierarchy
        // while it stays there.
        GameObject prefabs = Make("LevelPrefabs", null, false);
        loader.levelsArray = Enumerable.Range(0, GameContants.Total_Levels).Select(n => Level(n, prefabs)).ToArray();
        GameObject spawns = Make("Spawns");
        for (int n = 0; n < GameContants.Total_Levels; n++)
            Place(Make("Spawn" + (n + 1), spawns), 10 * n, 0, -20, 90);
        loader.vehiclePositions = spawns.transform;
        loader.FreeModeVehiclePosition = Place(Make("FreeModeSpawn"), 200, 0, 200, 180);
        loader.Driver = Make("Driver").transform;

        GameObject canvas = Make("Canvas");
        canvas.tag = "HUD";
        HUD hud = canvas.AddComponent<HUD>();
        canvas.AddComponent<RCC_MobileButtons>();
        // The loader and the HUD reference each other through Timer and levelLoader.
        loader.Timer = hud;
        hud.levelLoader = loader;
        hud.TimerText = Label("Timer", canvas);
        hud.ReachNumberOfPassengersText = Label("Passengers", canvas, "0");
        hud.TotalNumberOfPassengersText = Label("PassengerTarget", canvas);
        hud.currentCoinsInHands = Label("Coins", canvas);
        hud.startEngineBTN = Button("StartVehicleEngine", canvas);
        // The pause button starts hidden. Its name carries the argument 0 for
        // showLevelPausedDialogWithDelay.
        hud.pauseBTN = Button("showLevelPausedDialogWithDelay 0", canvas, false);
        Button("showLevelObjectiveDialogWithDelay 0", canvas);
        hud.vehicleControlsPanel = Make("VehicleControls", canvas, false);
        Button("playHorn 5", hud.vehicleControlsPanel);
        hud.doorOpenBTN = Button("DoorOpen", hud.vehicleControlsPanel, false);
        hud.doorCloseBTN = Button("DoorClose", hud.vehicleControlsPanel, false);
        hud.parkingSprite = Make("ParkingFill", canvas, false).AddComponent<Image>();
        hud.musicBTN = Button("MusicOnOffBTN true", canvas);
        hud.soundBTn = Button("SoundOnOffBTN true", canvas);
        hud.steeringBTN = Highlighted("ChangeVehicleControls 0", canvas);
        hud.accelerationBTN = Highlighted("ChangeVehicleControls 1", canvas);
        hud.rightLeftBTN = Highlighted("ChangeVehicleControls 2", canvas);
        hud.BussLightButton = Button("BusLight", canvas);
        hud.AnimButton = Button("CloseAnimation", canvas);
        hud.CloseAnim = Make("CloseAnim", canvas);
        hud.joyStick = Make("JoyStick", canvas, false);
        hud.MapOnOff = Make("Minimap", canvas, false);
        // The controller is disabled on a minimap that is itself hidden.
        hud.MapOnOff.AddComponent<MapCanvasController>().enabled = false;
        hud.dialogPanel = Make("DialogPanel", canvas, false);
        // Buttons returns the parent, so each dialog field holds the dialog with its buttons as
        // children. Every dialog starts hidden under a hidden DialogPanel.
        hud.levelCompleteDialog = Buttons(Make("LevelCompleteDialog", hud.dialogPanel, false), "showNextLevel", "gameRestart", "showHomeScreen");
        hud.levelFailedDialog = Buttons(Make("LevelFailedDialog", hud.dialogPanel, false), "gameRestart", "showHomeScreen");
        hud.levelPausedDialog = Buttons(Make("PausedDialog", hud.dialogPanel, false), "gameResumed", "gameRestart", "showHomeScreen");
        // The paused dialog repeats the canvas's music and sound button names. Press needs just
        // one active button of the name, and Find prefers an active one.
        hud.music2BTN = Button("MusicOnOffBTN true", hud.levelPausedDialog);
        hud.sound2BTN = Button("SoundOnOffBTN true", hud.levelPausedDialog);
        hud.levelObjectiveDialog = Buttons(Make("ObjectiveDialog", hud.dialogPanel, false), "gameResumed");
        hud.objectiveTxt = Label("Objective", hud.levelObjectiveDialog);
        // Both buttons pass the dialog's name as a string, as in "CloseCurrentDialog
        // RateUsDialog".
        hud.rateUSDialog = Buttons(Make("RateUsDialog", hud.dialogPanel, false), "RateUs RateUsDialog", "CloseCurrentDialog RateUsDialog");
        hud.rateUsTxt = Label("RateUsText", hud.rateUSDialog);
        hud.musicOfOnSprites = new[] { new Sprite("MusicOff"), new Sprite("MusicOn") };
        hud.soundOfOnSprites = new[] { new Sprite("SoundOff"), new Sprite("SoundOn") };
        hud.nightSkybox = new Material("NightSkybox");
        hud.dayLightSkybox = new Material("DaySkybox");
        // Rain, Fog and ParkingCamera are hidden root objects.
        hud.Rain = Make("Rain", null, false);
        hud.Fogg = Make("Fog", null, false);
        hud.parkingCam = Make("ParkingCamera", null, false);

        GameObject pedestrians = Make("Pedestrians");
        // Both traffic controllers get LevelLoader's transform as currentVehicle.
        pedestrians.AddComponent<MyTrafficController>().currentVehicle = holder.transform;
        for (int i = 1; i <= 4; i++)
            Walker("Pedestrian" + i, pedestrians, 100 + 3 * i, 100, 1, 1.5f);
        GameObject cars = Make("Cars");
        cars.AddComponent<MyVehicleTrafficController>().currentVehicle = holder.transform;
        for (int i = 1; i <= 3; i++)
            Walker("Car" + i, cars, -100, 100 + 10 * i, 0.5f, 8);

        PathManager path = Make("TrafficPath").AddComponent<PathManager>();
        // There are five waypoints at x = 30 and z = 0, 250, 500, 750 and 1000.
        path.waypoints = Enumerable.Range(0, 5).Select(i => Place(Make("Waypoint" + i, path.gameObject), 30, 0, 250 * i, 0)).ToArray();
        GameObject bus = Make("TrafficBus");
        bus.AddComponent<BoxCollider>();
        bus.AddComponent<splineMove>().pathContainer = path;
        bus.AddComponent<VehicleWithSWS>().wheels = Enumerable.Range(1, 4).Select(i => Make("Wheel" + i, bus).AddComponent<Animator>().transform).ToArray();

        GameObject radar = Make("MinimapCamera");
        radar.AddComponent<Camera>();
        RadarCameraFollow follow = radar.AddComponent<RadarCameraFollow>();
        // These fields are private, so they are set by reflection.
        Serialized(follow, "rotationDamping", 2f);
        Serialized(follow, "heightDamping", 2f);
    }

    static void Loading()
    {
        GameObject canvas = Make("Canvas");
        canvas.AddComponent<Loading>().mStart = Label("Dots", canvas);
    }

    static void VehicleSelection()
    {
        GameObject vehicles = Make("Vehicles");
        Material[] colours = Colours();
        // Only Bus1 starts active.
        GameObject[] buses = Enumerable.Range(1, GameContants.Total_Vehicles).Select(n => Make("Bus" + n, vehicles, n == 1)).ToArray();
        foreach (GameObject bus in buses)
            Paint(bus, colours);
        GameObject canvas = Make("Canvas");
        vehicleSelection shop = canvas.AddComponent<vehicleSelection>();
        shop.vehicles = vehicles;
        shop.VehicleArray = buses;
        // Commas are removed before parsing, so a price written as "1,500" becomes 1500. Any other
        // non-digit text makes int.Parse throw.
        shop.vehiclesPrice = GameContants.vehiclePrices.Select(p => int.Parse(p.Replace(",", ""))).ToArray();
        shop.textures = new Texture[0];
        shop.UsercoinsText = Label("Coins", canvas);
        shop.RequireCoinsButton = Button("Purchase", canvas, false);
        shop.RequiresCoinsText = Label("Price", shop.RequireCoinsButton, "0");
        shop.playButton = Button("GoToGameplay", canvas);
        // The five colour indices 0 to 4 follow the order of Colours: Blue, Green, Red, Silver,
        // Yellow.
        Buttons(canvas, "PreviousVehicle", "NextVehicle", "ActiveBuss 0", "ActiveBuss 1", "ActiveBuss 2", "ActiveBuss 3", "ChangeCurrentVehicleColour 0",
            "ChangeCurrentVehicleColour 1", "ChangeCurrentVehicleColour 2", "ChangeCurrentVehicleColour 3", "ChangeCurrentVehicleColour 4",
            "bluecolor", "greencolor", "redcolor", "silvercolor", "yellow", "BackToMain");
        shop.LoadingScreen = Make("LoadingScreen", canvas, false);
    }

    static Transform Bus(int n, GameObject holder, Material[] colours)
    {
        // The bus starts inactive, tagged Player, with its car controller disabled, so
        // Commands.Drive refuses to move it until the controller is enabled.
        GameObject bus = Make("Bus" + n, holder, false);
        bus.tag = "Player";
        bus.AddComponent<RCC_CarControllerV3>().enabled = false;
        bus.AddComponent<Rigidbody>();
        VehicleController vehicle = bus.AddComponent<VehicleController>();
        bus.AddComponent<AudioSource>();
        // The bus's children come in this order: DoorCamera, Colliders, Body (added by Paint),
        // Doors, EntrancePaths.
        Make("DoorCamera", bus, false).AddComponent<Camera>();
        GameObject colliders = Make("Colliders", bus);
        for (int i = 1; i <= 4; i++)
        {
            // There are four colliders tagged "Vehicle", exactly the grandchildren that
            // Commands.Drive collects.
            GameObject c = Make("Collider" + i, colliders);
            c.tag = "Vehicle";
            c.AddComponent<BoxCollider>();
        }
        Paint(bus, colours);
        GameObject doors = Make("Doors", bus);
        vehicle.doors = Enumerable.Range(1, 4).Select(i => Make("Door" + i, doors).AddComponent<Animator>().gameObject).ToArray();
        // The controllers come in the order front open, back open, front close, back close.
        vehicle.doorOpenCloseAnimatior = new[] { "DoorOpenFront", "DoorOpenBack", "DoorCloseFront", "DoorCloseBack" }.Select(s => new RuntimeAnimatorController(s)).ToArray();
        vehicle.vehicleBodyTxtr = new Texture[0];
        vehicle.vehicleBodyMtr = new Material[0];
        vehicle.clips = new AudioClip[0];
        GameObject seats = Make("EntrancePaths", bus);
        vehicle.vehicleEneterencePaths = seats.transform;
        vehicle.passengerDirection = bus.transform;
        for (int i = 1; i <= 4; i++)
        {
            GameObject seat = Make("Seat" + i, seats);
            // Each seat path runs Entrance (2.5, 0, 3), then Door (1, 0, 3), then Seat at z = 2 −
            // 1.5i: Seat1 at z = 0.5 and Seat4 at z = −4.
            seat.AddComponent<PathManager>().waypoints = new[] { Place(Make("Entrance", seat), 2.5f, 0, 3, 0), Place(Make("Door", seat), 1, 0, 3, 0), Place(Make("Seat", seat), 0, 1, 2 - 1.5f * i, 0) };
        }
        return bus.transform;
    }

    /// <summary>A level: its parking lots, chained, each with one passenger to pick up, whose
    /// waypoint events count it in at its seat (the last waypoint) and out at the next lot once it
    /// has walked back off (the first waypoint).</summary>
    static Transform Level(int n, GameObject holder)
    {
        GameObject level = Make("Level" + (n + 1), holder);
        // A level has as many lots and passengers as numberOfPassengers[n]; a count of zero leaves
        // it empty.
        int count = GameContants.numberOfPassengers[n];
        ParkingController[] lots = new ParkingController[count];
        splineMove[] passengers = new splineMove[count];
        for (int k = 0; k < count; k++)
        {
            // Lot k+1 stands at z = 40(k+1), so Lot1 is at 40 and Lot2 at 80. Only Lot1 starts
            // active.
            GameObject lot = Place(Make("Lot" + (k + 1), level, k == 0), 0, 0, 40 * (k + 1), 0).gameObject;
            lot.AddComponent<BoxCollider>();
            lots[k] = lot.AddComponent<ParkingController>();
            Make("Arrow", lot);
            Make("Lines", lot);
            Make("Marker", lot);
            // Each passenger stands beside its lot at x = 5.
            GameObject passenger = Place(Make("Passenger" + (k + 1), level), 5, 0, 40 * (k + 1), 0).gameObject;
            passenger.AddComponent<Animator>();
            passenger.AddComponent<CapsuleCollider>();
            passengers[k] = passenger.AddComponent<splineMove>();
            // The splineMove starts disabled, with three events, one per waypoint of a seat path.
            passengers[k].enabled = false;
            passengers[k].speed = 2;
            passengers[k].events = new List<UnityEvent> { new UnityEvent(), new UnityEvent(), new UnityEvent() };
            // Reaching the seat (event 2) counts the passenger up at its own lot.
            passengers[k].events[2].AddListener(lots[k].IncreaseUpCounter);
        }
        for (int k = 0; k < count; k++)
        {
            lots[k].passengersUp = new[] { passengers[k].gameObject };
            // With three lots: Lot1 picks up P1 and drops no one, Lot2 picks up P2 and drops P1,
            // and Lot3 picks up P3 and drops P2.
            lots[k].passengersDown = k == 0 ? new GameObject[0] : new[] { passengers[k - 1].gameObject };
            if (k + 1 < count)
            {
                lots[k].nextParkingLot = lots[k + 1].gameObject;
                // The last lot has no next lot, and its passenger's event 0 gets no listener.
                passengers[k].events[0].AddListener(lots[k + 1].IncreaseDownCounter);
            }
        }
        return level.transform;
    }

    static void Walker(string name, GameObject parent, float x, float z, float baseOffset, float speed)
    {
        GameObject walker = Place(Make(name, parent), x, 0, z, 0).gameObject;
        NavMeshAgent agent = walker.AddComponent<NavMeshAgent>();
        // baseOffset sets the walker's height above the mesh; each walker also gets a Target child
        // 15 ahead in local z.
        agent.baseOffset = baseOffset;
        agent.speed = speed;
        Place(Make("Target", walker), 0, 0, 15, 0);
    }

    /// <summary>The bus's body, which SetColorInGameplay paints.</summary>
    static void Paint(GameObject bus, Material[] colours)
    {
        SetColorInGameplay paint = bus.AddComponent<SetColorInGameplay>();
        paint.bodycarcolor = colours;
        paint.carRenderer = Make("Body", bus).AddComponent<MeshRenderer>();
        // The body starts in colours[0], which is Blue from Colours.
        paint.carRenderer.material = colours[0];
    }

    static Material[] Colours()
    {
        return new[] { "Blue", "Green", "Red", "Silver", "Yellow" }.Select(c => new Material(c)).ToArray();
    }

    static GameObject Make(string name, GameObject parent = null, bool active = true)
    {
        GameObject g = new GameObject(name);
        if (parent != null)
            g.transform.parent = parent.transform;
        g.SetActive(active);
        return g;
    }

    static Transform Place(GameObject g, float x, float y, float z, float yaw)
    {
        // The coordinates are local, so a child is placed relative to its parent.
        g.transform.localPosition = new Vector3(x, y, z);
        g.transform.localEulerAngles = new Vector3(0, yaw, 0);
        return g.transform;
    }

    static Text Label(string name, GameObject parent, string text = "")
    {
        Text label = Make(name, parent).AddComponent<Text>();
        label.text = text;
        return label;
    }

    static GameObject Button(string name, GameObject parent, bool active = true)
    {
        GameObject button = Make(name, parent, active);
        // The Image is what Commands' Show prints a button by, and a disabled Image hides its
        // line.
        button.AddComponent<Image>();
        return button;
    }

    static GameObject Buttons(GameObject parent, params string[] names)
    {
        foreach (string name in names)
            Button(name, parent);
        return parent;
    }

    /// <summary>A button whose child 0 is its highlight.</summary>
    static GameObject Highlighted(string name, GameObject parent)
    {
        GameObject button = Button(name, parent);
        Button("Highlight", button);
        return button;
    }

    static Sprite[] Sprites(string name, int count)
    {
        return Enumerable.Range(1, count).Select(i => new Sprite(name + i)).ToArray();
    }

    /// <summary>A private field that a scene file sets.</summary>
    static void Serialized(object target, string field, object value)
    {
        // The field must be a non-public instance field of the runtime type; otherwise GetField
        // returns null and SetValue throws.
        target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(target, value);
    }
}
