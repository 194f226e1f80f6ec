/*
 * Runs the milk shop and the tanker unloading point by scene index, and refreshes the carried and
 * delivered counts on screen at each physics step. In delivery scenes, a slow vehicle loads
 * bottles at one per second up to MilkBottles_Required. In pickup scenes, it unloads the collected
 * bottles over ten seconds and completes the level. A tanker inside drains its gauge from the
 * level read on entry: to zero over ten seconds, or by 0.3 over five seconds in scenes 4 and 6.
 * Scene 10 saves the remaining clock and loads scene 11 instead of completing. MilkCustomer also
 * changes these counters.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class MilkManager : MonoBehaviour
{
	/// <summary>
	/// Set once loading or unloading finishes; after that the vehicle checks in OnTriggerStay and
	/// OnTriggerExit are skipped.
	/// </summary>
	public bool isFilled;
	public bool isEmpty;
	public float MilkBottles_Required;
	public int MilkBottles_Current;
	public int DropPointsLeft;
	/// <summary>
	/// Static, so it is shared by every MilkManager. Start resets it, so the value does not carry
	/// over from an earlier scene.
	/// </summary>
	public static int emptyCount;
	public float fillAmountTemp;
	public GameObject HouseDropPoints;
	public GameObject ShopDropPoints;
	private GameObject MilkLeft_Text;
	public GameObject HousesLeft_Text;
	public GameObject MilkFill_Slider;
	public GameObject TankFill_Slider;
	public float rate;
	public float ttime;
	// Use this for initialization
	void Start ()
	{
				emptyCount = 0;
				rate = 0;
				MilkLeft_Text = GameObject.Find ("MilkBottleNum");
				MilkFill_Slider = GameObject.Find ("FillSlider");
				HousesLeft_Text = GameObject.Find ("DropPoints_Num");
				MilkFill_Slider.SetActive (false);
		}
		void OnTriggerStay (Collider collide)
		{
		if (collide.gameObject.tag == "Vehicle" && !isFilled) {
						// The shop accepts speeds under 4 units per second, looser than the limit
						// of 2 used at customers.
						if (collide.gameObject.rigidbody.velocity.magnitude < 4f) {
								if (Application.loadedLevel == 1 || Application.loadedLevel == 3 || Application.loadedLevel == 7 || Application.loadedLevel == 11) {
										FillMilkShop ();
								}
								if (Application.loadedLevel == 5 || Application.loadedLevel == 9) {
										EmptyAtMilkShop ();
								}
						}
				}
				//emptyMilkTanker
				if (collide.gameObject.tag == "Tanker") {
						EmptyMilkTanker ();
				}

				
				
		}

		void OnTriggerExit (Collider collide)
		{
				// Hides the slider when the vehicle leaves before finishing. rate is kept, so
				// progress resumes on return.
				if (collide.gameObject.tag == "Vehicle" && !isFilled) {
						MilkFill_Slider.SetActive (false);
				}
				
		}

		void OnTriggerEnter (Collider collider)
		{
				if (collider.gameObject.tag == "Tanker") {
						// Saves the gauge level and restarts timing, so a partial drain in scenes
						// 4 and 6 starts from the current level.
						fillAmountTemp = TankFill_Slider.GetComponent<Image> ().fillAmount;
						rate = 0;
				}
		}

	IEnumerator Delay()
	{
		yield return new WaitForSeconds(3f);
		emptyCount++;
		Debug.Log (emptyCount);

	}
//Changing Objectives Coroutine
	
	IEnumerator ChangingObjectives ()
	{
		// The clock is saved before loading, so GameManager in scene 11 resumes the countdown from
		// this value.
		PlayerPrefs.SetFloat ("TempTimer", GameObject.Find ("GameManager").GetComponent<GameManager> ().Level_clockTime);
		yield return new WaitForSeconds (1f);
		Application.LoadLevel (11);
		
		
	}

		public void EmptyMilkTanker ()
		{
				rate += Time.deltaTime;
				if (Application.loadedLevel == 2 || Application.loadedLevel == 8 || Application.loadedLevel == 10) {
						// For example, after 4 seconds the gauge reads 0.6, and it reaches 0 at 10
						// seconds.
						TankFill_Slider.GetComponent<Image> ().fillAmount = Mathf.Lerp (1f, 0, rate / 10f);
						if (TankFill_Slider.GetComponent<Image> ().fillAmount == 0 && renderer.collider) {
				if(Application.loadedLevel ==10)
					{StartCoroutine("ChangingObjectives");}
				else
				{
								gameObject.collider.enabled = false;
				GameObject.Find ("GameManager").GetComponent<GameManager>().allowTimer=false;
								GameObject.Find ("GameManager").GetComponent<GameManager> ().StartCoroutine ("LevelComplete");
								}
						}
				}
				if (Application.loadedLevel == 4 || Application.loadedLevel == 6) {

						// Starting from 0.9, the gauge reads 0.75 after 2.5 seconds and 0.6 after
						// 5 seconds, where the clamp holds it.
						TankFill_Slider.GetComponent<Image> ().fillAmount = Mathf.Lerp (fillAmountTemp,fillAmountTemp-0.3f, rate / 5f);
						if (TankFill_Slider.GetComponent<Image> ().fillAmount == 0.7f && renderer.collider) {
								gameObject.collider.enabled = false;
								
								
						}
						if (TankFill_Slider.GetComponent<Image> ().fillAmount == fillAmountTemp - 0.3f && renderer.collider) {
								gameObject.collider.enabled = false;
								
								
						}
						// Once the gauge is at or below 0.1, this point closes and LevelComplete
						// starts.
						if (TankFill_Slider.GetComponent<Image> ().fillAmount <= 0.1f && renderer.collider) {
								gameObject.collider.enabled = false;
								GameObject.Find ("GameManager").GetComponent<GameManager> ().StartCoroutine ("LevelComplete");
						}

				}
		}

		public void FillMilkShop ()
		{
				MilkFill_Slider.SetActive (true);
				rate += Time.deltaTime;
				MilkFill_Slider.GetComponent<Slider> ().maxValue = MilkBottles_Required;
				// Because rate/Required is the Lerp input, the value equals rate until it is
				// clamped, so one bottle loads per second. With 4 required, 2.5 seconds gives 2
				// bottles after the int cast, and 4 seconds completes.
				MilkFill_Slider.GetComponent<Slider> ().value = Mathf.Lerp (0, MilkBottles_Required, rate / MilkBottles_Required);
				MilkBottles_Current = (int)MilkFill_Slider.GetComponent<Slider> ().value;
				if (MilkBottles_Current == MilkBottles_Required) {
						isFilled = true;
						renderer.enabled = false;
						MilkFill_Slider.SetActive (false);
				}

		}

		public void EmptyAtMilkShop ()
		{
				MilkFill_Slider.SetActive (true);
				rate += Time.deltaTime;
				if (Application.loadedLevel == 5) {
						
						MilkFill_Slider.GetComponent<Slider> ().maxValue = 10;
						// The int cast truncates, so at 9.5 seconds the value 0.5 becomes 0 and
						// the level completes before the full ten seconds.
						MilkFill_Slider.GetComponent<Slider> ().value = Mathf.Lerp (10, 0, rate / 10f);
						MilkBottles_Current = (int)MilkFill_Slider.GetComponent<Slider> ().value;
						if (MilkBottles_Current == 0) {
								isFilled = true;
								GameObject.Find ("GameManager").GetComponent<GameManager> ().StartCoroutine ("LevelComplete");
								
						}
				}
				if (Application.loadedLevel == 9) {
						
						MilkFill_Slider.GetComponent<Slider> ().maxValue = 8;
						// Eight bottles drain over ten seconds, 0.8 per second, with the same
						// truncation as scene 5.
						MilkFill_Slider.GetComponent<Slider> ().value = Mathf.Lerp (8, 0, rate / 10f);
						MilkBottles_Current = (int)MilkFill_Slider.GetComponent<Slider> ().value;
						if (MilkBottles_Current == 0) {
								isFilled = true;
				// The timer is stopped before completion, so the countdown cannot fail the level
				// during LevelComplete's two-second wait.
				GameObject.Find ("GameManager").GetComponent<GameManager>().allowTimer=false;
								GameObject.Find ("GameManager").GetComponent<GameManager> ().StartCoroutine ("LevelComplete");
								
						}
				}
				
		}
	void FixedUpdate ()
	{
				MilkLeft_Text.GetComponent<Text> ().text = MilkBottles_Current.ToString ();
				// With 3 delivered out of 4 required, this shows "3/4".
				HousesLeft_Text.GetComponent<Text> ().text = DropPointsLeft.ToString () + "/" + MilkBottles_Required.ToString ();
		}
}
