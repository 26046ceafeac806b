// The start: plays the host's part for one path through the game, pressing what a player presses
// and stepping frames between presses. It prints each step, each scene that loads and what the
// scripts log.
using UnityEngine;
using UnityEngine.SceneManagement;

Scenes.Register();
// Read before anything runs, so the last report can show how many coins the completed level added.
float coins = PlayerPrefs.GetFloat("TotalCoins");

// Load builds the objects at once; their Awake and Start wait for the first frame that Wait steps.
Engine.Load("ModeSelection");
Say("scene ModeSelection");
Wait(0.1f);
Say("choose the tractor mode");
Object.FindObjectOfType<ModeSelection>().myBtnUpFunctions(3);
// One second is 50 frames of 0.02 s; Wait prints any scene that a script loads meanwhile.
Wait(1);

Enviroment enviroment = Object.FindObjectOfType<Enviroment>();
Say("pick ground mode 1, its first ground and clear weather");
enviroment.selectGroundMode(1);
Wait(0.1f);
enviroment.selectGround(1);
enviroment.selectWeather(1);
Say("paint the vehicle red");
ColorPickerTester paint = Object.FindObjectOfType<ColorPickerTester>();
paint.activeObject();
paint.picker.CurrentColor = new Color(1, 0, 0, 1);
CarSelectionScript showroom = Object.FindObjectOfType<CarSelectionScript>();
Say("step to the next vehicle and back");
showroom.SelectNext();
Wait(1);
showroom.SelectPrev();
Wait(0.1f);
Say("press Play");
showroom.PlayBtn();
Wait(1);

Say("press the first tractor level");
Object.FindObjectOfType<MissionSelection>().myBtnUpFunctions(21);
Wait(0.1f);

Say("press the objective's OK");
Object.FindObjectOfType<GameController>().ObjectiveDialogueOk_Button_Click();
Wait(0.1f);
Say("stand at the vehicle and enter it");
Vehicle_Shift player = Object.FindObjectOfType<Vehicle_Shift>();
// Acts for the physics engine: gives Vehicle_Shift, by message name, the collider of the vehicle
// holding RCCEnterExitCar, as if the player stood in its trigger.
player.gameObject.SendMessage("OnTriggerStay", Object.FindObjectOfType<RCCEnterExitCar>().GetComponent<Collider>());
player.Control_Shift();
Object.FindObjectOfType<SurvivalLevelsManager>().GetIn();
Wait(0.1f);
Say("complete the level");
Object.FindObjectOfType<GameController>().LevelCompleted();
// Steps frames until LevelCompleted's load has happened; with no bound, it never ends if that
// scene never loads.
while (SceneManager.GetActiveScene().name != "LevelComplet")
    Wait(0.02f);

Say("TotalCoins " + PlayerPrefs.GetFloat("TotalCoins") + " (" + (PlayerPrefs.GetFloat("TotalCoins") - coins) + " more)");
Say("Level " + PlayerPrefs.GetInt("Level"));
Say("SelectedCArs " + PlayerPrefs.GetInt("SelectedCArs"));
Say("LevelEnd " + PlayerPrefs.GetString("LevelEnd"));

static void Say(string line) => System.Console.WriteLine("> " + line);

static void Wait(float seconds)
{
    // Rounds to whole 0.02 s frames: 0.1 s gives 5 steps, 1 s gives 50, and 0.01 s or less gives
    // none.
    for (int i = (int)System.Math.Round(seconds / 0.02f); i > 0; i--)
    {
        // Read before the step: a load asked for in the frame happens at its end, so only
        // comparing afterwards shows it.
        string scene = SceneManager.GetActiveScene().name;
        Engine.Step();
        if (SceneManager.GetActiveScene().name != scene)
            Say("scene " + SceneManager.GetActiveScene().name);
    }
}
