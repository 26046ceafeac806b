/*
 * Runs a car picker screen. Start cuts the scene's car objects and their matching unlock buttons
 * down to the slice for the saved "mode". SelectNext and SelectPrev then move one index through
 * that slice, showing one car and its button's parent at a time and hiding the arrow button at
 * each end. PlayBtn either saves the chosen car and loads the mode's level selection scene after a
 * short delay, or passes the click to the locked item's own Button_Click. All_Items and
 * Item_Buttons are used as parallel arrays, so entry i in one must belong to entry i in the other.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using System.Collections;
public class CarSelectionScript : MonoBehaviour {

	/// <summary>
	/// Goes_Career_Mode and Goes_Free_Mode set these to true, and nothing here sets them back; as
	/// statics they keep their value across scene loads.
	/// </summary>
	public static bool UseAccel;
	public static bool UseSteerr;

	public GameObject[] All_Items;
	/// <summary>
	/// Position of the shown car within All_Items after Start has narrowed it; SelectNext and
	/// SelectPrev keep it between 0 and Length - 1, and PlayBtn saves it.
	/// </summary>
	int Current_Item_Index ;

	public GameObject Loading_image;

	public Items_[] Item_Buttons;
	public GameObject UnlockDialogue,WatchVideo_Dialogue,NoVideo_Dialogue;
	public AudioClip ClickSound;

	public Button Forward_Btn, Reverse_Btn;
    public OrbitCamera orbit_camera;
    public Transform Temp_view;

	void Awake () {

		
	}
	// Use this for initialization
	void Start () {

		// A missing key reads as 0 and is replaced by 1, so the ground pickers in Enviroment start
		// with a mode they handle.
		if (PlayerPrefs.GetInt ("GroundMode") == 0) {
			PlayerPrefs.SetInt ("GroundMode", 1);
		}
		Current_Item_Index =0;

		// The picker starts at index 0, so there is nothing to go back to yet.
		Reverse_Btn.gameObject.SetActive (false);

		// Mode 1 keeps the five entries at original indices 9 to 13 and hides indices 0 to 9;
		// index 9 is hidden by the loop and then shown again as the new All_Items[0]. Both arrays
		// need at least 14 entries.
		if (PlayerPrefs.GetInt ("mode") == 1) {
			GameObject[] temp1 = new GameObject[5];
			Items_[] temp = new Items_[5];
			for (int i = 0; i < 5; i++) {
				temp1 [i] = All_Items [i+9];
				temp [i] = Item_Buttons [i+9];

			}
			for(int i =0;i<10;i++)
			{
				All_Items [i].SetActive (false);
			}
			All_Items = temp1;
			Item_Buttons = temp;
			All_Items[0].gameObject.SetActive(true);

			Item_Buttons [0].gameObject.transform.parent.gameObject.SetActive(true);

            orbit_camera.distance = 7.5f;
	 }

		else if (PlayerPrefs.GetInt ("mode") == 2) {
			GameObject[] temp1 = new GameObject[9];
			Items_[] temp = new Items_[9];
			for (int i = 0; i < 9; i++) {
				temp1 [i] = All_Items [i];
				temp [i] = Item_Buttons [i];

			}
			for(int i =9;i<10;i++)
			{
				All_Items [i].SetActive (false);
			}
			All_Items = temp1;
			Item_Buttons = temp;
			All_Items[0].gameObject.SetActive(true);

			Item_Buttons [0].gameObject.transform.parent.gameObject.SetActive(true);



	} 

		else if(PlayerPrefs.GetInt ("mode") == 3)
		{
			// Mode 3 keeps the six entries at indices 14 to 19 and hides 0 to 14, so index 14 is
			// hidden and then shown as the new first car; both arrays need at least 20 entries.
			// Any other mode value keeps the full arrays and shows nothing here.
			GameObject[] temp1 = new GameObject[6];
			Items_[] temp = new Items_[6];
			for (int i = 0; i < 6; i++) {
				temp1 [i] = All_Items [i+14];
				temp [i] = Item_Buttons [i+14];

			}
			for(int i =0;i<15;i++)
			{
				All_Items [i].SetActive (false);
			}
			All_Items = temp1;
			Item_Buttons = temp;
			All_Items[0].gameObject.SetActive(true);


			Item_Buttons [0].gameObject.transform.parent.gameObject.SetActive(true);



		}

	}//Start _end
	 


	public void SelectNext(){
		
		// With the five mode-1 cars, index 4 is the end: Forward_Btn is hidden there, and further
		// calls only close the dialogs and play the click.
		if (Current_Item_Index<All_Items.Length-1) {
		
			Current_Item_Index++;
			// The old car and its button panel are hidden and the new ones shown, so exactly one
			// pair stays visible.
			All_Items [Current_Item_Index - 1].gameObject.SetActive (false);
			All_Items [Current_Item_Index].gameObject.SetActive (true);

			Item_Buttons [Current_Item_Index].gameObject.transform.parent.gameObject.SetActive(true);
			Item_Buttons [Current_Item_Index-1].gameObject.transform.parent.gameObject.SetActive(false);
			Reverse_Btn.gameObject.SetActive (true);

			if (Current_Item_Index == All_Items.Length - 1) {
				Forward_Btn.gameObject.SetActive (false);
				Reverse_Btn.gameObject.SetActive (true);
			}

		}
		// Dialogs opened for the previous car are closed whether or not the index moved.
		UnlockDialogue.SetActive (false);
		WatchVideo_Dialogue.SetActive (false);
		NoVideo_Dialogue.SetActive (false);
		Click_Sound ();
		StartCoroutine(delay(Forward_Btn));

		Debug.Log ("current_Index" + Current_Item_Index);
	}

	public void SelectPrev(){

		if (Current_Item_Index >0) {
			Current_Item_Index--;

			All_Items [Current_Item_Index + 1].gameObject.SetActive (false);
			All_Items [Current_Item_Index].gameObject.SetActive (true);

			Item_Buttons [Current_Item_Index].gameObject.transform.parent.gameObject.SetActive(true);
			Item_Buttons [Current_Item_Index + 1].gameObject.transform.parent.gameObject.SetActive(false);
			// Unlike SelectNext, the half-second lock on the arrow button runs only when the index
			// actually moved.
			StartCoroutine(delay(Reverse_Btn));
			Forward_Btn.gameObject.SetActive (true);

			if (Current_Item_Index == 0) {
				Reverse_Btn.gameObject.SetActive (false);
				Forward_Btn.gameObject.SetActive (true);
			}

		}
		UnlockDialogue.SetActive (false);
		WatchVideo_Dialogue.SetActive (false);
		NoVideo_Dialogue.SetActive (false);
		Click_Sound ();
		Debug.Log ("current_Index" + Current_Item_Index);
	}

	/// <summary>
	/// Blocks input on the button for 0.5 s of scaled time, then allows it again.
	/// </summary>
	IEnumerator delay(Button obj)
	{
		obj.interactable = false;
		yield return new WaitForSeconds (0.5f);
		obj.interactable = true;

	}

	public void PlayBtn(){
		// Item_Status on the matching Items_ marks the car as usable; a locked car goes to that
		// item's Button_Click instead of starting play.
		if (Item_Buttons [Current_Item_Index].Item_Status) {
			// The saved index is the position within the mode's slice, not in the original arrays;
			// GameController.LevelCompleteDelay adds a per-mode offset when it reads it.
			PlayerPrefs.SetString ("SelectedCArs", All_Items [Current_Item_Index].gameObject.name);
			PlayerPrefs.SetInt ("SelectedCArs", Current_Item_Index);
			PlayerPrefs.Save ();

			Loading_image.SetActive (true);

			if (gameObject.GetComponent<AudioSource> () != null)
				gameObject.GetComponent<AudioSource> ().Stop ();

			Click_Sound ();
			All_Items [Current_Item_Index].gameObject.transform.parent.gameObject.SetActive (false);
			Debug.Log ("Current_Item_Index" + All_Items [Current_Item_Index].gameObject.name);
			StartCoroutine (delayLoadLEvel());
		} else {

			Debug.Log ("Not Availabe");
			Item_Buttons [Current_Item_Index].Button_Click ();
		}
	}

	/// <summary>
	/// After half a second it shows an AdMob interstitial and loads the level selection scene for
	/// the mode; any other mode value loads nothing, and the loading image stays up.
	/// </summary>
	IEnumerator delayLoadLEvel(){
		
		yield return new WaitForSeconds (0.5f);
		AdNetwork.showAdMobInterstitial ();
		if (PlayerPrefs.GetInt ("mode") == 1) {
			Debug.Log ("mode is 1");
			SceneManager.LoadScene ("LevelSelection3");	
		} 
		else if(PlayerPrefs.GetInt ("mode")==2) {
			Debug.Log ("mode is 2");
			SceneManager.LoadScene ("LevelSelection4");
		}
		else if(PlayerPrefs.GetInt ("mode")==3)
		{
			
			Debug.Log ("mode is 3");
			SceneManager.LoadScene ("LevelSelection5");
		}
	}

	//Free Mode
	public  void Goes_Free_Mode(){
		// LoadScene completes in a later frame, so the lines after it still run in this one.
		SceneManager.LoadScene ("Levels");
		Loading_image.SetActive (true);	
		UseSteerr = true;	
	}

	//Career Mode
	public  void Goes_Career_Mode(){
		UseAccel = true;
		SceneManager.LoadScene ("Levels");
		Loading_image.SetActive (true);
	}

	public  void Goes_Butten(){
		SceneManager.LoadScene ("Levels");	
		Loading_image.SetActive (true);
	}

	public void Back_Btn(){
		SceneManager.LoadScene ("Home");
	}
    public void Click_Sound()
    {
        // Needs a camera tagged MainCamera that carries an AudioSource.
        Camera.main.GetComponent<AudioSource>().PlayOneShot(ClickSound);
    }
}
