/*
 * Checks the menu scenes: the mode menu, the showroom where a vehicle, ground, weather and paint
 * colour are picked, and the level menus. Each test opens a scene with chosen PlayerPrefs, calls
 * the button methods directly, and asserts on saved prefs, shown objects and the scene that is
 * loaded, moving time on to reach delayed loads. The paint test also opens a gameplay scene
 * afterwards, to check that a colour picked in the showroom is carried into it.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Play;

public class MenuTests
{
    /// <summary>
    /// A highlighted item's sprite name ends in " on", and these tests compare those names.
    /// </summary>
    static string[] Sprites(GameObject[] buttons) => buttons.Select(b => b.GetComponent<Image>().sprite.name).ToArray();

    [Fact]
    public void A_mode_button_saves_the_mode_and_loads_its_menu_half_a_second_later()
    {
        // Buttons 1 to 3 load the showroom, 4 loads LevelSelection4, and 5 stays on the mode menu.
        // The mode is saved at once, the scene is unchanged at 0.4 s, and it changes at 0.5 s.
        foreach ((int button, string scene) in new[] { (1, "Garage_demo_01"), (2, "Garage_demo_01"), (3, "Garage_demo_01"), (4, "LevelSelection4"), (5, "ModeSelection") })
        {
            Open("ModeSelection");
            Find<ModeSelection>().myBtnUpFunctions(button);
            Assert.Equal(button, PlayerPrefs.GetInt("mode"));
            Engine.Run(0.4f);
            Assert.Equal("ModeSelection", Scene);
            Engine.Run(0.1f);
            Assert.Equal(scene, Scene);
        }
    }

    [Fact]
    public void The_mode_menu_back_buttons_load_home_or_show_loading_and_load_the_main_menu()
    {
        Open("ModeSelection");
        // Back_Butten loads Home; the listener instead shows the loading image and loads MAinMenu
        // on the next step.
        Find<ModeSelection>().Back_Butten();
        Engine.Step();
        Assert.Equal("Home", Scene);
        Open("ModeSelection");
        ModeSelection menu = Find<ModeSelection>();
        menu.BackButton_OnClickListener();
        Assert.True(menu.loadingImage.activeSelf);
        Engine.Step();
        Assert.Equal("MAinMenu", Scene);
    }

    [Fact]
    public void The_showroom_steps_to_the_next_vehicle_and_plays_an_unlocked_one()
    {
        // Mode 1 with Truck2 saved as bought, so the second truck can be played.
        Open("Garage_demo_01", ("mode", 1), ("Truck2_Item_Status", 1));
        CarSelectionScript showroom = Find<CarSelectionScript>();
        Assert.Equal(new Vector3(0, 0, -7.5f), showroom.orbit_camera.transform.position);
        showroom.SelectNext();
        // SelectNext turns the forward button off for half a second; it is on again at 0.5 s.
        Assert.False(showroom.Forward_Btn.interactable);
        Assert.Equal(new[] { "Truck2" }, Active(Children(showroom.All_Items[0].transform.parent.gameObject)));
        Assert.Equal(new[] { "Panel Truck2" }, Active(showroom.Item_Buttons.Select(b => b.transform.parent.gameObject).ToArray()));
        Assert.True(showroom.Reverse_Btn.gameObject.activeSelf);
        Engine.Run(0.5f);
        Assert.True(showroom.Forward_Btn.interactable);
        showroom.PlayBtn();
        // The saved vehicle index counts from zero, so Truck2 is 1.
        Assert.Equal(1, PlayerPrefs.GetInt("SelectedCArs"));
        Assert.True(showroom.Loading_image.activeSelf);
        Engine.Run(0.5f);
        Assert.Equal("LevelSelection3", Scene);
    }

    [Fact]
    public void Each_mode_shows_its_own_vehicles_and_only_a_free_one_plays()
    {
        // Each row is mode, vehicle name prefix, vehicle count and level menu: 5 trucks, 9 jeeps
        // and 6 tractors.
        foreach ((int mode, string kind, int count, string menu) in new[] { (1, "Truck", 5, "LevelSelection3"), (2, "Jeep", 9, "LevelSelection4"), (3, "Tractor", 6, "LevelSelection5") })
        {
            Open("Garage_demo_01", ("mode", mode));
            CarSelectionScript showroom = Find<CarSelectionScript>();
            GameObject[] all = Children(showroom.All_Items[0].transform.parent.gameObject);
            Assert.Equal(Enumerable.Range(1, count).Select(n => kind + n), showroom.All_Items.Select(v => v.name));
            Assert.Equal(new[] { kind + 1 }, Active(all));
            Assert.False(showroom.Reverse_Btn.gameObject.activeSelf);
            for (int i = 1; i < count; i++)
                showroom.SelectNext();
            // On the last vehicle the forward button is hidden, and one more SelectNext stays on
            // that vehicle.
            Assert.False(showroom.Forward_Btn.gameObject.activeSelf);
            showroom.SelectNext();
            Assert.Equal(new[] { kind + count }, Active(all));
            Engine.Step();
            showroom.PlayBtn();
            // The last vehicle is not bought, so Play shows the unlock dialogue, and no scene is
            // loaded even 1 s later.
            Assert.True(showroom.UnlockDialogue.activeSelf);
            Engine.Run(1);
            Assert.Equal("Garage_demo_01", Scene);
            for (int i = 1; i < count; i++)
                showroom.SelectPrev();
            Assert.Equal(new[] { kind + 1 }, Active(all));
            Assert.False(showroom.Reverse_Btn.gameObject.activeSelf);
            // Going back to the first vehicle hides the reverse button and closes the dialogue.
            // The first vehicle is free, so Play saves index 0 and loads the mode's level menu.
            Assert.False(showroom.UnlockDialogue.activeSelf);
            showroom.PlayBtn();
            Assert.Equal(0, PlayerPrefs.GetInt("SelectedCArs"));
            Engine.Run(0.5f);
            Assert.Equal(menu, Scene);
        }
    }

    [Fact]
    public void The_free_career_and_levels_buttons_load_levels_and_back_loads_home()
    {
        // Both flags are static and hold across scenes, so they are cleared first. In the rows
        // free mode sets steering, career mode sets both, and Back leaves them as the row before
        // it left them.
        CarSelectionScript.UseAccel = CarSelectionScript.UseSteerr = false;
        foreach ((Action<CarSelectionScript> press, string scene, bool accel, bool steer) in new (Action<CarSelectionScript>, string, bool, bool)[] {
            (s => s.Goes_Butten(), "Levels", false, false), (s => s.Goes_Free_Mode(), "Levels", false, true),
            (s => s.Goes_Career_Mode(), "Levels", true, true), (s => s.Back_Btn(), "Home", true, true) })
        {
            Open("Garage_demo_01", ("mode", 1));
            CarSelectionScript showroom = Find<CarSelectionScript>();
            press(showroom);
            // Only the buttons that load Levels show the loading image; Back goes to Home without
            // it.
            Assert.Equal(scene == "Levels", showroom.Loading_image.activeSelf);
            Assert.Equal((accel, steer), (CarSelectionScript.UseAccel, CarSelectionScript.UseSteerr));
            Engine.Step();
            Assert.Equal(scene, Scene);
        }
    }

    [Fact]
    public void Each_level_menu_opens_its_saved_count_of_levels_and_plays_only_an_open_one()
    {
        string[] counts = { "unlocking_truck_pref", "unlocking_jeep_pref", "unlocking_tractor_pref" };
        // Each row is mode, level menu, the mode's first level and the saved unlock count. The
        // count is raised to at least 1: saved 0 opens one level, saved 3 opens three.
        foreach ((int mode, string menu, int first, int saved) in new[] { (1, "LevelSelection3", 1, 0), (2, "LevelSelection4", 11, 3), (3, "LevelSelection5", 21, 0) })
        {
            Open(menu, ("mode", mode), (counts[mode - 1], saved));
            MissionSelection levels = Find<MissionSelection>();
            int open = Math.Max(saved, 1);
            Assert.Equal(open, PlayerPrefs.GetInt(counts[mode - 1]));
            // A button's child 0 is shown on each level that is not yet open. For mode 2 with 3
            // saved, levels 11 to 13 are open.
            Assert.Equal(Enumerable.Range(0, 10).Select(i => i >= open), levels.Buttons.Select(b => Child(b, 0).activeSelf));
            // The first closed level, 14 in the mode 2 row, loads nothing and leaves Level at 0;
            // the last open one, 13, is saved and starts GamePlay.
            levels.myBtnUpFunctions(first + open);
            Engine.Step();
            Assert.Equal((menu, 0), (Scene, PlayerPrefs.GetInt("Level")));
            levels.myBtnUpFunctions(first + open - 1);
            Assert.Equal(first + open - 1, PlayerPrefs.GetInt("Level"));
            Assert.True(levels.loadingImage.activeSelf);
            Engine.Step();
            Assert.Equal("GamePlay", Scene);
        }
    }

    [Fact]
    public void The_level_menu_back_buttons_load_the_mode_menu_or_the_main_menu()
    {
        Open("LevelSelection3", ("mode", 1));
        // Back_Butten goes to the mode menu; the listener shows loading and goes to MAinMenu.
        Find<MissionSelection>().Back_Butten();
        Engine.Step();
        Assert.Equal("ModeSelection", Scene);
        Open("LevelSelection3", ("mode", 1));
        MissionSelection levels = Find<MissionSelection>();
        levels.BackButton_OnClickListener();
        Assert.True(levels.loadingImage.activeSelf);
        Engine.Step();
        Assert.Equal("MAinMenu", Scene);
    }

    [Fact]
    public void A_ground_mode_shows_its_three_grounds_and_moves_its_highlight()
    {
        Open("Garage_demo_01", ("mode", 1));
        Enviroment picker = Find<Enviroment>();
        picker.selectGroundMode(2);
        Assert.Equal(new[] { "Ground4", "Ground5", "Ground6" }, Active(picker.Item_Ground));
        // Choosing a ground mode also resets the saved ground to 1.
        Assert.Equal((2, 1), (PlayerPrefs.GetInt("GroundMode"), PlayerPrefs.GetInt("Ground")));
        Assert.Equal(new[] { "GroundMode1", "GroundMode2 on" }, Sprites(picker.Item_Mode));
        picker.selectGroundMode(1);
        // Ground mode 1 leaves all six ground items shown.
        Assert.Equal(6, Active(picker.Item_Ground).Length);
        Assert.Equal(new[] { "GroundMode1 on", "GroundMode2" }, Sprites(picker.Item_Mode));
    }

    [Fact]
    public void A_ground_or_weather_is_saved_and_highlighted_and_a_locked_one_keeps_the_old_choice()
    {
        // Ground2, Ground5 and Weather3 are saved as bought, so every other ground and weather
        // beyond the first is locked.
        Open("Garage_demo_01", ("mode", 1), ("Ground2_Item_Status", 1), ("Ground5_Item_Status", 1), ("Weather3_Item_Status", 1));
        Enviroment picker = Find<Enviroment>();
        picker.selectGroundMode(1);
        Engine.Step();
        picker.selectGround(1);
        picker.selectGround(2);
        Assert.Equal(2, PlayerPrefs.GetInt("Ground"));
        picker.selectGround(3);
        // A locked ground opens the unlock dialogue and keeps the previous choice, 2.
        Assert.True(picker.unlockDialogue.activeSelf);
        Assert.Equal(2, PlayerPrefs.GetInt("Ground"));
        Assert.Equal(new[] { "Ground1", "Ground2 on", "Ground3" }, Sprites(picker.Item_Ground).Take(3));
        picker.selectGroundMode(2);
        Engine.Step();
        // In ground mode 2 the choice is numbered within the mode: its second item is the bought
        // Ground5, saved as 2 and shown as "Ground2 on".
        picker.selectGround(2);
        Assert.False(picker.unlockDialogue.activeSelf);
        Assert.Equal(2, PlayerPrefs.GetInt("Ground"));
        Assert.Equal(new[] { "Ground4", "Ground2 on", "Ground6" }, Sprites(picker.Item_Ground).Skip(3));

        picker.selectWeather(1);
        picker.selectWeather(3);
        picker.selectWeather(2);
        // Weather 2 is locked, so the saved weather stays 3 and 3 stays highlighted.
        Assert.True(picker.unlockDialogue.activeSelf);
        Assert.Equal(3, PlayerPrefs.GetInt("Weather"));
        Assert.Equal(new[] { "Weather1", "Weather2", "Weather3 on", "Weather4" }, Sprites(picker.Item_Weather));
    }

    [Fact]
    public void A_picked_colour_paints_the_listed_renderers_or_the_named_materials_and_later_vehicles()
    {
        Open("Garage_demo_01", ("mode", 3));
        ColorPickerTester paint = Find<ColorPickerTester>();
        Color red = new Color(1, 0, 0, 1), blue = new Color(0, 0, 1, 1);
        Material[] tractor = paint.renderer_[14].materials;
        // With a material name set, red paints only the tractor's second material and leaves the
        // first white. With the name empty, blue paints the first and the red stays.
        paint.Extra_Mat_Name = "Glass";
        paint.picker.CurrentColor = red;
        Assert.Equal((Color.white, red), (tractor[0].color, tractor[1].color));
        paint.Extra_Mat_Name = "";
        paint.picker.CurrentColor = blue;
        Assert.Equal((blue, red), (tractor[0].color, tractor[1].color));

        // The level is set directly before loading GamePlay from this showroom, so the blue
        // carries into the first tractor there; a level opened afresh through GamePlay shows white
        // again.
        PlayerPrefs.SetInt("Level", 21);
        Engine.Load("GamePlay");
        Engine.Step();
        Assert.Equal(blue, Vehicle(14).GetComponent<Renderer>().material.color);
        GamePlay(3, 0, 21);
        Assert.Equal(Color.white, Vehicle(14).GetComponent<Renderer>().material.color);
    }

    [Fact]
    public void The_paint_panel_shows_its_picker_button_and_toggles_the_picker_while_active()
    {
        Open("Garage_demo_01", ("mode", 3));
        ColorPickerTester paint = Find<ColorPickerTester>();
        Assert.True(paint.Color_Picker_Button.activeSelf);
        // activeObject switches the picker on and off while the panel is active.
        paint.activeObject();
        Assert.True(paint.picker.gameObject.activeSelf);
        paint.activeObject();
        Assert.False(paint.picker.gameObject.activeSelf);
        paint.activeObject();
        // Turning the panel's object off hides both its button and the picker, and activeObject
        // then leaves the picker off. Turning the panel on again shows only the button.
        paint.gameObject.SetActive(false);
        Assert.Empty(Active(paint.Color_Picker_Button, paint.picker.gameObject));
        paint.activeObject();
        Assert.False(paint.picker.gameObject.activeSelf);
        paint.gameObject.SetActive(true);
        Assert.Equal(new[] { "ColorPickerButton" }, Active(paint.Color_Picker_Button, paint.picker.gameObject));
    }
}
