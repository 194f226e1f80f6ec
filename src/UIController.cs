/*
 * Drives the in-game HUD of a driving level. It shows and hides panels, pauses by setting
 * Time.timeScale to 0, stores a sound setting and level progress in PlayerPrefs, and loads scenes
 * by build index. Awake turns off the "Camera" audio listener and initialises ads. Start turns the
 * listener back on, and after three seconds DelaySound applies the saved sound value. The gear
 * buttons set isAccelerate, which HitGasDown copies into gearNo when the gas is pressed.
 */
using System.Collections;
using GssAdSdk;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.Advertisements;

using UnityEngine.Advertisements.Optional;

public class UIController : MonoBehaviour
{

    /// <summary>
    /// Gear direction: 1 for drive, 0 for neutral, -1 for reverse.
    /// </summary>
    public float isAccelerate;
    public bool isBraking;

    public GameObject UI_LevelObjective;
    public GameObject UI_MilkSlider;
    public GameObject UI_GearHandle;
    public GameObject UI_PauseButton;
    public GameObject UI_InGame;
    public GameObject UI_PausePanel;
    public GameObject UI_LevelCompletePanel;
    public GameObject UI_LevelFailedPanel;
    public GameObject UI_Camera;
    public GameObject UI_Dashboard;
    public GameObject MainCam;
    public GameObject soundSlider;

    public bool addstrue = false;

    [SerializeField]
    string gameID = "YOUR_UNITY_ADS_GAME_ID";

    public int camMode;

    public static float soundValue;

    void Awake() {

        MainCam = GameObject.Find ("Camera");
        MainCam.GetComponent<AudioListener> ().enabled = false;

        // The second argument passes false for the ads SDK's test mode.
        Advertisement.Initialize (gameID, false);

        addstrue = false;
    }
    public void ShowAd(string zone = "")
    {

        // If no ad is ready, the fallback interstitial is requested with "AdFail".
        if (Advertisement.isReady()) {

            Advertisement.Show ();
        } else {

            AlternateAdCall.CallInterstitialAd ("AdFail");
        }
    }

    void Start() {

        GssAdSdk.MelrovikAds.logScreen (Application.loadedLevelName);    

        // The Dashboard is looked up by name before it is hidden, because GameObject.Find does not
        // return inactive objects. CamChange later uses this stored reference.
        UI_Dashboard = GameObject.Find ("Dashboard");

        // Moves the dashboard 200 units down from its parent's centre.
        UI_Dashboard.GetComponent<RectTransform>().localPosition = new Vector3 (0, -200, 0);

        UI_Dashboard.SetActive(false);

        MainCam.GetComponent<AudioListener> ().enabled = true;


        // Sound defaults to 1 (on) when no setting has been stored yet.
        soundSlider.GetComponent<Slider> ().value = PlayerPrefs.GetInt ("Sound", 1);
        StartCoroutine ("DelaySound");
        //Set Timescale to normal
        Time.timeScale = 1;

        UI_Camera = GameObject.Find ("Camera2");

        isAccelerate = 0;
        isBraking = false;

        // Both result panels start at half size so the BounceIn tweens can grow them from 0.5 to
        // 1.
        UI_LevelFailedPanel.GetComponent<RectTransform> ().localScale = new Vector3 (0.5f, 0.5f, 0.5f);
        UI_LevelCompletePanel.GetComponent<RectTransform> ().localScale = new Vector3 (0.5f, 0.5f, 0.5f);

        UI_PauseButton.GetComponent<RectTransform> ().localScale = new Vector3 (1.5f, 1.5f, 1.5f);


        camMode = 0;

    }

    IEnumerator DelaySound() {

        // WaitForSeconds runs on scaled time, so a pause during these three seconds delays the
        // check.
        yield return new WaitForSeconds (3f);

        // Only the exact values 0 and 1 change the listener. Any other slider value leaves it as
        // it is.
        if (soundSlider.GetComponent<Slider> ().value == 0) {

            MainCam.GetComponent<AudioListener> ().enabled = false;
        }

        if (soundSlider.GetComponent<Slider> ().value == 1) {

            MainCam.GetComponent<AudioListener> ().enabled = true;
        }

    }




    void Update() {

    }

    public void CamChange() {

        // Switches camMode between 0 and 1 and shows the dashboard only in mode 1. Any other value
        // is left unchanged.
        if (camMode == 0) {


            camMode = 1;
          
            UI_Dashboard.SetActive (true);

           

        } else if (camMode == 1) {

            camMode = 0;

            UI_Dashboard.SetActive (false);
        }


    }
    public void PauseGame()
    {

        GameObject.Find ("Camera").GetComponent<AudioSource> ().Play ();

        // Does nothing when the game is already paused or frozen by a level-end panel.
        if (Time.timeScale == 1)
        {
            Time.timeScale = 0f;
            UI_InGame.SetActive(false);
            UI_PausePanel.SetActive(true);

            // The slider is found while it is still active and then hidden. ResumeGame uses this
            // reference to show it again.
            soundSlider = GameObject.Find ("SoundSlide");
            soundSlider.SetActive (false);

            UI_PauseButton.SetActive(false);
            UI_Camera.SetActive(false);

            TweenScale.Begin(UI_PausePanel, 1f, new Vector3 (1f, 1f, 1f)).method = UITweener.Method.BounceIn;

        }
    }

    public void BackToMM()
    {

        GameObject.Find ("Camera").GetComponent<AudioSource> ().Play ();

        Application.LoadLevel(0);
        // Setting the time scale after LoadLevel still takes effect, because the new scene loads
        // at the end of the frame.
        Time.timeScale = 1;
    }

    public void RestartRetry()
    {

        GameObject.Find ("Camera").GetComponent<AudioSource> ().Play ();


        Application.LoadLevel(Application.loadedLevel);
        Time.timeScale = 1;
    }

    public void ResumeGame()
    {

        GameObject.Find ("Camera").GetComponent<AudioSource> ().Play ();


        TweenScale.Begin(UI_PausePanel, 0.5f, new Vector3 (0.5f, 0.5f, 0.5f)).method = UITweener.Method.BounceOut;

        Time.timeScale = 1;

        // The cast truncates the value. For example, 0.7 is stored as 0 (off).
        PlayerPrefs.SetInt ("Sound", (int)soundSlider.GetComponent<Slider> ().value);


        UI_InGame.SetActive(true);
        soundSlider.SetActive(true);
        UI_PausePanel.SetActive(false);

        // Resets the panel to half size so the next PauseGame tween grows it again from 0.5.
        UI_PausePanel.GetComponent<RectTransform> ().localScale = new Vector3 (0.5f, 0.5f, 0.5f);
        UI_PauseButton.SetActive(true);
        UI_Camera.SetActive(true);

    }

    public void LevelComplete()
    {
        UI_InGame.SetActive(false);
        UI_PauseButton.SetActive(false);
        UI_LevelCompletePanel.SetActive(true);
        TweenScale.Begin(UI_LevelCompletePanel, 1f, new Vector3 (1f, 1f, 1f)).method = UITweener.Method.BounceIn;
        GameObject.Find ("Camera2").SetActive (false);


        Time.timeScale = 0;
        // Raises the count to the build index after this one, e.g. finishing scene 3 stores at least 4.
        PlayerPrefs.SetInt("LevelsUnlocked", Mathf.Max (PlayerPrefs.GetInt("LevelsUnlocked"), Application.loadedLevel + 1));
        if (addstrue == false) {
            addstrue = false;     
            ShowAd ();
        }
    }

    public void LevelFailed()
    {
        UI_InGame.SetActive(false);
        UI_PauseButton.SetActive(false);
        UI_LevelFailedPanel.SetActive(true);

        TweenScale.Begin(UI_LevelFailedPanel, 1f, new Vector3 (1f, 1f, 1f)).method = UITweener.Method.BounceIn;

        Time.timeScale = 0;

        GameObject.Find ("Camera2").SetActive (false);

        if (addstrue == false) {
            addstrue = false;     
            ShowAd();
        }

    }

    public void LoadNextLevel()
    {
        // Build index 11 is the last level, so finishing it loads scene 0, the same scene that
        // BackToMM opens.
        if (Application.loadedLevel == 11)
        {
            Application.LoadLevel(0);
        }
        else
        {
            Application.LoadLevel(Application.loadedLevel + 1);
        }
    }

    public float gearNo;
    public void HitGasDown()
    {
        // Takes a copy of the current gear when the gas is pressed. Changing gear while the gas is
        // held does not update gearNo until the next press.
        gearNo = isAccelerate;
    }

    public void HitGasUp()
    {
        gearNo = 0.0f;
    }

    public void Gear_Drive()
    {

        isAccelerate = 1;

        // The handle's Y position marks the gear: 75 for drive, -2 for neutral and -87 for
        // reverse.
        UI_GearHandle.GetComponent<RectTransform>().localPosition = new Vector3(26, 75, 0);
    }

    public void Gear_N()
    {

        isAccelerate = 0;

        UI_GearHandle.GetComponent<RectTransform>().localPosition = new Vector3(26, -2, 0);
    }

    public void Gear_Reverse()
    {
        isAccelerate = -1;

        UI_GearHandle.GetComponent<RectTransform>().localPosition = new Vector3(26, -87, 0);
    }

    public void isBrake(bool brake)
    {

        isBraking = brake;
    }

}
