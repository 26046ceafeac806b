/*
 * Drives the gameplay scene and checks what the player sees: where the player and vehicle start
 * for each mode and level, how the ground and weather dress the level, the dialogues and their
 * timing, the countdown clock, getting into vehicles with their arrows and enter buttons, and a
 * few small scripts. Each test first opens a scene with saved settings through GamePlay or Open,
 * then calls script methods directly as a button or physics message would. It then moves time on
 * with Engine.Step or Engine.Run and asserts on objects, PlayerPrefs and Scene. Timed steps are
 * checked just before and just after their delay, so an early or a late change fails.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Play;

public class GamePlayTests
{
    static string[] Materials(Renderer renderer) => renderer.materials.Select(m => m.name.Replace(" (Instance)", "")).ToArray();

    static string Text(GameObject parent, int child) => Child(parent, child).GetComponent<Text>().text;

    /// <summary>
    /// Goes through the stub's SendMessage, so every script on the target's object gets the
    /// message, with the other object's Collider as its argument; the other object therefore needs
    /// a Collider.
    /// </summary>
    static void Touch(Component target, string message, GameObject other) => target.gameObject.SendMessage(message, other.GetComponent<Collider>());

    [Fact]
    public void A_level_places_the_player_and_the_chosen_vehicle_and_shows_its_objective()
    {
        // In these tables the second argument picks a vehicle within the mode, and Vehicle(n)
        // counts trucks, then jeeps, then tractors: mode 1 starts at 0, mode 2 at 5, mode 3 at 14.
        // Here mode 3 with 2 gives 16, Tractor3, and level 21 is AllLevels[20].
        GamePlay(3, 2, 21);
        SurvivalLevelsManager levels = Find<SurvivalLevelsManager>();
        GameObject level = levels.AllLevels[20];
        Assert.Equal(new[] { "Tractor3" }, Active(Children(levels.vehicle)));
        Assert.Equal(new[] { "Level21" }, Active(levels.AllLevels));
        Assert.Equal(Child(level, 0).transform.position, levels.player.transform.position);
        Assert.Equal(Child(level, 0).transform.rotation, levels.player.transform.rotation);
        Assert.Equal(Child(level, 0).transform.rotation, levels.playerCamera.transform.rotation);
        Assert.Equal(Child(level, 1).transform.position, levels.vehicle.transform.position);
        Assert.Equal("Find And Drive Tractor!", levels.Objective_Text.text);
        Assert.Equal(level.GetComponent<Levels_Objectives>().msg, levels.ObjectiveDialogue_text.text);
        RCC_CarControllerV3 tractor = Vehicle(16).GetComponent<RCC_CarControllerV3>();
        // Getting in turns the tractor's controller on, and getting out turns it off again.
        levels.GetIn();
        Assert.True(tractor.enabled);
        levels.GetOut();
        Assert.False(tractor.enabled);
    }

    [Fact]
    public void Each_mode_activates_its_vehicle_and_binds_the_dashboard_to_it()
    {
        foreach ((int mode, int level, int child, string objective) in new[] { (1, 1, 2, "Find And Drive Truck!"), (2, 11, 7, "Find And Drive Jeep!"), (3, 21, 16, "Find And Drive Tractor!") })
        {
            GamePlay(mode, 2, level);
            Assert.Equal(new[] { Vehicle(child).name }, Active(Children(Find<SurvivalLevelsManager>().vehicle)));
            RCC_DashboardInputs dashboard = Find<Vehicle_Shift>().Vehicle_Object[0].GetComponent<RCC_DashboardInputs>();
            Assert.Same(Vehicle(child).GetComponent<RCC_CarControllerV3>(), dashboard.currentCarController);
            Assert.Equal(objective, Find<SurvivalLevelsManager>().Objective_Text.text);
        }
    }

    [Fact]
    public void Ground_mode_2_starts_the_level_from_its_own_points()
    {
        GamePlay(1, 0, 4, 2);
        SurvivalLevelsManager levels = Find<SurvivalLevelsManager>();
        GameObject level = levels.AllLevels[3];
        Assert.Equal(Child(level, 3).transform.position, levels.player.transform.position);
        Assert.Equal(Child(level, 3).transform.rotation, levels.playerCamera.transform.rotation);
        Assert.Equal(Child(level, 4).transform.position, levels.vehicle.transform.position);
        // Ground mode 2 also moves the level's child 6 onto child 5.
        Assert.Equal(Child(level, 5).transform.position, Child(level, 6).transform.position);
    }

    [Fact]
    public void The_saved_ground_and_weather_dress_the_level_and_the_bar_changes_them()
    {
        // Ground 2 with weather 2 gives a snow ground with fog, and Ground3 is saved as bought, so
        // the setting bar shows one locked and one bought item.
        Open("GamePlay", ("mode", 1), ("Level", 1), ("GroundMode", 1), ("Ground", 2), ("Weather", 2), ("Ground3_Item_Status", 1));
        Terrian terrain = Find<Terrian>();
        Assert.Equal(new[] { "snow1", "rocks_diff", "snow2", "snow3" }, Materials(terrain.ground[0]));
        Assert.All(terrain.All_rocks_meshes, r => Assert.Equal("snow1 (Instance)", r.material.name));
        Assert.Equal(("skybox2", true, FogMode.Exponential, 0.015f), (RenderSettings.skybox.name, RenderSettings.fog, RenderSettings.fogMode, RenderSettings.fogDensity));
        Assert.Equal(new[] { "Snowfall" }, Active(terrain.rain.Concat(terrain.snowfall).ToArray()));
        Assert.Equal(new[] { "Ground2", "Ground3" }, Active(terrain.settingBar));
        GameObject locked = terrain.settingBar[0], bought = terrain.settingBar[1];
        // A locked item takes no clicks: its image is no raycast target, its button is off, and
        // its first child is shown. A bought item is the reverse.
        Assert.Equal((false, false, true), (locked.GetComponent<Image>().raycastTarget, locked.GetComponent<Button>().interactable, Child(locked, 0).activeSelf));
        Assert.Equal((true, true, false), (bought.GetComponent<Image>().raycastTarget, bought.GetComponent<Button>().interactable, Child(bought, 0).activeSelf));

        terrain.changeGround(1);
        // SelectMany joins the materials of all the rock renderers, so this asserts one material
        // per rock, in order.
        Assert.Equal(new[] { "Rock1_diff", "Rock2_diff", "Rock3_diff" }, terrain.All_rocks_meshes.SelectMany(Materials));
        terrain.changesky(4);
        Assert.Equal(("skybox3", false), (RenderSettings.skybox.name, RenderSettings.fog));
        Assert.Equal(new[] { "Rain" }, Active(terrain.rain.Concat(terrain.snowfall).ToArray()));
        // Both bar actions save their choice, so the next level opens with ground 1 and weather 4.
        Assert.Equal((1, 4), (PlayerPrefs.GetInt("Ground"), PlayerPrefs.GetInt("Weather")));
    }

    [Fact]
    public void Ground_mode_1_turns_the_ground_to_desert_or_grass()
    {
        // Ground 1 changes all four terrain materials to desert; ground 3 changes only the first
        // three, and the last one stays desert4.
        foreach ((int type, string[] ground) in new[] { (1, new[] { "desert1", "desert2", "desert3", "desert4" }), (3, new[] { "grass1", "rocks_diff", "moss_diff", "desert4" }) })
        {
            Open("GamePlay", ("mode", 1), ("Level", 1), ("GroundMode", 1), ("Ground", type));
            Assert.Equal(ground, Materials(Find<Terrian>().ground[0]));
        }
    }

    [Fact]
    public void Ground_mode_2_dresses_the_new_environment_by_season()
    {
        foreach ((int type, string season) in new[] { (1, "autumn"), (2, "winter"), (3, "summer") })
        {
            Open("GamePlay", ("mode", 1), ("Level", 1), ("GroundMode", 2), ("Ground", type));
            Terrian terrain = Find<Terrian>();
            GameObject[] parts = Children(terrain.newEnviroment);
            Assert.Equal(new[] { "Ground5", "Ground6" }, Active(terrain.settingBar));
            Assert.Equal(new[] { "Mountain1" }, Active(terrain.groundMountain));
            // Material names are the season plus a number. For type 2, "winter", this part expects
            // winter2 to winter5 and then "Leaves", which is the same in every season.
            Assert.Equal(new[] { season + 2, season + 3, season + 4, season + 5, "Leaves" }, Materials(Child(parts[0], 1).GetComponent<Renderer>()));
            Assert.Equal(new[] { season + 6 }, Materials(Child(parts[1], 0).GetComponent<Renderer>()));
            Assert.Equal(new[] { season + 7, season + 8 }, Materials(Child(parts[2], 0).GetComponent<Renderer>()));
            Assert.Equal(new[] { season + 1 }, Materials(parts[3].GetComponent<Renderer>()));
        }
        // Calling changeGround from ground mode 2 still saves the choice.
        Find<Terrian>().changeGround(1);
        Assert.Equal(1, PlayerPrefs.GetInt("Ground"));
    }

    [Fact]
    public void Each_weather_sets_its_sky_light_and_fog()
    {
        foreach ((int weather, string sky, string[] falling, LightShadows shadows, float intensity) in new[] {
            (1, "skybox1", new string[0], LightShadows.Hard, 1f), (3, "skybox4", new string[0], LightShadows.None, 0.5f), (4, "skybox3", new[] { "Rain" }, LightShadows.None, 0.5f) })
        {
            Open("GamePlay", ("mode", 1), ("Level", 1), ("GroundMode", 1), ("Weather", weather));
            Terrian terrain = Find<Terrian>();
            Light sun = terrain.sun.GetComponent<Light>();
            Assert.Equal((sky, false, shadows, intensity), (RenderSettings.skybox.name, RenderSettings.fog, sun.shadows, sun.intensity));
            Assert.Equal(falling, Active(terrain.rain.Concat(terrain.snowfall).ToArray()));
        }
        // The skybox is cleared first, so the null afterwards shows that weather 5 sets no skybox
        // while the choice is still saved as 5.
        RenderSettings.skybox = null;
        Find<Terrian>().changesky(5);
        Assert.Equal((null, 5), (RenderSettings.skybox, PlayerPrefs.GetInt("Weather")));
    }

    [Fact]
    public void The_objective_dialogue_shows_on_the_second_call_and_its_ok_opens_the_controls()
    {
        GamePlay(3, 0, 21);
        GameController game = Find<GameController>();
        // The first call only saves tutorial1 as 1 and leaves the dialogue hidden; the dialogue
        // appears on the second call, with the main canvas still hidden.
        game.Tutorial_Or_Objective_Dialogue();
        Assert.Equal(1, PlayerPrefs.GetInt("tutorial1"));
        Assert.False(game.ObjectiveDialogue.activeSelf);
        game.Tutorial_Or_Objective_Dialogue();
        Assert.Equal(new[] { "ObjectiveDialogue" }, Active(game.ObjectiveDialogue, game.MAinCanvas));
        game.ObjectiveDialogueOk_Button_Click();
        Assert.Equal(new[] { "Controls", "FadeBg" }, Active(game.ObjectiveDialogue, game.GeneralCanvas_Objects[0], game.fade_Bg.gameObject));
        Assert.True(game.fade_Bg.isPlaying);
        // After one step the mini map has taken the player's x and z, 5 and 6.
        Find<Vehicle_Shift>().transform.position = new Vector3(5, 0, 6);
        Engine.Step();
        Assert.Equal((5f, 6f), (game.mini_map.transform.position.x, game.mini_map.transform.position.z));
        game.Toturial_Ok_Butten();
        Assert.True(game.ObjectiveDialogue.activeSelf);
    }

    [Fact]
    public void Pause_resume_home_and_refresh_reset_the_clock()
    {
        GamePlay(1, 0, 1);
        GameController game = Find<GameController>();
        game.PauseAction();
        Assert.True(game.PauseDialogue.activeSelf);
        // Time is stopped before each action, so the 1 afterwards proves that the action restarted
        // the clock.
        Time.timeScale = 0;
        game.Resume();
        Assert.Equal((false, 1f), (game.PauseDialogue.activeSelf, Time.timeScale));
        Time.timeScale = 0;
        game.Refresh();
        Engine.Step();
        Assert.Equal(1f, Time.timeScale);
        // Refresh reloads the scene, so the GameController found afterwards is a new one.
        Assert.NotSame(game, Find<GameController>());
        Time.timeScale = 0;
        Find<GameController>().LoadHome();
        Engine.Step();
        Assert.Equal(("Home", 1f), (Scene, Time.timeScale));
    }

    [Fact]
    public void The_controls_show_and_hide_and_switch_between_character_and_first_person()
    {
        GamePlay(1, 0, 1);
        GameController game = Find<GameController>();
        game.Hide_Or_Display_Controlls();
        Assert.True(game.MAinCanvas.activeSelf);
        game.Hide_Or_Display_Controlls();
        Assert.False(game.MAinCanvas.activeSelf);
        game.SwitchControls();
        Assert.True(game.Is_Character_Or_FPs);
        game.SwitchControls();
        Assert.False(game.Is_Character_Or_FPs);
    }

    [Fact]
    public void Failing_failing_in_water_and_time_up_end_on_level_complete_as_game_over()
    {
        // Each row is the ending action, the FailDialogue child that holds its message, and the
        // expected Level_End. Falling into water shows its message on child 1 and leaves Level_End
        // false.
        foreach ((Action<GameController> end, int child, string text, bool levelEnd) in new (Action<GameController>, int, string, bool)[] {
            (g => g.LevelFailed(), 2, "You Failed the Mission!!!", true), (g => g.LevelFailedWater(), 1, "You Missed the Target!!!", false), (g => g.TimesUp(), 2, "Time's Up", true) })
        {
            GamePlay(1, 0, 1);
            GameController game = Find<GameController>();
            end(game);
            Assert.Equal(new[] { "FailDialogue" }, Active(game.FailDialogue, game.MAinCanvas));
            Assert.Equal((text, levelEnd), (Text(game.FailDialogue, child), GameController.Level_End));
            // Two seconds after any of these endings the LevelComplet scene loads, with "GameOver"
            // saved as the result.
            Engine.Run(2);
            Assert.Equal(("LevelComplet", "GameOver"), (Scene, PlayerPrefs.GetString("LevelEnd")));
        }
    }

    [Fact]
    public void Completing_a_level_freezes_the_vehicle_and_pays_200_coins_at_the_end()
    {
        foreach ((int mode, int level, int child) in new[] { (1, 1, 1), (2, 11, 6), (3, 21, 15) })
        {
            GamePlay(mode, 1, level);
            // The coins are set to 350 so that the 200 paid at the end can be seen as 550.
            PlayerPrefs.SetFloat("TotalCoins", 350);
            GameController game = Find<GameController>();
            game.LevelCompleted();
            Assert.True(GameController.Level_End);
            Assert.Empty(Active(game.SwitchControl_Btn.gameObject, game.PlayerControl_Btn, Child(game.slm.AllLevels[level - 1], 6)));
            // The steps add up: at 2 s the vehicle is frozen and the controls hidden; at 4 s the
            // result text and "complete" are set; at 6.9 s nothing is paid yet; at 7 s the scene
            // changes and the coins reach 550.
            Engine.Run(2);
            Assert.True(Vehicle(child).GetComponent<Rigidbody>().isKinematic);
            Assert.False(game.MAinCanvas.activeSelf);
            Engine.Run(2);
            Assert.Equal(("Mission Completed!!!", "complete"), (Text(game.FailDialogue, 2), PlayerPrefs.GetString("LevelEnd")));
            Engine.Run(2.9f);
            Assert.Equal(("GamePlay", 350f), (Scene, PlayerPrefs.GetFloat("TotalCoins")));
            Engine.Run(0.1f);
            Assert.Equal(("LevelComplet", 550f), (Scene, PlayerPrefs.GetFloat("TotalCoins")));
        }
    }

    [Fact]
    public void The_next_objective_message_closes_after_three_seconds()
    {
        GamePlay(1, 0, 1);
        GameController game = Find<GameController>();
        // The dialogue is hidden first, so showing it again must come from the message call, which
        // shows only its "Panel" child.
        game.ObjectiveDialogue.SetActive(false);
        game.NextObjective_Message_Display();
        Assert.Equal(new[] { "Panel" }, Active(Children(game.ObjectiveDialogue)));
        Assert.Equal("-> Drive Ambulance To Hospital!!!", Text(Child(game.ObjectiveDialogue, 0), 1));
        // At 2.9 s the message is still open; it closes at 3 s.
        Engine.Run(2.9f);
        Assert.True(game.ObjectiveDialogue.activeSelf);
        Engine.Run(0.1f);
        Assert.False(game.ObjectiveDialogue.activeSelf);
    }

    [Fact]
    public void A_characters_death_fails_the_level()
    {
        GamePlay(1, 0, 1);
        GameController game = Find<GameController>();
        // A death hides both canvases at once. The fail dialogue shows 4 s later, and the scene
        // changes 2 s after that.
        game.Character_Death();
        Assert.Empty(Active(game.MAinCanvas, game.GeneralCanvas));
        Engine.Run(4);
        Assert.True(game.FailDialogue.activeSelf);
        Engine.Run(2);
        Assert.Equal(("LevelComplet", "GameOver"), (Scene, PlayerPrefs.GetString("LevelEnd")));
    }

    [Fact]
    public void The_weather_ground_and_setting_bars_open_and_close()
    {
        GamePlay(1, 0, 1);
        GameController game = Find<GameController>();
        // Both bars can be open at the same time, and a second click on the weather button closes
        // its bar.
        game.weartherButtonClick();
        game.groundButtonClick();
        Assert.Equal(new[] { "WeatherBar", "GroundBar" }, Active(game.weartherBar, game.groundBar));
        game.weartherButtonClick();
        Assert.False(game.weartherBar.activeSelf);
        Animation bar = game.settingBar.GetComponent<Animation>();
        // Each pass opens the weather bar and then presses show, which closes both bars. The clips
        // it plays alternate, starting and ending with "SettingBar Animation".
        foreach (string clip in new[] { "SettingBar Animation", "SettingBar1 Animation", "SettingBar Animation" })
        {
            game.weartherButtonClick();
            game.showButtonClick();
            Assert.Empty(Active(game.weartherBar, game.groundBar));
            Assert.True(bar.IsPlaying(clip));
        }
    }

    [Fact]
    public void The_timer_counts_the_level_minutes_down_and_ends_the_level_at_zero()
    {
        GamePlay(1, 0, 1);
        Text clock = Find<Timer>().GetComponent<Text>();
        // Level 1 starts at "4 : 59". After 299 more seconds it reads "0 : 1" and no result is
        // saved yet; the next second reaches "0 : 0" and ends the level as time up.
        Assert.Equal("4 : 59", clock.text);
        Engine.Run(299, 1);
        Assert.Equal(("0 : 1", ""), (clock.text, PlayerPrefs.GetString("LevelEnd")));
        Engine.Step(1);
        Assert.Equal(("0 : 0", "GameOver", 1), (clock.text, PlayerPrefs.GetString("LevelEnd"), PlayerPrefs.GetInt("timeUp")));
        Assert.Equal("Time's Up", Text(Find<GameController>().FailDialogue, 2));
        Engine.Run(2, 1);
        Assert.Equal("LevelComplet", Scene);
    }

    [Fact]
    public void Levels_repeat_a_pattern_of_minutes()
    {
        // The level sets the clock: level 3 shows "5 : 59", level 5 "7 : 59", and level 28 the
        // same as level 3.
        foreach ((int level, string clock) in new[] { (3, "5 : 59"), (5, "7 : 59"), (28, "5 : 59") })
        {
            GamePlay(1, 0, level);
            Assert.Equal(clock, Find<Timer>().GetComponent<Text>().text);
        }
    }

    [Fact]
    public void Standing_at_a_vehicle_shows_the_modes_enter_button_and_leaving_hides_it()
    {
        foreach ((int mode, int level, string button) in new[] { (1, 1, "TruckSwitch"), (2, 11, "JeepSwitch"), (3, 21, "TractorSwitch") })
        {
            GamePlay(mode, 0, level);
            Vehicle_Shift player = Find<Vehicle_Shift>();
            GameObject[] buttons = { player.Truck_Switch, player.Jeep_Switch, player.Tractor_Switch };
            // A rock with a collider stands in for anything that is not a vehicle, and staying at
            // it shows no button.
            GameObject rock = Scenes.Make("Rock");
            rock.AddComponent<Collider>();
            Touch(player, "OnTriggerStay", rock);
            Assert.Empty(Active(buttons));
            // The button shown follows the mode, not the object touched: Vehicle(0) is the first
            // truck, yet it shows JeepSwitch in mode 2.
            Touch(player, "OnTriggerStay", Vehicle(0));
            Assert.Equal(new[] { button }, Active(buttons));
            Touch(player, "OnTriggerExit", Vehicle(0));
            Assert.Empty(Active(buttons));
        }
    }

    [Fact]
    public void Entering_points_the_levels_arrow_once_and_leaving_brings_the_character_back()
    {
        GamePlay(3, 0, 21);
        Vehicle_Shift player = Find<Vehicle_Shift>();
        GameObject[] parts = { player.Player_Switch_, player.ThirdPerson_, player.charcter_object[0], player.Vehicle_Object[0] };
        player.Control_Shift();
        // VehicleNo is the mode minus one in these tests: 0 for the truck, 1 for the jeep, 2 for
        // the tractor.
        Assert.Equal((2, true), (Vehicle_Shift.VehicleNo, player.Is_Player_Or_Vehicle));
        Assert.Equal(new[] { "PlayerSwitch", "Dashboard" }, Active(parts));
        // The arrow is the level number minus one: level 21 points Arrow20, level 2 Arrow1, and
        // level 13 Arrow12.
        Assert.Equal(new[] { "Arrow20" }, Active(player.Arrow_Object));
        Assert.Equal("Go To Destination In Time!", player.Objective_Text.text);
        player.Control_Shift();
        Assert.Equal(new[] { "ThirdPerson", "CharacterControls" }, Active(parts));
        // After another arrow is chosen by hand, entering again keeps Arrow5 rather than going
        // back to the level's arrow.
        player.Arrow_Object_On_Off(5);
        player.Control_Shift();
        Assert.Equal(new[] { "Arrow5" }, Active(player.Arrow_Object));
    }

    [Fact]
    public void Each_vehicle_kind_points_its_own_arrow_and_ground_mode_2_has_no_exit_button()
    {
        foreach ((int mode, int level, int groundMode, int vehicleNo, string arrow, bool exit) in new[] { (1, 2, 2, 0, "Arrow1", false), (2, 13, 1, 1, "Arrow12", true) })
        {
            GamePlay(mode, 0, level, groundMode);
            Vehicle_Shift player = Find<Vehicle_Shift>();
            player.Control_Shift();
            Assert.Equal((vehicleNo, exit, true), (Vehicle_Shift.VehicleNo, player.Player_Switch_.activeSelf, player.Vehicle_Object[0].activeSelf));
            Assert.Equal(new[] { arrow }, Active(player.Arrow_Object));
        }
    }

    [Fact]
    public void A_level_points_its_start_arrow()
    {
        // Only some levels show an arrow at the start: 21 shows Arrow0 and 13 shows Arrow1, while
        // 12 and 1 show none.
        foreach ((int mode, int level, string[] arrows) in new[] { (3, 21, new[] { "Arrow0" }), (2, 13, new[] { "Arrow1" }), (2, 12, new string[0]), (1, 1, new string[0]) })
        {
            GamePlay(mode, 0, level);
            Assert.Equal(arrows, Active(Find<Vehicle_Shift>().Arrow_Object));
        }
    }

    [Fact]
    public void A_pickup_shows_its_text_and_is_gone_three_seconds_later()
    {
        GamePlay(1, 0, 1);
        Pick pickup = Find<Pick>();
        GameObject walker = Scenes.Make("Walker");
        // The walker is tagged "Player" and has a collider, yet it must not trigger the pickup;
        // Vehicle(0) does trigger it.
        walker.tag = "Player";
        walker.AddComponent<Collider>();
        Touch(pickup, "OnTriggerEnter", walker);
        Assert.False(pickup.PickText.activeSelf);
        Touch(pickup, "OnTriggerEnter", Vehicle(0));
        Assert.True(pickup.PickText.activeSelf);
        Engine.Run(2.9f);
        Assert.True(pickup.PickText.activeSelf);
        Engine.Run(0.1f);
        // Three seconds after the pickup both its text and the pickup itself are inactive.
        Assert.Empty(Active(pickup.PickText, pickup.gameObject));
    }

    [Fact]
    public void The_intro_fades_in_and_loads_the_game_on_skip_or_after_50_seconds()
    {
        foreach (bool skip in new[] { true, false })
        {
            Open("Home");
            timeScale intro = Scenes.Add<timeScale>("Intro");
            intro.Loading = Scenes.Make("Loading", null, false);
            // The clock is stopped and the last fade cleared first, so the values after the step
            // come from this intro's start.
            Time.timeScale = 0;
            iTween.cameraFade = null;
            Engine.Step();
            Assert.Equal((1f, "from 1 in 1 s"), (Time.timeScale, iTween.cameraFade));
            if (skip)
            {
                intro.Skip();
                Assert.True(intro.Loading.activeSelf);
            }
            else
            {
                // With no skip, the game is still home after 49 s and loads at the 50th second;
                // with a skip, the loading object shows at once and the next step loads the game.
                Engine.Run(49, 1);
                Assert.Equal("Home", Scene);
            }
            Engine.Step(1);
            Assert.Equal("GamePlay", Scene);
        }
    }

    [Fact]
    public void A_scrolling_texture_moves_its_offset_by_the_rate_each_frame()
    {
        GamePlay(1, 0, 1);
        scrollUv water = Find<scrollUv>();
        // The script's mat is the renderer's own material, so the offset read through mat is the
        // one being drawn.
        Assert.Same(water.GetComponent<Renderer>().material, water.mat);
        Engine.Step(0.5f);
        Engine.Step(0.5f);
        // After two half-second frames the x offset reads 1.02, compared to four decimal places.
        Assert.Equal(1.02f, water.mat.GetTextureOffset("_MainTex").x, 4);
    }

    [Fact]
    public void A_follower_keeps_the_others_position()
    {
        GamePlay(1, 0, 1);
        Find<Vehicle_Shift>().transform.position = new Vector3(3, 4, 5);
        // One step is enough for the follower to take the player's new position exactly.
        Engine.Step();
        Assert.Equal(new Vector3(3, 4, 5), Find<testIK>().transform.position);
    }
}
