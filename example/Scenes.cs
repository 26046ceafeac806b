// The host's part: builds the objects that each scene of the game holds and sets the fields that
// the Inspector sets, as the engine does when it loads a scene. Art is blank: plain objects,
// materials and sprites with names.
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Each builder runs inside Engine.Load after the previous scene's objects are dropped, so it must
/// make everything that scene's scripts look up or hold in fields.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// Five trucks, nine jeeps and six tractors, numbered from 1. The garage lists them jeeps
    /// first, but GamePlay lists them trucks first.
    /// </summary>
    static readonly string[] Trucks = Names("Truck", 5), Jeeps = Names("Jeep", 9), Tractors = Names("Tractor", 6);

    /// <summary>The setting bar's buttons, named as the garage's items whose saved status unlocks them.</summary>
    static readonly string[] SettingBar = { "Ground2", "Ground3", "Weather2", "Weather3", "Weather4", "Ground5", "Ground6" };

    /// <summary>Registers a builder for each scene that the scripts load by name.</summary>
    public static void Register()
    {
        Engine.Register("ModeSelection", BuildModeSelection);
        Engine.Register("Garage_demo_01", BuildGarage);
        // The three level-selection scenes share one builder, so each gets the same ten buttons.
        foreach (string scene in new[] { "LevelSelection3", "LevelSelection4", "LevelSelection5" })
            Engine.Register(scene, BuildLevelSelection);
        Engine.Register("GamePlay", BuildGamePlay);
        // These scenes only need a camera.
        foreach (string scene in new[] { "Home", "MAinMenu", "Levels", "LevelComplet" })
            Engine.Register(scene, MainCamera);
    }

    /// <summary>
    /// With active false the object is built switched off; Engine.Step wakes a script only once its
    /// object is active in the hierarchy, so such scripts wait until something shows them.
    /// </summary>
    public static GameObject Make(string name, GameObject parent = null, bool active = true)
    {
        GameObject made = new GameObject(name);
        // A null parent gives a null transform, which leaves the object at the root.
        made.transform.parent = parent?.transform;
        made.SetActive(active);
        return made;
    }

    /// <summary>
    /// The component is added after SetActive, so on an inactive object it lies dormant from the
    /// start.
    /// </summary>
    public static T Add<T>(string name, GameObject parent = null, bool active = true) where T : Component, new()
    {
        return Make(name, parent, active).AddComponent<T>();
    }

    /// <summary>
    /// Names("Jeep", 3) gives Jeep1, Jeep2, Jeep3.
    /// </summary>
    static string[] Names(string kind, int count) => Enumerable.Range(1, count).Select(n => kind + n).ToArray();

    static Material[] Materials(string kind, int count) => Names(kind, count).Select(n => new Material(n)).ToArray();

    /// <summary>
    /// Gives one material per name, in slot order.
    /// </summary>
    static MeshRenderer Mesh(string name, GameObject parent, params string[] materials)
    {
        MeshRenderer mesh = Add<MeshRenderer>(name, parent);
        mesh.materials = materials.Select(m => new Material(m)).ToArray();
        return mesh;
    }

    /// <summary>
    /// The free flag is set before Start, which can only raise Item_Status from the saved key and
    /// never lowers it.
    /// </summary>
    static Items_ Item(string name, GameObject parent, bool free, GameObject unlockDialogue)
    {
        Items_ item = Add<Items_>(name, parent);
        item.Item_Status = free;
        item.UnlockDialogue = unlockDialogue;
        return item;
    }

    /// <summary>Picker buttons named kind1, kind2, ...: an Items_ with its own sprite.</summary>
    static GameObject[] ItemButtons(string kind, int count, bool active, GameObject unlockDialogue, params int[] free)
    {
        // free holds numbers counted from 1: Ground with 1 and 4 leaves Ground1 and Ground4
        // unlocked. Each button is made active and then set to the active argument.
        return Enumerable.Range(1, count).Select(n =>
        {
            Items_ item = Item(kind + n, null, free.Contains(n), unlockDialogue);
            item.gameObject.AddComponent<Image>().sprite = new Sprite { name = kind + n };
            item.gameObject.SetActive(active);
            return item.gameObject;
        }).ToArray();
    }

    /// <summary>
    /// Named as the buttons with " on" added, in the same order, so index i of these matches button
    /// i.
    /// </summary>
    static Sprite[] Highlights(string kind, int count) => Names(kind, count).Select(n => new Sprite { name = n + " on" }).ToArray();

    static void MainCamera()
    {
        GameObject camera = Make("Main Camera");
        // The tag is what the Camera.main stub looks for.
        camera.tag = "MainCamera";
        camera.AddComponent<Camera>();
        camera.AddComponent<AudioSource>();
    }

    static void BuildModeSelection()
    {
        MainCamera();
        ModeSelection menu = Add<ModeSelection>("ModeSelection");
        menu.clickSound = new AudioClip { name = "click" };
        menu.loadingImage = Make("Loading", null, false);
    }

    static void BuildGarage()
    {
        MainCamera();
        // One unlock dialogue, shared by the showroom, every item button and the environment
        // picker.
        GameObject dialogue = Make("UnlockDialogue", null, false);
        GameObject vehicles = Make("Vehicles");
        CarSelectionScript showroom = Add<CarSelectionScript>("CarSelection");
        // Twenty vehicles, all hidden under Vehicles: jeeps at indices 0 to 8, trucks at 9 to 13
        // and tractors at 14 to 19.
        showroom.All_Items = Jeeps.Concat(Trucks).Concat(Tractors).Select(n => Make(n, vehicles, false)).ToArray();
        // Indices 0, 9 and 14 are Jeep1, Truck1 and Tractor1, the first of each kind, and they
        // start free. Each button carries its vehicle's name, so its saved key is that name plus
        // "_Item_Status". It sits on a hidden panel, so its Start reads that key only once the
        // panel shows.
        showroom.Item_Buttons = showroom.All_Items.Select((v, i) => Item(v.name, Make("Panel " + v.name, null, false), i == 0 || i == 9 || i == 14, dialogue)).ToArray();
        foreach (GameObject v in showroom.All_Items)
            v.AddComponent<MeshRenderer>().materials = new[] { new Material("Body"), new Material("Glass") };
        showroom.Loading_image = Make("Loading", null, false);
        showroom.UnlockDialogue = dialogue;
        showroom.WatchVideo_Dialogue = Make("WatchVideo", null, false);
        showroom.NoVideo_Dialogue = Make("NoVideo", null, false);
        showroom.ClickSound = new AudioClip { name = "click" };
        showroom.Forward_Btn = Add<Button>("Forward");
        showroom.Reverse_Btn = Add<Button>("Reverse");
        showroom.orbit_camera = Add<OrbitCamera>("OrbitCamera");
        // With Vehicles at the origin, OrbitCamera maps (0,0,-10) to (0,0,-1) times 10, so the
        // camera stays where it is.
        showroom.orbit_camera.target = vehicles.transform;
        showroom.orbit_camera.transform.position = new Vector3(0, 0, -10);
        // Must match the starting offset; a distance of 0 would pull the camera onto the target.
        showroom.orbit_camera.distance = 10;
        showroom.Temp_view = Make("TempView").transform;

        ColorPickerTester paint = Add<ColorPickerTester>("Paint");
        // Index i of these renderers belongs to vehicle i of All_Items.
        paint.renderer_ = showroom.All_Items.Select(v => v.GetComponent<Renderer>()).ToArray();
        paint.picker = Add<ColorPicker>("ColorPicker", null, false);
        paint.Color_Picker_Button = Make("ColorPickerButton", null, false);
        paint.Extra_Mat_Name = "Body";

        Enviroment picker = Add<Enviroment>("Enviroment");
        picker.unlockDialogue = dialogue;
        // The four weather buttons show, and only Weather1 is free. The six ground buttons start
        // hidden, and Ground1 and Ground4 are free.
        picker.Item_Weather = ItemButtons("Weather", 4, true, dialogue, 1);
        picker.Item_Ground = ItemButtons("Ground", 6, false, dialogue, 1, 4);
        // The two ground-mode buttons are plain Images without Items_, so nothing locks them.
        picker.Item_Mode = Names("GroundMode", 2).Select(n =>
        {
            Image button = Add<Image>(n);
            button.sprite = new Sprite { name = n };
            return button.gameObject;
        }).ToArray();
        picker.Image_Weather = Highlights("Weather", 4);
        picker.Image_Ground = Highlights("Ground", 6);
        picker.Image_Mode = Highlights("GroundMode", 2);
    }

    static void BuildLevelSelection()
    {
        MainCamera();
        MissionSelection menu = Add<MissionSelection>("MissionSelection");
        menu.clickSound = new AudioClip { name = "click" };
        menu.loadingImage = Make("Loading", null, false);
        // Ten buttons, Level1 to Level10, each with an active child named Lock.
        menu.Buttons = Names("Level", 10).Select(n =>
        {
            GameObject button = Make(n);
            Make("Lock", button);
            return button;
        }).ToArray();
    }

    static void BuildGamePlay()
    {
        MainCamera();
        AudioClip click = new AudioClip { name = "click" };
        GameObject vehicles = Make("Vehicles");
        // This order differs from the garage's: here trucks take indices 0 to 4, jeeps 5 to 13 and
        // tractors 14 to 19.
        foreach (string name in Trucks.Concat(Jeeps).Concat(Tractors))
        {
            GameObject v = Make(name, vehicles, false);
            v.tag = "Vehicle";
            v.AddComponent<Collider>();
            v.AddComponent<Rigidbody>();
            // Off until RCCEnterExitCar.GetIn turns it on.
            v.AddComponent<RCC_CarControllerV3>().enabled = false;
            v.AddComponent<RCCEnterExitCar>();
            v.AddComponent<MeshRenderer>().materials = new[] { new Material("Body"), new Material("Glass") };
            Temporary_Change_Color paint = v.AddComponent<Temporary_Change_Color>();
            paint.renderer_ = new[] { v.GetComponent<Renderer>() };
            paint.Extra_Mat_Name = "Body";
        }

        SurvivalLevelsManager levels = Add<SurvivalLevelsManager>("LevelsManager");
        levels.audio_ = levels.gameObject.AddComponent<AudioSource>();
        // Thirty hidden level objects, each with seven points.
        levels.AllLevels = Names("Level", 30).Select((name, i) =>
        {
            GameObject level = Make(name, null, false);
            for (int c = 0; c < 7; c++)
            {
                Transform point = Make("Point" + c, level).transform;
                // x is the level's number and z the point's, so Level3's Point5 sits at (3,0,5).
                // The rotation follows the same pattern and is not normalized.
                point.position = new Vector3(i + 1, 0, c);
                point.rotation = new Quaternion(0, i + 1, c, 1);
            }
            Levels_Objectives objectives = level.AddComponent<Levels_Objectives>();
            // Index 0 to 9 gives truck levels 1 to 10, 10 to 19 gives jeep levels, and 20 to 29
            // gives tractor levels: i = 20 gives Is_Tractor_Level1.
            string flag = i < 10 ? "Is_Truck_Level" + (i + 1) : i < 20 ? "Is_Jeep_Level" + (i - 9) : "Is_Tractor_Level" + (i - 19);
            // Sets the public bool by its name. A name with no matching field makes GetField
            // return null, and SetValue then throws.
            typeof(Levels_Objectives).GetField(flag).SetValue(objectives, true);
            objectives.msg = name + ": find the vehicle and drive it to the flag in time";
            return level;
        }).ToArray();
        // The level manager, Vehicle_Shift and GameController all share this one Vehicles parent.
        levels.vehicle = vehicles;
        levels.playerCamera = Make("PlayerCamera");

        GameObject player = Make("Player");
        Vehicle_Shift shift = player.AddComponent<Vehicle_Shift>();
        shift.Truck_Switch = Make("TruckSwitch", null, false);
        shift.Jeep_Switch = Make("JeepSwitch", null, false);
        shift.Tractor_Switch = Make("TractorSwitch", null, false);
        shift.Player_Switch_ = Make("PlayerSwitch", null, false);
        shift.level_manger = levels.gameObject;
        shift.Vehicle_Object = new[] { Add<RCC_DashboardInputs>("Dashboard", null, false).gameObject };
        shift.charcter_object = new[] { Make("CharacterControls") };
        shift.Vehicle_ = vehicles;
        shift.ThirdPerson_ = Add<Animator>("ThirdPerson").gameObject;
        // Thirty hidden arrows, the same count as AllLevels.
        shift.Arrow_Object = Enumerable.Range(0, 30).Select(i => Make("Arrow" + i, null, false)).ToArray();
        shift.Objective_Text = Add<Text>("ObjectiveText");
        levels.player = player;
        // The same Text is shared by the level manager and Vehicle_Shift.
        levels.Objective_Text = shift.Objective_Text;

        GameController game = Add<GameController>("GameController");
        game.Vehicle = vehicles;
        game.PauseDialogue = Make("PauseDialogue", null, false);
        game.MAinCanvas = Make("MainCanvas");
        game.GeneralCanvas = Make("GeneralCanvas");
        game.GeneralCanvas_Objects = new[] { Make("Controls", game.GeneralCanvas, false) };
        // Starts shown, with Panel holding Title and Message. The level manager writes to that
        // Message.
        game.ObjectiveDialogue = Make("ObjectiveDialogue");
        GameObject panel = Make("Panel", game.ObjectiveDialogue);
        Add<Text>("Title", panel);
        levels.ObjectiveDialogue_text = Add<Text>("Message", panel);
        game.ObjectiveDialogue_Ok_Btn = Add<Button>("Ok", game.ObjectiveDialogue);
        game.FailDialogue = Make("FailDialogue", null, false);
        Make("Panel", game.FailDialogue);
        // Here Title and Message sit directly under the dialogue, not under its Panel.
        Add<Text>("Title", game.FailDialogue);
        Add<Text>("Message", game.FailDialogue);
        game.fade_Bg = Add<Animation>("FadeBg", null, false);
        // The one fade animation, hidden at first, is shared by the game controller and the level
        // manager.
        levels.fade_Anim = game.fade_Bg;
        game.ThirdpersonPlayer_ = shift.ThirdPerson_;
        game.SwitchControl_Btn = Add<Image>("SwitchControl");
        game.SwitchControl_Btn.gameObject.AddComponent<Button>();
        game.PlayerControl_Btn = Make("PlayerControl");
        game.mini_map = Add<MapCanvasController>("MiniMap");
        game.mini_map.FPS_Player = player.transform;
        game.mini_map.Character_Player = shift.ThirdPerson_.transform;
        // Both fields hold the same manager.
        game.All_Levels = game.slm = levels;
        game.deathSound = new AudioClip { name = "death" };
        game.Vehicle_obj = new[] { Make("VehicleControls") };
        game.weartherBar = Make("WeatherBar", null, false);
        game.groundBar = Make("GroundBar", null, false);
        game.settingBar = Add<Animation>("SettingBar").gameObject;
        levels.game_Controller = game;

        Terrian terrain = Add<Terrian>("Terrain");
        terrain.groundMountain = new[] { Make("Mountain1"), Make("Mountain2") };
        // One ground mesh with four material slots.
        terrain.ground = new[] { Mesh("Ground", null, "dirt_diff", "rocks_diff", "moss_diff", "tread_diff") };
        terrain.All_rocks = Make("Rocks");
        foreach (string rock in Names("Rock", 3))
            Mesh(rock, terrain.All_rocks, rock + "_diff");
        // One grass material, three snow, four desert and four skybox.
        terrain.grass = Materials("grass", 1);
        terrain.snow = Materials("snow", 3);
        terrain.desert = Materials("desert", 4);
        terrain.skybox = Materials("skybox", 4);
        terrain.rain = new[] { Make("Rain", null, false) };
        terrain.snowfall = new[] { Make("Snowfall", null, false) };
        terrain.sun = Add<Light>("Sun").gameObject;
        // Seven hidden buttons under the setting bar, named as in SettingBar, each with a hidden
        // Lock child.
        terrain.settingBar = SettingBar.Select(n =>
        {
            GameObject button = Make(n, game.settingBar, false);
            button.AddComponent<Image>();
            button.AddComponent<Button>();
            Make("Lock", button, false);
            return button;
        }).ToArray();
        terrain.newEnviroment = Make("NewEnviroment");
        GameObject trees = Make("Trees", terrain.newEnviroment);
        foreach (string tree in Names("Tree", 2))
            Mesh(tree, trees, "Tree_01", "Tree_02", "Tree_03", "Tree_04", "Leaves");
        Mesh("Cliff", Make("Cliffs", terrain.newEnviroment), "Cliff");
        Mesh("Road", Make("Roads", terrain.newEnviroment), "Road", "Block");
        Mesh("Ground", terrain.newEnviroment, "Ground");
        // Eight materials for each season.
        terrain.autumn = Materials("autumn", 8);
        terrain.winter = Materials("winter", 8);
        terrain.summer = Materials("summer", 8);

        // Timer shares its object with a Text.
        Timer timer = Add<Text>("Timer").gameObject.AddComponent<Timer>();
        timer.game_contr = game;
        Add<Pick>("Pickup").PickText = Make("PickText", null, false);
        Mesh("Water", null, "water").gameObject.AddComponent<scrollUv>();
        // oj is set to the player object, the same one that holds Vehicle_Shift.
        Add<testIK>("Follower").oj = player;
    }
}
