/*
 * Intro scene controller: fades the camera in, then loads the GamePlay scene with the loading
 * screen shown, either on Skip or after 50 seconds.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections;

public class timeScale : MonoBehaviour {
	public GameObject SkipBtn;
    public GameObject Loading;
	// Use this for initialization
	void Start () {
		// WaitForSeconds runs on scaled time, so a time scale of 0 left by an earlier scene would
		// stop the 50-second delay from ever finishing.
		Time.timeScale = 1;
		iTween.CameraFadeAdd ();
		iTween.CameraFadeTo (1f, 1);
		iTween.CameraFadeFrom(1f, 1);
        StartCoroutine(delay());
    }
    IEnumerator delay()
    {
        yield return new WaitForSeconds(50);
        Skip();
    }

	public  void  Skip (){
		Time.timeScale = 1;
		iTween.CameraFadeAdd ();
		iTween.CameraFadeTo (1f, 1);
		iTween.CameraFadeFrom(1f, 1);
        this.Loading.SetActive(true);
        SceneManager.LoadScene("GamePlay");
	}
}
