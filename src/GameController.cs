/*
 * Runs the gameplay scene's flow and UI. At start it hides the crosshair and vehicle objects. It
 * also shows the objective dialog, switches between character and first-person control, and
 * handles pause, failure, time-out and completion. Each ending hides controls and then, through a
 * delayed coroutine, writes "LevelEnd" to PlayerPrefs and loads the LevelComplet scene; completion
 * also freezes the chosen car and adds 200 coins. The static Level_End flag and the static
 * Player_Updated_Info event are shared with other scripts, and subscribers receive "chrt" or "fps"
 * on each switch.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using System.Collections;

/// <summary>
/// Handler type for Player_Updated_Info; the string names the control mode.
/// </summary>
public delegate void Player_Info(string playerinfo);

public class GameController : MonoBehaviour {

    public GameObject Vehicle;
    public GameObject PauseDialogue;
    public GameObject MAinCanvas;
    public GameObject GeneralCanvas;
    public GameObject ObjectiveDialogue;
    public Button ObjectiveDialogue_Ok_Btn;
    public GameObject FailDialogue;
    public GameObject[] GeneralCanvas_Objects;

    public GameObject Jeep_Character;
    public Animation fade_Bg;
    public GameObject ThirdpersonPlayer_;

    

    public Image SwitchControl_Btn;
    private Button SwitchControl_Btn_Btn;
    public GameObject PlayerControl_Btn;
    public MapCanvasController mini_map;

    /// <summary>
    /// Set to true by LevelFailed, TimesUp and LevelCompleted and never reset in this class; being
    /// static, it keeps its value across scene reloads.
    /// </summary>
    public static bool Level_End = false;
    public SurvivalLevelsManager All_Levels;
    public GameObject Cross_Hair_Obj;
    public AudioClip deathSound;



    #region FPS_Only_Variables And Functions
    /// <summary>
    /// True while first-person control is active; SwitchControls flips it, so the inspector value
    /// decides which mode the first switch enters.
    /// </summary>
    public bool Is_Character_Or_FPs;

    /// <summary>
    /// Mirrors MAinCanvas visibility for Hide_Or_Display_Controlls; it starts false, so the first
    /// call shows the canvas.
    /// </summary>
    bool Controls_On_Off;

    int current_toturial_index;

    [HideInInspector]
    public bool reloading_time;

    /// <summary>
    /// Static, so the subscriber list belongs to the type rather than to this instance.
    /// </summary>
    public static event Player_Info Player_Updated_Info;

    public GameObject[] Vehicle_obj;
    #endregion


    #region For Parent Driving

    public SurvivalLevelsManager slm; 

    #endregion

    #region functions for Game Setting.

    public GameObject weartherBar;
    public GameObject groundBar;
    public GameObject settingBar;
    /// <summary>
    /// Makes the first showButtonClick play the setting bar forward; Start sets it.
    /// </summary>
    private bool firsttime;

    #endregion

    void Awake (){

        EnableObjectiveOk_Btn(true);
        
        // The Button is read from the same object as the Image so that LevelCompleted can disable
        // both.
        SwitchControl_Btn_Btn = SwitchControl_Btn.GetComponent<Button>();
        SwitchControl_Btn.enabled = true;
        SwitchControl_Btn_Btn.enabled = true;

    }

    // Use this for initialization
    void Start (){

        

        #region For FPS Only
        // Any inspector value is replaced by the object found under the spawned clone name, or by
        // null if there is none; with null, SwitchControls skips every crosshair step.
        Cross_Hair_Obj = GameObject.Find ("Crosshair(Clone)");

        if(Cross_Hair_Obj)
        {
            Cross_Hair_Obj.SetActive (false);
        }

        foreach(GameObject obj in Vehicle_obj)
        {
            obj.SetActive (false);
        }
        #endregion

        firsttime = true;

    }
	
	// Update is called once per frame
	void Update (){

	
	}

    #region All Tutorial_ Or_Objective Functions 
    public void Tutorial_Or_Objective_Dialogue  (){
    
        // The first run only records tutorial1 = 1 and keeps the dialog closed; later runs show
        // the objective dialog and hide the main controls.
        if(PlayerPrefs.GetInt("tutorial1") == 1)
        {
            ObjectiveDialogue.SetActive (true);
            MAinCanvas.SetActive (false);
            Debug.Log ("tutorial");
        }
        else
        {
            PlayerPrefs.SetInt("tutorial1",1);
            PlayerPrefs.Save();
            ObjectiveDialogue.SetActive (false);
        }



    }

    public void Toturial_Ok_Butten  (){


         ObjectiveDialogue.SetActive (true);
  
    }
    
    /// <summary>
    /// Closing the objective brings back every GeneralCanvas object, then switches control mode
    /// once and starts the fade.
    /// </summary>
    public void ObjectiveDialogueOk_Button_Click  (){
    
        ObjectiveDialogue.SetActive (false);

        foreach (GameObject obj in GeneralCanvas_Objects)
        {
            obj.SetActive (true);
        }
        SwitchControls ();
        FadeAnim ();
    }

    #endregion

    #region Butten's Functions
    public void LoadHome (){

        // Puts timeScale back to 1 before leaving, so the next scene does not keep an altered time
        // scale.
        Time.timeScale = 1f;
        SceneManager.LoadScene ("Home");
    }

    public void Refresh (){
        Time.timeScale = 1f;
        SceneManager.LoadScene ("GamePlay");
    }

    public void Resume  (){

        Time.timeScale = 1f;
        PauseDialogue.SetActive (false);

    }

    /// <summary>
    /// Shows ads and the pause dialog without touching timeScale; Resume sets it to 1.
    /// </summary>
    public void PauseAction  (){
        AdNetwork.Game_Over_Pause_Ads ();
        PauseDialogue.SetActive (true);
    }

    #endregion

    #region Game End Butten
    public void HideAllControls (){
    
        MAinCanvas.SetActive (false);
        GeneralCanvas.SetActive (false);
    }

    public void LevelFailed  (){
      
        HideAllControls ();
        FailDialogue.SetActive (true);
       // The message goes to the Text on the fail dialog's third child, so that child order must
       // hold.
       FailDialogue.transform.GetChild (2).GetComponent<Text>().text = "You Failed the Mission!!!";
		StartCoroutine(Delay ());
		Level_End = true;
    }

    public void LevelFailedWater  (){
    
        MAinCanvas.SetActive (false);
        mini_map.gameObject.SetActive (false);

        FailDialogue.SetActive (true);
       FailDialogue.transform.GetChild (1).GetComponent<Text>().text = "You Missed the Target!!!";
		StartCoroutine (Delay());
    }
    /// <summary>
    /// The level entry comes from the 1-based Level key, so Level 3 uses AllLevels[2], and its
    /// seventh child is hidden. The switch button is turned off as object, image and button before
    /// the timed finish starts.
    /// </summary>
    public void LevelCompleted  (){
        Level_End = true;

        SwitchControl_Btn.gameObject.SetActive (false);
        SwitchControl_Btn.enabled = false;
        SwitchControl_Btn_Btn.enabled = false;
        PlayerControl_Btn.SetActive (false);
		slm.AllLevels[PlayerPrefs.GetInt ("Level") - 1].gameObject.transform.GetChild (6).gameObject.SetActive(false);

		StartCoroutine (LevelCompleteDelay ());
    }
    public void TimesUp (){
    
        MAinCanvas.SetActive (false);
         GeneralCanvas.SetActive (false);
        FailDialogue.SetActive (true);
       FailDialogue.transform.GetChild (2).GetComponent<Text>().text = "Time's Up";
       Level_End = true;
		StartCoroutine(Delay ());
    }
     
    #endregion

    #region Next Objection Message Function

    public void NextObjective_Message_Display  (){

        ObjectiveDialogue.SetActive (true);

        ObjectiveDialogue.transform.GetChild (1).gameObject.SetActive (false);
        // Shows a fixed next-objective text, and Delay_for_Message closes the dialog again after 3
        // seconds.
        ObjectiveDialogue.transform.GetChild (0).transform.GetChild (1).GetComponent<Text>().text = "-> Drive Ambulance To Hospital!!!";

		StartCoroutine (Delay_for_Message());

    }

    #endregion
    #region FPS Functions

    public void Hide_Or_Display_Controlls  (){
    
        if(Controls_On_Off)
        {
            MAinCanvas.SetActive (false);
            Controls_On_Off = false;
        }
        else
        {
            MAinCanvas.SetActive (true);
            Controls_On_Off = true;
        }

    }

    /// <summary>
    /// The mini map is told only on the switch to "fps"; the event fires only when it has
    /// subscribers, and the crosshair follows the mode when it exists.
    /// </summary>
    public void SwitchControls  (){
    
        if(Is_Character_Or_FPs)
        {
            Is_Character_Or_FPs = false;
            if(Player_Updated_Info != null)
                Player_Updated_Info ("chrt");
            if(Cross_Hair_Obj)
            {
                Cross_Hair_Obj.SetActive (false);
            }
        }

        else
        {
            Is_Character_Or_FPs = true;
            mini_map.UpdatePlayer_Transform ("fps");
            if(Player_Updated_Info != null)
                Player_Updated_Info ("fps");
            if(Cross_Hair_Obj)
            {
                Cross_Hair_Obj.SetActive (true);
            }
            Debug.Log ("info" + Player_Updated_Info);
        }
    }
    public void LevelPositions (){
    
        switch (PlayerPrefs.GetInt ("Level"))
        {
            case 2:
            case 6:
            case 11:
            case 16:

               
                break;

            case 3:
            case 10:
            case 12:
            case 17:

              
                break;

            case 4:
            case 7:
            case 13:
            case 18:

             
                break;

            case 8:
            case 14:
            case 19:
            case 20:

              
                break;	

        }

    }

    public void FadeAnim() {
        fade_Bg.gameObject.SetActive (true);
        fade_Bg.Play ();
    }

    public void EnableObjectiveOk_Btn (bool val){

        ObjectiveDialogue_Ok_Btn.interactable = val;
    }
    #endregion


    #region Character_Void_Functions
    /// <summary>
    /// Plays the death clip only if both the clip and the level manager's AudioSource exist; four
    /// seconds later, failure is reported through LevelFailed.
    /// </summary>
    public void Character_Death (){
    
        ThirdpersonPlayer_.GetComponent<Animator>().SetTrigger ("die");

        HideAllControls ();

		if (deathSound != null && All_Levels.GetComponent<AudioSource> () != null)
			All_Levels.GetComponent<AudioSource> ().PlayOneShot (deathSound);

        StartCoroutine (Delay_for_Character_Death ());

    }
    #endregion

    #region Delays For Character

    IEnumerator Delay_for_Character_Death(){

        yield return new WaitForSeconds (4);
        LevelFailed ();
    }
    #endregion

    #region For Delay.

    IEnumerator Delay_for_Message  (){

        yield return new WaitForSeconds (3);
        ObjectiveDialogue.SetActive (false);

    }

    /// <summary>
    /// Shared end of the failure paths: after 2 seconds, LevelEnd is saved as GameOver and
    /// LevelComplet loads. WaitForSeconds counts scaled time.
    /// </summary>
    IEnumerator Delay ()
	{
		yield return new WaitForSeconds (2);
		PlayerPrefs.SetString ("LevelEnd", "GameOver");
		PlayerPrefs.Save ();
		SceneManager.LoadScene ("LevelComplet");
	}

	/// <summary>
	/// Timed completion: wait 2 s, freeze the car and hide controls, wait 2 s, show the message and
	/// save LevelEnd, wait 3 s, then add coins and load LevelComplet.
	/// </summary>
	IEnumerator LevelCompleteDelay ()
	{
        yield return new WaitForSeconds (2);

        #region if mission complete stoped the vehical.
        
        // SelectedCArs is an index within the mode's slice, so a child offset is added: 0 for mode
        // 1, 5 for mode 2, 14 for mode 3. For example, car 2 in mode 3 is Vehicle's child 16. A
        // kinematic rigidbody is no longer moved by physics.
        if (PlayerPrefs.GetInt ("mode") == 1) {
			Vehicle.transform.GetChild (PlayerPrefs.GetInt ("SelectedCArs")).GetComponent<Rigidbody> ().isKinematic = true;
		}
		else if (PlayerPrefs.GetInt ("mode") == 2) {
			Vehicle.transform.GetChild (PlayerPrefs.GetInt ("SelectedCArs")+5).GetComponent<Rigidbody> ().isKinematic = true;
		}
		else if(PlayerPrefs.GetInt("mode") == 3)
		{
			Vehicle.transform.GetChild (PlayerPrefs.GetInt ("SelectedCArs")+14).GetComponent<Rigidbody> ().isKinematic = true;
		}
		
        MAinCanvas.SetActive (false);

        foreach(GameObject obj in GeneralCanvas_Objects)
        {
            obj.SetActive (false);
        }

        yield return new WaitForSeconds (2) ;
        #endregion
       
		FailDialogue.SetActive (true);
       FailDialogue.transform.GetChild (2).GetComponent<Text>().text = "Mission Completed!!!";

		PlayerPrefs.SetString ("LevelEnd", "complete");
		PlayerPrefs.Save ();
        yield return new WaitForSeconds (3);

		// Each completion adds a flat 200 to TotalCoins, so 350 becomes 550.
		PlayerPrefs.SetFloat ("TotalCoins", 200+PlayerPrefs.GetFloat ("TotalCoins"));

        SceneManager.LoadScene ("LevelComplet");
    }
    #endregion

    #region Methods From Enviroment CS
    /// <summary>
    /// Flips the bar; activeInHierarchy is also false when a parent is hidden, and in that case the
    /// bar is set active.
    /// </summary>
    public void weartherButtonClick(){
		if (weartherBar.activeInHierarchy) {
			weartherBar.SetActive(false);
		} else {
			weartherBar.SetActive(true);
		}
	}

	public void groundButtonClick(){
		if (groundBar.activeInHierarchy) {
			groundBar.SetActive(false);
		} else {
			groundBar.SetActive(true);
		}
	}
	/// <summary>
	/// Closes both bars. The first call plays the setting bar forward; after that, the sign stored
	/// on the "SettingBar Animation" state's speed picks the clip. At 1 it plays "SettingBar1
	/// Animation" and stores -1; at -1 it plays the first clip again and stores 1.
	/// </summary>
	public void showButtonClick(){

		groundBar.SetActive(false);
		weartherBar.SetActive (false);

		if (firsttime) {
			settingBar.GetComponent<Animation>().Play ("SettingBar Animation");
			settingBar.GetComponent<Animation>()["SettingBar Animation"].speed = 1f;
			firsttime = false;
		}
		else if(settingBar.GetComponent<Animation>()["SettingBar Animation"].speed == 1f){
			settingBar.GetComponent<Animation>().Play ("SettingBar1 Animation");
			settingBar.GetComponent<Animation> () ["SettingBar Animation"].speed = -1f;
		}
		else if(settingBar.GetComponent<Animation> () ["SettingBar Animation"].speed == -1f){
			settingBar.GetComponent<Animation> ().Play ("SettingBar Animation");
			settingBar.GetComponent<Animation> () ["SettingBar Animation"].speed = 1f;
		}
	}
	#endregion

}
