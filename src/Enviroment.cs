/*
 * Handles taps on the weather, ground and ground-mode tiles. Each picker takes a 1-based number,
 * checks the tile's Items_ unlock status, saves the choice to PlayerPrefs and swaps the tile to a
 * highlight sprite. It also restores the previously highlighted tile to its own sprite. The
 * privous fields hold the last choice and its original sprite for each picker, with 0 meaning
 * nothing has been chosen yet.
 */
using UnityEngine;
using UnityEngine.UI;

public class Enviroment : MonoBehaviour {

	public GameObject[] Item_Weather,Item_Ground,Item_Mode;
	public Sprite[] Image_Weather,Image_Ground,Image_Mode;
	public GameObject unlockDialogue;

	private int privousGround,privousGround1,privousWeather,privousMode;
	private Sprite  privousGroundImage,privousGroundImage1, privousWeatherImage, privousModeImage;

	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void selectGround(int g){
		Debug.Log("ground");

		// Ground mode 1 uses tiles 0 to 2 and mode 2 uses tiles 3 to 5 for the same g of 1 to 3.
		// For example, g = 2 is index 1 in mode 1 and index 4 in mode 2; both use the highlight
		// Image_Ground[g - 1].
		if (PlayerPrefs.GetInt("GroundMode")==1) {

			if (Item_Ground [g - 1].GetComponent<Items_>().Item_Status) {
				unlockDialogue.SetActive (false);
				// Putting the earlier tile's own sprite back first keeps the highlight on a single
				// tile.
				if (privousGround > 0) {
					Item_Ground [privousGround - 1].GetComponent<Image> ().sprite = privousGroundImage;
				}

				privousGround = g;
				// The tile's sprite has to be stored before it is replaced so it can be restored
				// later.
				privousGroundImage = Item_Ground [g - 1].GetComponent<Image> ().sprite;
				Item_Ground [g - 1].GetComponent<Image> ().sprite = Image_Ground [g - 1];

				PlayerPrefs.SetInt ("Ground", g);

			} else {
				Item_Ground [g - 1].GetComponent<Items_> ().Button_Click ();
			}

		}
		else if(PlayerPrefs.GetInt("GroundMode")==2){
			Debug.Log (g);
			if (Item_Ground [g + 2].GetComponent<Items_>().Item_Status) {
				unlockDialogue.SetActive (false);
				if (privousGround1 > 0) {
					Item_Ground [privousGround1 + 2].GetComponent<Image> ().sprite = privousGroundImage1;
				}

				privousGround1 = g;
				privousGroundImage1 = Item_Ground [g + 2].GetComponent<Image> ().sprite;
				Item_Ground [g + 2].GetComponent<Image> ().sprite = Image_Ground [g - 1];

				PlayerPrefs.SetInt ("Ground", g);

			} else {
				Item_Ground [g + 2].GetComponent<Items_> ().Button_Click ();
			}

		}
	}
		
	public void selectWeather(int w){
		Debug.Log("weather");

		if (Item_Weather [w - 1].GetComponent<Items_>().Item_Status) {
			unlockDialogue.SetActive (false);
			if (privousWeather > 0) {
				Item_Weather [privousWeather - 1].GetComponent<Image> ().sprite = privousWeatherImage;
			}

			privousWeather = w;
			privousWeatherImage = Item_Weather [w - 1].GetComponent<Image> ().sprite;
			Item_Weather [w - 1].GetComponent<Image> ().sprite = Image_Weather [w - 1];

			PlayerPrefs.SetInt ("Weather", w);

		} else {
			Item_Weather [w - 1].GetComponent<Items_> ().Button_Click ();
		}
	}


	

	/// <summary>
	/// Saves the mode, resets Ground to 1 and enables that mode's three tiles; tiles of the other
	/// mode are left as they are. The mode tiles then get the same highlight swap as the other
	/// pickers.
	/// </summary>
	public void selectGroundMode(int m){
		PlayerPrefs.SetInt("GroundMode",m);
		PlayerPrefs.SetInt("Ground",1);

		if(m==1){
			Item_Ground[0].SetActive(true);
			Item_Ground[1].SetActive(true);
			Item_Ground[2].SetActive(true);

		}
		else if(m==2){
			Item_Ground[3].SetActive(true);
			Item_Ground[4].SetActive(true);
			Item_Ground[5].SetActive(true);
		}

		if (privousMode > 0) {
				Item_Mode [privousMode - 1].GetComponent<Image> ().sprite = privousModeImage;
			}

		privousMode = m;
		privousModeImage = Item_Mode [m - 1].GetComponent<Image> ().sprite;
		Item_Mode [m - 1].GetComponent<Image> ().sprite = Image_Mode [m - 1];

	}
}
