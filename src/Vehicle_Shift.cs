/*
 * Switches the player between walking and driving: trigger contact with a "Vehicle"-tagged
 * collider shows the enter button for the vehicle type stored in PlayerPrefs "mode", and
 * Control_Shift toggles between the on-foot objects and the vehicle objects. The first entry into
 * a vehicle also calls MapON_Off, which reads the level flags on a Levels_Objectives found in the
 * scene and, through Arrow_Object_On_Off, leaves one destination arrow active. MapON_Off picks the
 * arrow range from the static VehicleNo, so Control_Shift sets VehicleNo before it runs the map
 * step.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class Vehicle_Shift : MonoBehaviour {

	/// <summary>
	/// Vehicle type name derived from PlayerPrefs "mode" in Control_Shift; it keeps its previous
	/// value when mode is not 1, 2 or 3.
	/// </summary>
	private string Name_Value;

	public GameObject Truck_Switch;
	public GameObject Tractor_Switch;
	public GameObject Player_Switch_;
	public GameObject Jeep_Switch;
	/// <summary>
	/// Static, so every instance shares it: 0 truck, 1 jeep, 2 tractor, as set in Control_Shift and
	/// read by MapON_Off to pick an arrow range.
	/// </summary>
	public static int VehicleNo;
	public GameObject level_manger;
	public GameObject[] Vehicle_Object;
	public GameObject[] charcter_object;
	/// <summary>
	/// False while on foot, true while driving; Control_Shift reads it to choose the direction of
	/// the switch and then flips it.
	/// </summary>
	public bool Is_Player_Or_Vehicle;

	public GameObject Vehicle_, ThirdPerson_, Red_, Blue_,Bus_;

	/// <summary>
	/// Destination arrows; MapON_Off addresses them as truck levels 0-9, jeep levels 10-19 and
	/// tractor levels 20-29, so every level has an arrow only if the array holds at least 30
	/// entries.
	/// </summary>
	public GameObject[]    Arrow_Object;
	/// <summary>
	/// Index of the arrow left active by the last Arrow_Object_On_Off call.
	/// </summary>
	[HideInInspector]
	public int active_Index;


	private Levels_Objectives levels_objectives_obj;
	public Text Objective_Text;

	/// <summary>
	/// Starts true so the arrow and objective are refreshed on the first vehicle entry only;
	/// Control_Shift clears it and the code here never sets it back.
	/// </summary>
	private bool map_activeness = true;
	/// <summary>
	/// Must be true for trigger contact to show an enter button.
	/// </summary>
	bool getIn=true;

	void Awake () {
	}

	void Start () {

	}



	void OnTriggerStay(Collider other)
	{
		// Runs every physics step while overlapping, so the matching button is re-shown each step;
		// mode 1 shows the truck button, 2 the jeep, 3 the tractor, and any other value shows
		// none.
		if (other.gameObject.CompareTag ("Vehicle")&&getIn ) {

			if (PlayerPrefs.GetInt ("mode") == 1) {
				Truck_Switch.SetActive (true);
			} else if (PlayerPrefs.GetInt ("mode") == 2) {
				Jeep_Switch.SetActive (true);
			} else if (PlayerPrefs.GetInt ("mode") == 3) {
				Tractor_Switch.SetActive (true);
			}
			Debug.Log ("Go head1");
		}
			
	}
	void OnTriggerExit(Collider other)
	{
		// Hides all three enter buttons regardless of mode, so leaving the trigger clears
		// whichever one was shown.
		if (other.gameObject.CompareTag ("Vehicle")) {
			Truck_Switch.SetActive (false);
			Tractor_Switch.SetActive (false);
			Jeep_Switch.SetActive (false);

		}

	}
	void OnCollisionStay(Collision Stay)
	{
		if (Stay.gameObject.CompareTag ("Vehicle")&&getIn )
		{
		}
	}

	public void Control_Shift( )
	{
		// Re-read on every call, so a mode change between entering and exiting changes Name_Value;
		// with mode 2 it becomes "Jeep" and the switch below takes the jeep case.
		if (PlayerPrefs.GetInt ("mode") == 1) {
			Name_Value = "Truck";
		} else if (PlayerPrefs.GetInt ("mode") == 2) {
			Name_Value = "Jeep";
		} else if (PlayerPrefs.GetInt ("mode") == 3) {
			Name_Value = "Tractor";
		}
		// False means the player is on foot, so this branch enters the vehicle; the else branch
		// exits.
		if (Is_Player_Or_Vehicle == false) {
			switch (Name_Value) {

			case "Tractor":
				// Tractor maps to VehicleNo 2, which MapON_Off turns into arrows 20-29.
				VehicleNo = 2;
				Tractor_Switch.SetActive (false);
				// Player_Switch_ is shown only when PlayerPrefs "GroundMode" is 1.
				if (PlayerPrefs.GetInt ("GroundMode") == 1) {
					Player_Switch_.SetActive (true);
				}
				// The on-foot player and every character object are hidden and every vehicle
				// object is shown, so only one of the two sets is active at a time.
				ThirdPerson_.SetActive (false);
				foreach (GameObject i in charcter_object) {
					i.SetActive (false);
				}
				foreach (GameObject i in Vehicle_Object) {
					i.SetActive (true);
				}
				// Flipped before the map step so the next call takes the exit branch.
				Is_Player_Or_Vehicle = true;

				// Runs only on the first entry; on later entries the arrow and objective from that
				// first run stay as they were.
				if (map_activeness) {

					MapON_Off ();

					map_activeness = false;
				} 



				Debug.Log ("Vehicel selection");
				break;
			case "Truck":
				// Truck maps to VehicleNo 0, which MapON_Off turns into arrows 0-9.
				VehicleNo = 0;
				Truck_Switch.SetActive (false);
				if (PlayerPrefs.GetInt ("GroundMode") == 1) {
					Player_Switch_.SetActive (true);
				}
				ThirdPerson_.SetActive (false);
				foreach (GameObject i in charcter_object) {
					i.SetActive (false);
				}
				foreach (GameObject i in Vehicle_Object) {
					i.SetActive (true);
				}
				Is_Player_Or_Vehicle = true;

				if (map_activeness) {

					MapON_Off ();

					map_activeness = false;
				}



				Debug.Log ("Vehicel selection");
				break;
			case "Jeep":
				// Jeep maps to VehicleNo 1, which MapON_Off turns into arrows 10-19.
				VehicleNo = 1;
				Jeep_Switch.SetActive (false);
				if (PlayerPrefs.GetInt ("GroundMode") == 1) {
					Player_Switch_.SetActive (true);
				}
				ThirdPerson_.SetActive (false);
				foreach (GameObject i in charcter_object) {
					i.SetActive (false);
				}
				foreach (GameObject i in Vehicle_Object) {
					i.SetActive (true);
				}
				Is_Player_Or_Vehicle = true;
				if (map_activeness) {

					MapON_Off ();

					map_activeness = false;
				}



				Debug.Log ("Vehicel selection");
				break;
			case "Bus":
				// Unlike the other cases, Player_Switch_ is shown here without checking
				// GroundMode.
				VehicleNo = 2;
				Truck_Switch.SetActive (false);
				Player_Switch_.SetActive (true);
				ThirdPerson_.SetActive (false);
				foreach (GameObject i in charcter_object) {
					i.SetActive (false);
				}
				foreach (GameObject i in Vehicle_Object) {
					i.SetActive (true);
				}
				Is_Player_Or_Vehicle = true;
				// For each child of Vehicle_ named Name_Value, the third-person player is parented
				// to Bus_ so it moves with it, placed at the position of Bus_'s first child and
				// given Bus_'s local rotation.
				foreach (Transform t in Vehicle_.transform) {
					if (t.gameObject.name.Equals (Name_Value)) {
						ThirdPerson_.transform.parent = Bus_.gameObject.transform;
						ThirdPerson_.transform.position = Bus_.gameObject.transform.GetChild (0).transform.position;
						ThirdPerson_.transform.localRotation = Bus_.gameObject.transform.localRotation;

					}

				}
				if (map_activeness) {

					MapON_Off ();

					map_activeness = false;
				}

				break;
			}
		} else {
			foreach (Transform t in Vehicle_.transform) {
				if (t.gameObject.name.Equals (Name_Value)) {

				}

			}
			// Exit reverses the entry: player and characters on, vehicle objects off, exit button
			// hidden; VehicleNo and map_activeness are left unchanged.
			ThirdPerson_.SetActive (true);
			foreach (GameObject i in charcter_object) {
				i.SetActive (true);
			}
			foreach (GameObject i in Vehicle_Object) {
				i.SetActive (false);
			}
			Is_Player_Or_Vehicle = false;
			Player_Switch_.SetActive (false);

			Debug.Log ("Vehicel No selection");

		}

	}

	public void MapON_Off()
	{


		// Looks up the scene's Levels_Objectives on each call; if none is found, the reference
		// cached by an earlier call is kept.
		if (FindObjectOfType<Levels_Objectives> ()) {
			levels_objectives_obj = FindObjectOfType<Levels_Objectives> ();
		}
		Debug.Log (levels_objectives_obj + ".........");
		Debug.Log (VehicleNo + "......");
		// Only the block for the current VehicleNo runs. Within it the flags are checked in level
		// order and each true flag calls Arrow_Object_On_Off, so if several are true the highest
		// level wins; for example Is_Jeep_Level3 gives 10 + (3 - 1) = arrow 12.
		if (VehicleNo == 1) {
			if (levels_objectives_obj.Is_Jeep_Level1) {
				Arrow_Object_On_Off (10);
				Objective_Text.GetComponent<Text>().text = "Go To Destination In Time!";

				Debug.Log ("Jeep Level1 objective");
			}
			if (levels_objectives_obj.Is_Jeep_Level2) {
				Debug.Log ("Entering");
				Arrow_Object_On_Off (11);
				Objective_Text.GetComponent<Text>().text = "Go To Destination In Time!";
				Debug.Log ("Jeep Level2 objective");
			}
			if (levels_objectives_obj.Is_Jeep_Level3) {
				Arrow_Object_On_Off (12);
				Objective_Text.GetComponent<Text>().text = "Go To Destination In Time!";

				Debug.Log ("Jeep Level3 objective");
			}
			if (levels_objectives_obj.Is_Jeep_Level4) {
				Arrow_Object_On_Off (13);
				Objective_Text.GetComponent<Text>().text = "Go To Destination In Time!";

				Debug.Log ("Jeep Level4 objective");
			}
            if (levels_objectives_obj.Is_Jeep_Level5)
            {
                Arrow_Object_On_Off(14);
                Objective_Text.GetComponent<Text>().text = "Go To Destination In Time!";
                Debug.Log("Jeep Level5 objective");
            }
            if (levels_objectives_obj.Is_Jeep_Level6)
            {
                Arrow_Object_On_Off(15);
                Objective_Text.GetComponent<Text>().text = "Go To Destination In Time!";
                Debug.Log("Jeep Level6 objective");
            }
            if (levels_objectives_obj.Is_Jeep_Level7)
            {
                Arrow_Object_On_Off(16);
                Objective_Text.GetComponent<Text>().text = "Go To Destination In Time!";
                Debug.Log("Jeep Level7 objective");
            }
            if (levels_objectives_obj.Is_Jeep_Level8)
            {
                Arrow_Object_On_Off(17);
                Objective_Text.GetComponent<Text>().text = "Go To Destination In Time!";
                Debug.Log("Jeep Level8 objective");
            }
            if (levels_objectives_obj.Is_Jeep_Level9)
            {
                Arrow_Object_On_Off(18);
                Objective_Text.GetComponent<Text>().text = "Go To Destination In Time!";
                Debug.Log("Jeep Level9 objective");
            }
            if (levels_objectives_obj.Is_Jeep_Level10)
            {
                Arrow_Object_On_Off(19);
                Objective_Text.GetComponent<Text>().text = "Go To Destination In Time!";
                Debug.Log("Jeep Level10 objective");
            }
        }
		// Truck levels 1-10 map to arrows 0-9, index = level - 1.
		if (VehicleNo == 0) {
			if (levels_objectives_obj.Is_Truck_Level1) {
				Arrow_Object_On_Off (0);
				Objective_Text.GetComponent<Text>().text = "Go To Destination In Time!";
				Debug.Log ("Truck Level1 objective");
			}
			if (levels_objectives_obj.Is_Truck_Level2) {
				Arrow_Object_On_Off (1);
				Objective_Text.GetComponent<Text>().text = "Go To Destination In Time!";
				Debug.Log ("Truck Level2 objective");
			}
			if (levels_objectives_obj.Is_Truck_Level3) {
				Arrow_Object_On_Off (2);
				Objective_Text.GetComponent<Text>().text = "Go To Destination In Time!";

				Debug.Log ("Truck Level3 objective");
			}
			if (levels_objectives_obj.Is_Truck_Level4) {
				Arrow_Object_On_Off (3);
				Objective_Text.GetComponent<Text>().text = "Go To Destination In Time!";

				Debug.Log ("Truck Level4 objective");
			}
            if (levels_objectives_obj.Is_Truck_Level5)
            {
                Arrow_Object_On_Off(4);
                Objective_Text.GetComponent<Text>().text = "Go To Destination In Time!";
                Debug.Log("Truck Level5 objective");
            }
            if (levels_objectives_obj.Is_Truck_Level6)
            {
                Arrow_Object_On_Off(5);
                Objective_Text.GetComponent<Text>().text = "Go To Destination In Time!";
                Debug.Log("Truck Level6 objective");
            }
            if (levels_objectives_obj.Is_Truck_Level7)
            {
                Arrow_Object_On_Off(6);
                Objective_Text.GetComponent<Text>().text = "Go To Destination In Time!";
                Debug.Log("Truck Level7 objective");
            }
            if (levels_objectives_obj.Is_Truck_Level8)
            {
                Arrow_Object_On_Off(7);
                Objective_Text.GetComponent<Text>().text = "Go To Destination In Time!";
                Debug.Log("Truck Level8 objective");
            }
            if (levels_objectives_obj.Is_Truck_Level9)
            {
                Arrow_Object_On_Off(8);
                Objective_Text.GetComponent<Text>().text = "Go To Destination In Time!";
                Debug.Log("Truck Level9 objective");
            }
            if (levels_objectives_obj.Is_Truck_Level10)
            {
                Arrow_Object_On_Off(9);
                Objective_Text.GetComponent<Text>().text = "Go To Destination In Time!";
                Debug.Log("Truck Level10 objective");
            }
        }
		// Tractor levels 1-10 map to arrows 20-29, index = 20 + level - 1.
		if (VehicleNo == 2) {
			if (levels_objectives_obj.Is_Tractor_Level1) {
				Arrow_Object_On_Off (20);
				Objective_Text.GetComponent<Text>().text = "Go To Destination In Time!";

				Debug.Log ("Tractor Level1 objective");
			}
			if (levels_objectives_obj.Is_Tractor_Level2) {
				Arrow_Object_On_Off (21);
				Objective_Text.GetComponent<Text>().text = "Go To Destination In Time!";
				Debug.Log ("Tractor Level2 objective");
			}
			if (levels_objectives_obj.Is_Tractor_Level3) {
				Arrow_Object_On_Off (22);
				Objective_Text.GetComponent<Text>().text = "Go To Destination In Time!";

				Debug.Log ("Tractor Level3 objective");
			}
			if (levels_objectives_obj.Is_Tractor_Level4) {
				Arrow_Object_On_Off (23);
				Objective_Text.GetComponent<Text>().text = "Go To Destination In Time!";
				Debug.Log ("Tractor Level4 objective");
			}
            if (levels_objectives_obj.Is_Tractor_Level5)
            {
                Arrow_Object_On_Off(24);
                Objective_Text.GetComponent<Text>().text = "Go To Destination In Time!";
                Debug.Log("Tractor Level5 objective");
            }
            if (levels_objectives_obj.Is_Tractor_Level6)
            {
                Arrow_Object_On_Off(25);
                Objective_Text.GetComponent<Text>().text = "Go To Destination In Time!";
                Debug.Log("Tractor Level6 objective");
            }
            if (levels_objectives_obj.Is_Tractor_Level7)
            {
                Arrow_Object_On_Off(26);
                Objective_Text.GetComponent<Text>().text = "Go To Destination In Time!";
                Debug.Log("Tractor Level7 objective");
            }
            if (levels_objectives_obj.Is_Tractor_Level8)
            {
                Arrow_Object_On_Off(27);
                Objective_Text.GetComponent<Text>().text = "Go To Destination In Time!";
                Debug.Log("Tractor Level8 objective");
            }
            if (levels_objectives_obj.Is_Tractor_Level9)
            {
                Arrow_Object_On_Off(28);
                Objective_Text.GetComponent<Text>().text = "Go To Destination In Time!";
                Debug.Log("Tractor Level9 objective");
            }
            if (levels_objectives_obj.Is_Tractor_Level10)
            {
                Arrow_Object_On_Off(29);
                Objective_Text.GetComponent<Text>().text = "Go To Destination In Time!";
                Debug.Log("Tractor Level10 objective");
            }
        }
	}


	public void Arrow_Object_On_Off( int index)
	{
		// Every arrow is set in one pass, with only the one at index active; an index outside
		// 0..Length-1 matches no element, so all arrows end up hidden while active_Index still
		// records it.
		active_Index = index;
		for (int i = 0; i < Arrow_Object.Length; i++) {
			Arrow_Object [i].SetActive (i == active_Index);
		}
	}

	/// <summary>
	/// Uses only arrows 0 and 1: tractor levels 1-5 and jeep level 1 choose arrow 0, jeep levels
	/// 3-5 choose arrow 1. Checks run in order, so a later true flag overrides an earlier one.
	/// </summary>
	public void Level_Targets(Levels_Objectives levels_Objects_Shifting)
	{
		if (levels_Objects_Shifting.Is_Tractor_Level1) {
			Debug.Log ("WOW Level1 tractor");
			Arrow_Object_On_Off (0);
		}
		if (levels_Objects_Shifting.Is_Tractor_Level2) {
			Debug.Log ("WOW Level2 tractor");
			Arrow_Object_On_Off (0);
		}
		if (levels_Objects_Shifting.Is_Tractor_Level3) {
			Debug.Log ("WOW Level3 tractor");
			Arrow_Object_On_Off (0);
		}
		if (levels_Objects_Shifting.Is_Tractor_Level4) {
			Debug.Log ("WOW Level4 tractor");
			Arrow_Object_On_Off (0);
		}
		if (levels_Objects_Shifting.Is_Tractor_Level5) {
			Debug.Log ("WOW Level5 tractor");
			Arrow_Object_On_Off (0);
		}
		if (levels_Objects_Shifting.Is_Jeep_Level1) {
			Debug.Log ("WOW Level1 jeeb2");
			Arrow_Object_On_Off (0);
		}
		// Jeep level 2 only logs and leaves the arrows as they were.
		if (levels_Objects_Shifting.Is_Jeep_Level2) {
			Debug.Log ("WOW Level7 jeeb2");
		}
		if (levels_Objects_Shifting.Is_Jeep_Level3) {
			Debug.Log ("WOW Level8 jeeb2");
			Arrow_Object_On_Off (1);

		}
		if (levels_Objects_Shifting.Is_Jeep_Level4) {
			Debug.Log ("WOW Level9 jeeb2");
			Arrow_Object_On_Off (1);

		}
		if (levels_Objects_Shifting.Is_Jeep_Level5) {
			Debug.Log ("WOW Level10 jeeb2");
			Arrow_Object_On_Off (1);

		}

    }
}
