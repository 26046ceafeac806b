/*
 * Counts down a per-level time limit shown on a UI Text on the same object, and ends the level at
 * zero. Start resets the "LevelEnd" and "timeUp" preferences and picks the minutes from the saved
 * "Level". Update then steps a seconds counter about once per second of game time. At 0 : 0 it
 * records a game over and calls TimesUp on the game controller.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections;

public class Timer : MonoBehaviour {
	float minutes;
	float seconds;
	float miliseconds;
	public GameController game_contr;
	// Use this for initialization
	void Start () {
		Time.timeScale = 1;

		// Clears the results left by a previous run before the countdown starts.
		PlayerPrefs.SetString("LevelEnd", string.Empty);
		PlayerPrefs.SetInt("timeUp", 0);
		PlayerPrefs.Save ();


		// Levels follow a repeating pattern of 5, 5, 6, 5 and 8 minutes up to level 30; any other
		// level leaves minutes at 0.
		switch (PlayerPrefs.GetInt("Level")) {
		case 1:
			minutes = 5;
			break;
		case 2:
			minutes = 5;
			break;
		case 3:
			minutes = 6;
			break;
		case 4:
			minutes = 5;
			break;
		case 5:
			minutes = 8;
			break;
		case 6:
			minutes = 5;
			break;
		case 7:
			minutes = 5;
			break;
		case 8:
			minutes = 6;
			break;
		case 9:
			minutes = 5;
			break;
		case 10:
			minutes = 8;
			break;
		case 11:
			minutes = 5;
			break;
		case 12:
			minutes = 5;
			break;
		case 13:
			minutes = 6;
			break;
		case 14:
			minutes = 5;
			break;
		case 15:
			minutes = 8;
			break;
		case 16:
			minutes = 5;
			break;
		case 17:
			minutes = 5;
			break;
		case 18:
			minutes = 6;
			break;
		case 19:
			minutes = 5;
			break;
		case 20:
			minutes = 8;
			break;
		case 21:
			minutes = 5;
			break;
		case 22:
			minutes = 5;
			break;
		case 23:
			minutes = 6;
			break;
		case 24:
			minutes = 5;
			break;
		case 25:
			minutes = 8;
			break;
		case 26:
			minutes = 5;
			break;
		case 27:
			minutes = 5;
			break;
		case 28:
			minutes = 6;
			break;
		case 29:
			minutes = 5;
			break;
		case 30:
			minutes = 8;
			break;
		}
	}

	// Update is called once per frame
	void Update () {
		// seconds starts at 0, so the first frame already rolls over and a 5-minute level shows 4
		// : 59 at once.
		if (miliseconds <= 0) {
			if (seconds <= 0) {
				minutes--;
				seconds = 59;
			} else if (seconds >= 0) {
				seconds--;
			}
			miliseconds = 100;
		}

		// The sub-second counter falls by 100 per second of scaled time, so a rollover comes about
		// once a second; at a delta of 0.02 s it loses 2 per frame.
		miliseconds -= 100 * Time.deltaTime;
		// Numbers are shown without padding, so five seconds reads as "4 : 5".
		gameObject.GetComponent<UnityEngine.UI.Text> ().text = string.Format ("{0} : {1}", minutes, seconds);

		// The condition holds on every frame while the count sits at 0 : 0, so the preferences are
		// saved and TimesUp is called on each of those frames.
		if (minutes == 0 && seconds == 0) {
            PlayerPrefs.SetString("LevelEnd", "GameOver");
            PlayerPrefs.SetInt("timeUp", 1);
            PlayerPrefs.Save ();
			game_contr.TimesUp ();
		}
	}

    IEnumerator TimesUp_Delay()
    {
        yield return new WaitForSeconds(3f);
    }
}
