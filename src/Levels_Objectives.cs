using UnityEngine;

/// <summary>
/// Sits on each level object of SurvivalLevelsManager.AllLevels and flags which level it is. Only
/// the active level starts, and it hands itself to the level manager and to the player.
/// </summary>
public class Levels_Objectives : MonoBehaviour {

	public bool Is_Truck_Level1, Is_Truck_Level2, Is_Truck_Level3, Is_Truck_Level4, Is_Truck_Level5,
		Is_Truck_Level6, Is_Truck_Level7, Is_Truck_Level8, Is_Truck_Level9, Is_Truck_Level10;
	public bool Is_Jeep_Level1, Is_Jeep_Level2, Is_Jeep_Level3, Is_Jeep_Level4, Is_Jeep_Level5,
		Is_Jeep_Level6, Is_Jeep_Level7, Is_Jeep_Level8, Is_Jeep_Level9, Is_Jeep_Level10;
	public bool Is_Tractor_Level1, Is_Tractor_Level2, Is_Tractor_Level3, Is_Tractor_Level4, Is_Tractor_Level5,
		Is_Tractor_Level6, Is_Tractor_Level7, Is_Tractor_Level8, Is_Tractor_Level9, Is_Tractor_Level10;
	public string msg;

	// Use this for initialization
	void Start () {
		FindObjectOfType<SurvivalLevelsManager> ().Level_wise_Targets (this);
		FindObjectOfType<Vehicle_Shift> ().Level_Targets (this);
	}
}
