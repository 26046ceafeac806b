/*
 * Stores the chosen vehicle mode in PlayerPrefs and, after a short pause, loads the next scene for
 * it. A button press plays the click sound, writes its number as "mode", then starts a coroutine
 * that waits half a second before loading: numbers 1 to 3 all open the same garage scene, and 4
 * opens a separate level-selection scene.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class ModeSelection : MonoBehaviour
{
    public AudioClip clickSound;

    public GameObject loadingImage;
    private RaycastHit hit;
    private Ray myRay;
    public GameObject[] Buttons;
    public GameObject Jeep_modes;
    public int unlocking_no;
    int levelNum = 1;
    void Awake()
    {

    }
    // Use this for initialization
    void Start()
    {
        if (PlayerPrefs.GetInt("mode") == 0)
            PlayerPrefs.SetInt("mode", 1);


        PlayerPrefs.SetInt("mode", 2);
    }

    public void Back_Butten()
    {
        SceneManager.LoadScene("Home");
    }

    public void myBtnUpFunctions(int btn)
    {
        Camera.main.GetComponent<AudioSource>().PlayOneShot(clickSound);

        // Written at once, before the wait, so the value is saved even though the scene changes
        // only later; the mission screen reads this key to choose its unlock counter.
        PlayerPrefs.SetInt("mode", btn);

        StartCoroutine(delay(btn));
    }
    IEnumerator delay(int btn)
    {
        yield return new WaitForSeconds(0.5f); 

        // Any number other than 1 to 4 loads no scene and leaves the player here.
        if (btn == 1)
        {
            Debug.Log("mode is 1");
            SceneManager.LoadScene("Garage_demo_01");

        }
        else if (btn == 2)
        {
            Debug.Log("mode is 2");
            SceneManager.LoadScene("Garage_demo_01");

        }
        else if (btn == 3)
        {
            Debug.Log("mode is 3");
            SceneManager.LoadScene("Garage_demo_01");

        }
        else if (btn == 4)
        {
            SceneManager.LoadScene("LevelSelection4");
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
    public void BackButton_OnClickListener()
    {
        loadingImage.SetActive(true);
        SceneManager.LoadScene("MAinMenu");
    }

}
