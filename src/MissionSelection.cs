/*
 * Shows which missions are open for the current vehicle mode and starts the chosen one. Start
 * reads "mode" from PlayerPrefs, picks that mode's unlock counter, and hides the lock overlay on
 * that many buttons. A button press checks its number against the same counter, stores it as
 * "Level" and loads GamePlay, while the back handlers load other scenes.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class MissionSelection : MonoBehaviour
{

    public AudioClip clickSound;

    public GameObject loadingImage;
    private RaycastHit hit;
    private Ray myRay;
    public GameObject[] Buttons;
    /// <summary>
    /// Count of open missions for the current mode; a mode other than 1, 2 or 3 leaves the
    /// Inspector value in place.
    /// </summary>
    public int unlocking_no;
    int levelNum = 1;
	void Awake(){

	}
    // Use this for initialization
    void Start()
    {
        if (PlayerPrefs.GetInt("mode") == 1)
        {

            // GetInt returns 0 for a missing key, so the first visit in this mode stores 1 and the
            // first mission is always open.
            if (PlayerPrefs.GetInt("unlocking_truck_pref") == 0)
            {

                PlayerPrefs.SetInt("unlocking_truck_pref", 1);
                unlocking_no = PlayerPrefs.GetInt("unlocking_truck_pref");

            }
            else
            {

                unlocking_no = PlayerPrefs.GetInt("unlocking_truck_pref");
            }
        }
        else if (PlayerPrefs.GetInt("mode") == 2)
        {
            if (PlayerPrefs.GetInt("unlocking_jeep_pref") == 0)

            {
                PlayerPrefs.SetInt("unlocking_jeep_pref", 1);
                unlocking_no = PlayerPrefs.GetInt("unlocking_jeep_pref");

            }
            else
            {
                unlocking_no = PlayerPrefs.GetInt("unlocking_jeep_pref");
            }
        }
        else if (PlayerPrefs.GetInt("mode") == 3)
        {
            if (PlayerPrefs.GetInt("unlocking_tractor_pref") == 0)
            {
                PlayerPrefs.SetInt("unlocking_tractor_pref", 1);
                unlocking_no = PlayerPrefs.GetInt("unlocking_tractor_pref");

            }
            else
            {
                unlocking_no = PlayerPrefs.GetInt("unlocking_tractor_pref");
            }
        }
        // Buttons must hold at least unlocking_no entries; with a counter of 3, buttons 0 to 2
        // lose their lock overlay.
        unlockLevels(unlocking_no);

        Debug.Log("mode on level is" + PlayerPrefs.GetInt("mode"));

    }

    public void Back_Butten()
    {
		AdNetwork.Chartboost_Interstitial_Show ();
        SceneManager.LoadScene("ModeSelection");
    }

    /// <summary>
    /// Button numbers run on across modes: mode 1 compares them directly, mode 2 subtracts 10 and
    /// mode 3 subtracts 20 before comparing with its own counter. For example, in mode 2 with a
    /// counter of 3, button 13 gives 3 &gt;= 3 and loads, while button 14 gives 3 &gt;= 4, matches
    /// no branch, and the press does nothing.
    /// </summary>
    public void myBtnUpFunctions(int btn)
    {
            if (PlayerPrefs.GetInt("unlocking_truck_pref") >= btn&& PlayerPrefs.GetInt("mode")==1)
            {
            Debug.Log("ssss");
            Camera.main.GetComponent<AudioSource>().PlayOneShot(clickSound);

            // The full button number, not the offset one, is stored and flushed to disk before the
            // scene change.
            PlayerPrefs.SetInt("Level", btn);
            PlayerPrefs.Save();
                loadingImage.SetActive(true);
                SceneManager.LoadScene("GamePlay");
                Debug.Log("Button---Level_No." + btn);
        }
            else if (PlayerPrefs.GetInt("unlocking_jeep_pref") >= btn-10 && PlayerPrefs.GetInt("mode") == 2)
            {
            Debug.Log("ffffff");
            Camera.main.GetComponent<AudioSource>().PlayOneShot(clickSound);

                PlayerPrefs.SetInt("Level", btn);
            PlayerPrefs.Save();
                loadingImage.SetActive(true);
                SceneManager.LoadScene("GamePlay");
                Debug.Log("Button---Level_No." + PlayerPrefs.GetInt("Level"));
            }
            else if (PlayerPrefs.GetInt("unlocking_tractor_pref") >= btn - 20 && PlayerPrefs.GetInt("mode") == 3)
            {
            Debug.Log("aaa");
            Camera.main.GetComponent<AudioSource>().PlayOneShot(clickSound);

            PlayerPrefs.SetInt("Level", btn);
            PlayerPrefs.Save();
                loadingImage.SetActive(true);
                SceneManager.LoadScene("GamePlay");
                Debug.Log("Button---Level_No." + btn);
            }
    }

    private void myBtnDownFunctions(RaycastHit mhit)
    {
    }


    void levelSelect(int level)
    {
        levelNum = level + 1; // because levels starts from 0.
        Debug.Log("(levelSelect)Level Number " + levelNum + " is Clicked ");
    }

    private void unlockLevels(int num)
    {
        //Opening Specific Level
        for (int a = 0; a < num; a++)
        {
            Buttons[a].transform.GetChild(0).gameObject.SetActive(false);
        }
    }
    public void BackButton_OnClickListener()//for back press button
    {
        loadingImage.SetActive(true);
        SceneManager.LoadScene("MAinMenu");
    }
}
