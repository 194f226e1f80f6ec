/*
 * Sets up each scene by its build index: it places the player vehicle, sets the milk slider range,
 * records the furthest level reached and runs an optional countdown. Update ticks the countdown
 * through LevelTimer while allowTimer is set, and starts LevelFailed once less than one second
 * remains. Other scripts turn allowTimer on or off and start LevelComplete by name. Scene 11
 * resumes the clock that the milk shop saves under "TempTimer" before it loads that scene.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class GameManager : MonoBehaviour
{
	public GameObject UIController;
	public Vector3 SpawnPosition;
	public float SpawnAngle;
	public GameObject[] Vehicles;
	public bool isParked;
	public float Level_clockTime;
	public bool allowTimer;
	public GameObject Camera2;

	// Use this for initialization
	void Start ()
	{

		// Scene 11 continues a timed run, so the remaining time is read from PlayerPrefs and the
		// countdown starts at once.
		if (Application.loadedLevel == 11) {
			Level_clockTime = PlayerPrefs.GetFloat("TempTimer");
			allowTimer = true;
		}
		if (Application.loadedLevel == 10) {
			Camera2.SetActive(false);
				}
		// LevelsUnlocked only grows: entering scene 4 with 3 stored writes 4, and the main menu
		// enables that many level buttons. Scene 11 is excluded.
		if (Application.loadedLevel != 11 && Application.loadedLevel > PlayerPrefs.GetInt("LevelsUnlocked"))
				{
						PlayerPrefs.SetInt("LevelsUnlocked",Application.loadedLevel);
						Debug.Log(PlayerPrefs.GetInt("LevelsUnlocked"));
				}
		/*Initializing positions and angles of the vehicle according to the level */
		if (Application.loadedLevel == 1) {
			Vehicles [2].transform.position = SpawnPosition;
			Vehicles [2].transform.eulerAngles = new Vector3 (0f, SpawnAngle, 0f);
			UIController.GetComponent<UIController> ().UI_MilkSlider.GetComponent<Slider> ().maxValue = 4.0f;
		}
		if (Application.loadedLevel == 0) {
			Vehicles [0].transform.position = SpawnPosition;
			Vehicles [0].transform.eulerAngles = new Vector3 (0f, SpawnAngle, 0f);
			UIController.GetComponent<UIController> ().UI_MilkSlider.GetComponent<Slider> ().maxValue = 4.0f;
		}
		if (Application.loadedLevel == 2) {
			Vehicles [0].transform.position = SpawnPosition;
			Vehicles [0].transform.eulerAngles = new Vector3 (0f, SpawnAngle, 0f);
			UIController.GetComponent<UIController> ().UI_MilkSlider.GetComponent<Slider> ().maxValue = 7.0f;
		}
		
		UIController = GameObject.Find ("UIController");
		StartCoroutine ("GameInitializing");
	}
	//Coroutine to Initialize the game stuff like timer counter and parking stuff
	public IEnumerator GameInitializing ()
	{
				// Scene 11 skips the objective banner and clears isParked at once. Other scenes
				// show the banner for three seconds, shrink it over one second, then hide it.
				if (Application.loadedLevel == 11) {
						isParked = false;
				}
			else
				{
		yield return new WaitForSeconds (3f);
		isParked = false;
		TweenScale.Begin (UIController.GetComponent<UIController> ().UI_LevelObjective, 1f, new Vector3 (0f, 0f, 0f)).method=UITweener.Method.BounceOut;
		yield return new WaitForSeconds (1f);
		UIController.GetComponent<UIController> ().UI_LevelObjective.SetActive (false);
				}

	}
//coroutine to check Level Complete
	public IEnumerator LevelComplete ()
	{
		yield return new WaitForSeconds (2f);
		isParked = true;
		UIController.GetComponent<UIController> ().LevelComplete ();

	}
//coroutine to check Level Failed
	public IEnumerator LevelFailed ()
	{
		// Clearing the timer before the wait stops the countdown from running during the two
		// seconds before the failure screen.
		allowTimer = false;
		yield return new WaitForSeconds (2f);
		UIController.GetComponent<UIController> ().LevelFailed ();

	}
	//timer function
	public void LevelTimer ()
	{
		// The clock stops decreasing at zero. For example, 125.4 seconds is truncated to 125,
		// giving 125 % 60 = 5 seconds and 125 / 60 = 2 minutes, shown as 02:05.
		if (Level_clockTime > 0) {
			Level_clockTime -= Time.deltaTime;
		}
		int seconds = (int)Level_clockTime % 60;
		int minutes = (int)Level_clockTime / 60;
		Debug.Log ("Minutes:" + minutes + " Seconds:" + seconds);
		// Only scenes 8 to 11 write the timer text.
		if (Application.loadedLevel == 8 || Application.loadedLevel == 9 || Application.loadedLevel == 10 || Application.loadedLevel == 11) {
			GameObject.Find ("TimerText").GetComponent<Text> ().text = minutes.ToString ("00") + ":" + seconds.ToString ("00");
		}
			
	}
	
	// Update is called once per frame
	void Update ()
	{
		if (allowTimer) {
			LevelTimer();
			// Below one second the display already reads 00:00, so the level fails at that point.
			if (Level_clockTime < 1) {
				StartCoroutine ("LevelFailed");
				allowTimer = false;
			}
		}


	}
	
}
