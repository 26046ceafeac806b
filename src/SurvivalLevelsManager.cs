/*
 * Reads saved PlayerPrefs values to pick one level from AllLevels and one child of the vehicle
 * object, activates both, and places the player, vehicle and camera at that level's spawn children
 * according to GroundMode. Awake turns the camera first, then Start activates the level and
 * vehicle and hands the chosen vehicle's car controller to the dashboard on the player's first
 * Vehicle_Object. Level_wise_Targets takes a Levels_Objectives, sets the objective text from its
 * tractor, jeep or truck flags, shows its message and keeps it. GetIn and GetOut forward to the
 * RCCEnterExitCar on the activated vehicle, so they work only after ActivateLevels ran with a mode
 * of 1, 2 or 3.
 */
using UnityEngine;
using UnityEngine.UI;

public class SurvivalLevelsManager : MonoBehaviour
{

    /// <summary>
    /// Indexed by the saved Level minus one, so Level 1 is element 0; a saved Level of 0 or above
    /// the array length throws.
    /// </summary>
    public GameObject[] AllLevels;   // Assigning Array To Custom GameObject!

    public GameController game_Controller;
    // Assigning Game Dialogue Messages To UI Text//
    public Text ObjectiveDialogue_text;
    public Animation fade_Anim;//** Creating Referece of Fade In/Out Transition animation.
    /// <summary>
    /// Holds the last Levels_Objectives passed to Level_wise_Targets.
    /// </summary>
    private Levels_Objectives levels_objectives_obj;

    public AudioSource audio_;   // Creating Reference To Audio Source!
    public RectTransform Quest_Bg;
    public Text Objective_Text;

    public GameObject vehicle;
    public GameObject player;
    public GameObject playerCamera;
    private GameObject Active_vehicle;
    /// <summary>
    /// Taken from the activated vehicle; stays null when the saved mode is not 1, 2 or 3.
    /// </summary>
    private RCCEnterExitCar exit;

    public delegate void ObjectiveType_dele();
    public static event ObjectiveType_dele ObjectiveType_Name_Event;


    //**Aligning Camera With The Selected Level's Start Point.
    void Awake()
    {

        // GroundMode 1 uses level child 0 and GroundMode 2 uses child 3, the same children
        // ActivateLevels uses for the player's spawn, so the camera starts facing the player's
        // direction; any other value leaves the camera rotation unchanged.
        if(PlayerPrefs.GetInt("GroundMode") == 1)
        {
            playerCamera.transform.rotation = AllLevels[PlayerPrefs.GetInt("Level")-1].gameObject.transform.GetChild(0).rotation;
        }
        else if(PlayerPrefs.GetInt("GroundMode") == 2)
        {
            playerCamera.transform.rotation = AllLevels[PlayerPrefs.GetInt("Level")-1].gameObject.transform.GetChild(3).rotation;
        }
     
    }

    void Start()
    {
       // Start runs after every Awake, so the camera is already turned when the level and vehicle
       // are set up here.
       ActivateLevels ();
        
    }

    //**Activating Cars Acc....to Previous Settings.
    public void ActivateLevels(){
        
        // SelectedCArs plus an offset picks the vehicle child: mode 1 adds nothing, mode 2 adds 5
        // and mode 3 adds 14. For example, mode 2 with SelectedCArs 2 activates child 7. If mode
        // is not 1, 2 or 3, no vehicle is activated and Active_vehicle stays null, so binding the
        // dashboard below throws.
        if (PlayerPrefs.GetInt("mode")==1) {
            // Activating Vehicle Which Player Selected previously (like -->  no 1 to no 5).
             vehicle.transform.GetChild (PlayerPrefs.GetInt ("SelectedCArs")).gameObject.SetActive (true);
            Active_vehicle = vehicle.transform.GetChild (PlayerPrefs.GetInt ("SelectedCArs")).gameObject;
            exit = Active_vehicle.GetComponent<RCCEnterExitCar> ();
        }
        else if (PlayerPrefs.GetInt("mode")==2) {
            // Activating Vehicle Which Player Selected previously (like -->  no 6 to no 10).
            vehicle.transform.GetChild (PlayerPrefs.GetInt ("SelectedCArs")+5).gameObject.SetActive (true);
            Active_vehicle = vehicle.transform.GetChild (PlayerPrefs.GetInt ("SelectedCArs")+5).gameObject;
            exit = Active_vehicle.GetComponent<RCCEnterExitCar> ();
           
        } 
        else if (PlayerPrefs.GetInt("mode")==3) {

            //**Making Sure Mode selected was truck!
             vehicle.transform.GetChild (PlayerPrefs.GetInt ("SelectedCArs")+14).gameObject.SetActive (true);
            Active_vehicle = vehicle.transform.GetChild (PlayerPrefs.GetInt ("SelectedCArs")+14).gameObject;
            exit = Active_vehicle.GetComponent<RCCEnterExitCar> ();
          

        }
        // The dashboard reads the controller of the vehicle activated above.
        player.GetComponent<Vehicle_Shift> ().Vehicle_Object [0].GetComponent<RCC_DashboardInputs>().currentCarController = Active_vehicle.GetComponent<RCC_CarControllerV3> ();
        // Only the selected level is switched on; the other entries keep whatever active state the
        // scene gave them.
        AllLevels[PlayerPrefs.GetInt("Level")-1].gameObject.SetActive(true);
        // Ground mode 1 places the player at child 0 and the vehicle parent at child 1. Moving the
        // parent carries the activated child with it.
        if(PlayerPrefs.GetInt("GroundMode") == 1)
        {
            player.transform.position = AllLevels[PlayerPrefs.GetInt("Level")-1].gameObject.transform.GetChild(0).position;
            player.transform.rotation = AllLevels[PlayerPrefs.GetInt("Level")-1].gameObject.transform.GetChild(0).rotation;
            vehicle.transform.position = AllLevels[PlayerPrefs.GetInt("Level")-1].gameObject.transform.GetChild(1).position;
            vehicle.transform.rotation = AllLevels[PlayerPrefs.GetInt("Level")-1].gameObject.transform.GetChild(1).rotation;
        }
        else if(PlayerPrefs.GetInt("GroundMode") == 2)
        {
            // Ground mode 2 uses children 3 and 4 instead of 0 and 1.
            player.transform.position = AllLevels[PlayerPrefs.GetInt("Level")-1].gameObject.transform.GetChild(3).position;
            player.transform.rotation = AllLevels[PlayerPrefs.GetInt("Level")-1].gameObject.transform.GetChild(3).rotation;
            vehicle.transform.position = AllLevels[PlayerPrefs.GetInt("Level")-1].gameObject.transform.GetChild(4).position;
            vehicle.transform.rotation = AllLevels[PlayerPrefs.GetInt("Level")-1].gameObject.transform.GetChild(4).rotation;
            // Only in ground mode 2, the level's child 6 is moved to the position of its child 5.
            AllLevels[PlayerPrefs.GetInt("Level")-1].gameObject.transform.GetChild(6).position = AllLevels[PlayerPrefs.GetInt("Level")-1].gameObject.transform.GetChild(5).position;
        }
     
    }


     /////////////**********Creating Reference To Customized Level**************///////////
    public void Level_wise_Targets(Levels_Objectives levels_Objects){

        // The three checks are separate ifs, not else-ifs: if flags from several groups are set,
        // the later check wins, so truck text overrides jeep and jeep overrides tractor. If no
        // flag is set, Objective_Text keeps its earlier text.
        if (levels_Objects.Is_Tractor_Level1 || levels_Objects.Is_Tractor_Level2
                || levels_Objects.Is_Tractor_Level3 || levels_Objects.Is_Tractor_Level4 
                || levels_Objects.Is_Tractor_Level5 || levels_Objects.Is_Tractor_Level6 
                || levels_Objects.Is_Tractor_Level7 || levels_Objects.Is_Tractor_Level8 
                || levels_Objects.Is_Tractor_Level9 || levels_Objects.Is_Tractor_Level10) {

            Objective_Text.GetComponent<Text> ().text ="Find And Drive Tractor!";
            Debug.Log ("Tractor Survival");
        }

        if (levels_Objects.Is_Jeep_Level1 || levels_Objects.Is_Jeep_Level2
            || levels_Objects.Is_Jeep_Level3 || levels_Objects.Is_Jeep_Level4 
            || levels_Objects.Is_Jeep_Level5 || levels_Objects.Is_Jeep_Level6 
            || levels_Objects.Is_Jeep_Level7 || levels_Objects.Is_Jeep_Level8 
            || levels_Objects.Is_Jeep_Level9 || levels_Objects.Is_Jeep_Level10) {

            Objective_Text.GetComponent<Text> ().text ="Find And Drive Jeep!";
            Debug.Log ("Jeep Survival");
        }

        if (levels_Objects.Is_Truck_Level1 || levels_Objects.Is_Truck_Level2
            || levels_Objects.Is_Truck_Level3 || levels_Objects.Is_Truck_Level4 
            || levels_Objects.Is_Truck_Level5 || levels_Objects.Is_Truck_Level6 
            || levels_Objects.Is_Truck_Level7 || levels_Objects.Is_Truck_Level8 
            || levels_Objects.Is_Truck_Level9 || levels_Objects.Is_Truck_Level10) {

            Objective_Text.GetComponent<Text> ().text ="Find And Drive Truck!";
            Debug.Log ("Truck Survival");
        }

       
        levels_objectives_obj = levels_Objects;
        // The level's message is shown whichever vehicle group matched, including when none did.
        ObjectiveDialogue_text.text = levels_Objects.msg;
    }

    public void GetIn(){
        // Throws if ActivateLevels found no vehicle, because exit is still null then.
        exit.GetIn ();
    }

    public void GetOut(){
        // Same dependency on exit as GetIn.
        exit.GetOut ();
    }

}
