/*
 * Drives the main menu: it switches between the main and level-selection panels, opens external
 * pages, and loads the chosen scene after a short animated transition. On start it enables one
 * level button for each level recorded under "LevelsUnlocked", the count that GameManager raises
 * as scenes are entered.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class MainMenuController : MonoBehaviour
{
	public GameObject MainPanel;
	public GameObject LevelSelectionPanel;
	public GameObject[] LevelsButton;
	public GameObject LoadingSplash;
	public GameObject[]LockSprites;
	private int MaxLevelsUnlocked;
	public int soundCheck;
		public void PrivacyPolicy()
		{
				Application.OpenURL ("http://studio.example/privacy.html");
		}
	// Use this for initialization
	void Start ()
	{
				GssAdSdk.MelrovikAds.logScreen (Application.loadedLevelName);
		if (soundCheck == 0) {
			
				}
		if (soundCheck == 1) {
			
				}

		GameObject.Find ("Camera").GetComponent<AudioListener> ().enabled = true;
		// With nothing saved this defaults to 0, so only buttons already interactable in the scene
		// can be used. The stored count must not exceed the length of LevelsButton.
		MaxLevelsUnlocked = PlayerPrefs.GetInt ("LevelsUnlocked", 0);
		for (int i = 0; i < MaxLevelsUnlocked; i++) {
						LevelsButton[i].GetComponent<Button> ().interactable = true;
				}

	}
	
	// Update is called once per frame
	void Update ()
	{

	}
		

	public void Play ()
	{
		gameObject.GetComponent<AudioSource> ().Play ();
		MainPanel.SetActive (false);
		LevelSelectionPanel.SetActive (true);
	}
	public void More (){
				gameObject.GetComponent<AudioSource> ().Play ();
				Application.OpenURL ("https://play.google.com/store/apps/developer?id=Example+Studio");
		}
		public void Rate ()
		{ 
				gameObject.GetComponent<AudioSource> ().Play ();
				Application.OpenURL ("https://play.google.com/store/apps/details?id=com.example.milkvan");
		}
	public void BackToMainPanel ()
	{
		gameObject.GetComponent<AudioSource> ().Play ();
		LevelSelectionPanel.SetActive (false);
		MainPanel.SetActive (true);
		// Resets the panel scale, which the tween in LoadParticularLevel shrinks to zero.
		LevelSelectionPanel.GetComponent<RectTransform> ().localScale = new Vector3(0.75f,0.75f,0.75f);
	}
	public void LoadParticularLevel (int levelNo)
	{
		gameObject.GetComponent<AudioSource> ().Play ();
		// WaitForSeconds in LoadingLevel runs on scaled time and would never finish at a time
		// scale of zero, so normal time is restored first.
		Time.timeScale = 1;
		MainPanel.SetActive (false);
		TweenScale.Begin (LevelSelectionPanel, 1f, new Vector3 (0f, 0f, 0f)).method=UITweener.Method.BounceOut;
		// The coroutine is started by name, with the level number passed as its single argument.
		StartCoroutine ("LoadingLevel", levelNo);
			
	}

	IEnumerator LoadingLevel (int lvlNo)
	{
		// The one-second wait matches the panel's one-second shrink tween before the loading
		// splash appears.
		yield return new WaitForSeconds (1f);
		LoadingSplash.SetActive (true);
		LevelSelectionPanel.SetActive (false);
		
		
		Application.LoadLevel (lvlNo);
	}

		

}
