using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The engine stand-in keeps its state in statics.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Opens the example's scenes with saved settings, as the game reaches them.</summary>
static class Play
{
    /// <summary>
    /// A static constructor runs before the first use of Play, so scenes are registered once per
    /// test run.
    /// </summary>
    static Play() => Scenes.Register();

    public static void Open(string scene, params (string key, int value)[] prefs)
    {
        // Clearing first means only the pairs passed in exist, so earlier tests leave no prefs
        // behind.
        PlayerPrefs.DeleteAll();
        foreach ((string key, int value) in prefs)
            PlayerPrefs.SetInt(key, value);
        // These statics outlive each scene load, so they are reset by hand.
        Time.timeScale = 1;
        GameController.Level_End = false;
        ColorPickerTester.is_Color_Changed = false;
        Engine.Load(scene);
        // One step lets the new scene's objects run before the test inspects them.
        Engine.Step();
    }

    public static void GamePlay(int mode, int car, int level, int groundMode = 1)
    {
        Open("GamePlay", ("mode", mode), ("SelectedCArs", car), ("Level", level), ("GroundMode", groundMode));
    }

    public static T Find<T>() where T : Object => Object.FindObjectOfType<T>();

    public static string Scene => SceneManager.GetActiveScene().name;

    public static GameObject Vehicle(int child) => Find<SurvivalLevelsManager>().vehicle.transform.GetChild(child).gameObject;

    public static GameObject Child(GameObject parent, int index) => parent.transform.GetChild(index).gameObject;

    public static GameObject[] Children(GameObject parent) => parent.transform.Cast<Transform>().Select(t => t.gameObject).ToArray();

    /// <summary>The names of the active objects among these.</summary>
    public static string[] Active(params GameObject[] objects) => objects.Where(o => o.activeSelf).Select(o => o.name).ToArray();
}
