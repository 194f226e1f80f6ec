/*
 * Acts as a delivery or pickup point whose behaviour depends on the scene index. In delivery
 * scenes, a slow vehicle inside fills a slider over three seconds; then one bottle moves from the
 * shop's stock to its delivered count and the point hides. When the delivered count reaches the
 * shop's required count, LevelComplete starts. In pickup scenes, entering the point collects a
 * bottle. A tanker staying inside fills the tank gauge over ten seconds, then unlocks the shop
 * colliders and, in some scenes, the timer. The MilkManager on the MilkShop object holds the
 * counters that both scripts update.
 */
using UnityEngine;
using UnityEngine.UI;

public class MilkCustomer : MonoBehaviour
{

	public bool isReceived;
	public GameObject MilkShop;
	public GameObject MilkDrop_Slider;
	public GameObject TankFill_Slider;
	public GameObject CustomerMapMark;
	/// <summary>
	/// Seconds of contact summed across frames. It is never reset here, so leaving and re-entering
	/// the trigger resumes progress.
	/// </summary>
	public float rate;
	public GameObject GameManager;
	// Use this for initialization
	void Start ()
	{
		MilkShop = GameObject.Find ("MilkShop");
		GameManager = GameObject.Find ("GameManager");
	}
	
	void OnTriggerStay (Collider collide)
	{
		if (collide.gameObject.tag == "Vehicle") {
						if (Application.loadedLevel == 1 || Application.loadedLevel == 3 || Application.loadedLevel == 11 || Application.loadedLevel == 7) {
								Debug.Log (collide.gameObject.rigidbody.velocity.magnitude);
								// A speed below 2 units per second counts as stopped.
								if (collide.gameObject.rigidbody.velocity.magnitude < 2f) {
										MilkReceived ();
								}
						}

						

				}

		if (collide.gameObject.tag == "Tanker") {
						MilkTank_Fill ();
				}
	}

	/// <summary>
	/// Pickups use Enter rather than Stay; the renderer check in BottlesPicked stops a bottle from
	/// being counted twice.
	/// </summary>
	void OnTriggerEnter (Collider collide)
	{
				if (collide.gameObject.tag == "Vehicle") {
						if (Application.loadedLevel == 5 || Application.loadedLevel == 9) {
								BottlesPicked ();
						}
				}

				
		}
	public void MilkTank_Fill ()
	{

		TankFill_Slider.SetActive (true);
		gameObject.GetComponent<ParticleEmitter> ().enabled = true;
		rate += Time.deltaTime;
		// For example, after 5 seconds inside the gauge reads 0.5. Lerp clamps its input, so at 10
		// seconds it is exactly 1.
		TankFill_Slider.GetComponent<Image> ().fillAmount = Mathf.Lerp (0, 1f, rate / 10f);
		// This collider is disabled inside the block, so the completion steps run only once.
		if (TankFill_Slider.GetComponent<Image> ().fillAmount == 1 & gameObject.collider.enabled) {
			gameObject.GetComponent<ParticleEmitter> ().emit = false;
			gameObject.collider.enabled = false;
			if(Application.loadedLevel==4 || Application.loadedLevel ==6)
			{
				// Scenes 4 and 6 have three shops to unlock.
				GameObject.Find("MilkShop").collider.enabled=true;
				GameObject.Find("MilkShop2").collider.enabled=true;
				GameObject.Find("MilkShop3").collider.enabled=true;
			}
			else
			{
			MilkShop.collider.enabled = true;
			if(Application.loadedLevel==8 || Application.loadedLevel ==10)
				{
						GameManager.GetComponent<GameManager>().allowTimer=true;
				}

			GameObject.FindGameObjectWithTag("Tanker").GetComponent<CollisionCheck>().enabled=true;
			}
			
				}
	}


		public void BottlesPicked ()
		{
				// A hidden renderer marks a bottle that was already collected.
				if (renderer.enabled) {
			if(Application.loadedLevel==9)
				{GameManager.GetComponent<GameManager>().allowTimer=true;}
				MilkShop.GetComponent<MilkManager> ().DropPointsLeft++;
				// In pickup scenes DropPointsLeft counts collected bottles, and
				// MilkBottles_Current mirrors it as the load carried.
				MilkShop.GetComponent<MilkManager> ().MilkBottles_Current = MilkShop.GetComponent<MilkManager> ().DropPointsLeft;
				renderer.enabled = false;
				CustomerMapMark.SetActive (false);
				// The shop opens after 10 bottles in scene 5 or 8 in scene 9, the values
				// EmptyAtMilkShop counts down from.
				if (MilkShop.GetComponent<MilkManager> ().DropPointsLeft == 10 && Application.loadedLevel == 5) {
						MilkShop.collider.enabled = true;
				}
				if (MilkShop.GetComponent<MilkManager> ().DropPointsLeft == 8 && Application.loadedLevel == 9) {
						MilkShop.collider.enabled = true;
				}
				}
		}
	


		public void MilkReceived ()
		{
				// With no stock left in the shop, the delivery does not progress.
				if (MilkShop.GetComponent<MilkManager> ().MilkBottles_Current > 0) {
						MilkDrop_Slider.SetActive (true);
						rate += Time.deltaTime;
						MilkDrop_Slider.GetComponent<Slider> ().maxValue = 4.0f;
						// Lerp clamps rate/3 at 1, so the value reaches exactly 4 after three
						// seconds; at 1.5 seconds it reads 2.
						MilkDrop_Slider.GetComponent<Slider> ().value = Mathf.Lerp (0, 4f, rate / 3f);
						if (MilkDrop_Slider.GetComponent<Slider> ().value == 4 && renderer.enabled) {
								MilkShop.GetComponent<MilkManager> ().DropPointsLeft++;
								MilkShop.GetComponent<MilkManager> ().MilkBottles_Current--;
								renderer.enabled = false;
								collider.enabled = false;
								MilkDrop_Slider.SetActive (false);
								if (Application.loadedLevel != 7) {
										CustomerMapMark.SetActive (false);
								}
								// The level completes when the delivered count equals the shop's
								// required count.
								if (MilkShop.GetComponent<MilkManager> ().DropPointsLeft == MilkShop.GetComponent<MilkManager> ().MilkBottles_Required) {
										GameObject.Find ("GameManager").GetComponent<GameManager> ().StartCoroutine ("LevelComplete");
								}
						}
				}


		}




	// Update is called once per frame
	void Update ()
	{
	}
}
