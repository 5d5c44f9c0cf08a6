/*
 * Runs a four-vehicle showroom. The left and right buttons move a 1-to-4 index around a ring, and
 * each step shows one model with its stat sprite. BusStatus reads the stored unlock flag to show a
 * lock, a buy button and a price. Buying goes through a confirm dialog or a not-enough-cash
 * dialog, which hides the arrows and lock controls until it is closed. A confirmed purchase
 * deducts the price from the stored cash and marks the vehicle unlocked. Selecting an unlocked
 * vehicle, or vehicle 1, stores its number under SelectedBus and loads level selection.
 */
using UnityEngine;
using UnityEngine.UI;

public class BusSelectionScriptNew : MonoBehaviour {

	public Animator MainCamera;
	public Text cashText;
	public GameObject BuyButton,Locked;
	/// <summary>
	/// Prices cover vehicles 2 to 4 only: vehicle n's price is at index n-2, so vehicle 3 costs
	/// busPrices[1].
	/// </summary>
	public int[] busPrices;
	public Text BusPriceText;
	public GameObject BuyDialog,NotEnoughCashDialog;
	public GameObject leftButton,rightButton;
	/// <summary>
	/// Index of the shown vehicle, 1 to 4. Start sets it to 1, and the wrap-around in the arrow
	/// handlers keeps it in range.
	/// </summary>
	private int currentBus;
	public GameObject bike1,bike2,bike3,bike4;
	public Sprite Stat1;
	public Sprite Stat2;
	public Sprite Stat3;
	public Sprite Stat4;
	public Image Statimg;
	// Use this for initialization
	void Start () {
		currentBus = 1;

		cashText.text = "$ "+PlayerPrefs.GetInt ("UserCash");

		HighLightSelectedBike (currentBus);
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Turns on one of the four models, turns the other three off and swaps the stat sprite to
	/// match. A number outside 1 to 4 changes nothing.
	/// </summary>
	void HighLightSelectedBike(int bikeno){
		if (bikeno == 1) {
			bike1.SetActive (true);
			bike2.SetActive (false);
			bike3.SetActive (false);
			bike4.SetActive (false);
			Statimg.sprite=Stat1;
				
				}
		else if (bikeno == 2) {
			bike2.SetActive (true);
			bike1.SetActive (false);
			bike3.SetActive (false);
			bike4.SetActive (false);
			Statimg.sprite=Stat2;
			
		}
		else if (bikeno == 3) {
			bike3.SetActive (true);
			bike2.SetActive (false);
			bike1.SetActive (false);
			bike4.SetActive (false);
			Statimg.sprite=Stat3;
			
		}
		else if (bikeno == 4) {
			bike4.SetActive (true);
			bike2.SetActive (false);
			bike3.SetActive (false);
			bike1.SetActive (false);
			Statimg.sprite=Stat4;
			
		}
	}

	public void rightButtonClicked(){

	
		// Highlights the previous vehicle before currentBus is updated, so the mapping is from the
		// old index: 1 wraps to 4, and any other n shows n-1.
		if (currentBus == 1) {
			HighLightSelectedBike(4);
		}
		else if (currentBus == 2) {
			HighLightSelectedBike(1);
		}
		else if (currentBus == 3) {
			HighLightSelectedBike(2);
		}
		else if (currentBus == 4) {
			HighLightSelectedBike(3);
		}

		if (currentBus == 1) {
			currentBus = 4;

		} else {
			currentBus--;
		}
		BusStatus (currentBus);
	
	}

	public void LeftButtonClicked(){
		MainCamera.speed=1f;
		// Mirror of rightButtonClicked that steps forward: 4 wraps to 1, and any other n becomes
		// n+1.
		if (currentBus == 1) {
			HighLightSelectedBike(2);
		}
		else if (currentBus == 2) {
			HighLightSelectedBike(3);
		}
		else if (currentBus == 3) {
			HighLightSelectedBike(4);
		}
		else if (currentBus == 4) {
			HighLightSelectedBike(1);
		}

		if (currentBus == 4) {
			
			currentBus = 1;
		} else {
			currentBus++;
		
				}
	
		BusStatus (currentBus);
	
	}

	private void BusStatus(int busNumber){
		// Vehicles 2 to 4 read a Bus{n}Status flag, where 0 (the PlayerPrefs default) means locked
		// and 1 means bought. Any other stored value leaves the lock, buy button and price as they
		// were.
		if (busNumber != 1) {
						int status = PlayerPrefs.GetInt ("Bus" + busNumber + "Status");
						if (status == 0) {
								Locked.SetActive (true);
								BuyButton.SetActive (true);
								BusPriceText.text = "$ " + busPrices [busNumber - 2];
						} else if (status == 1) {
								Locked.SetActive (false);
								BuyButton.SetActive (false);
								BusPriceText.text = string.Empty;
						}
				} else if (busNumber == 1) {
						Locked.SetActive (false);
						BuyButton.SetActive (false);
						BusPriceText.text = string.Empty;

				}
		}

	public void BuyButtonClicked(){
	
		int cashInHand = PlayerPrefs.GetInt ("UserCash");
	
		// Only reached for locked vehicles 2 to 4. Either dialog also hides the arrows, so the
		// shown vehicle cannot change while a dialog is open.
		if (cashInHand >= busPrices [currentBus - 2]) {
			BuyDialog.SetActive (true);
			HideLockedButtons();
		
		} else {
			NotEnoughCashDialog.SetActive (true);
			HideLockedButtons();
		}
	}

	private void HideLockedButtons(){
		BuyButton.SetActive (false);
		Locked.SetActive (false);
		leftButton.SetActive (false);
		rightButton.SetActive (false);
	}

	private void ShowLockedButtons(){
		BuyButton.SetActive (true);
		Locked.SetActive (true);
		leftButton.SetActive (true);
		rightButton.SetActive (true);
	}

	public void OkButtonNotEnoughCash(){
	
		NotEnoughCashDialog.SetActive (false);
		ShowLockedButtons ();
	}

	

	public void NoButtonClickedBuyDialog(){
		BuyDialog.SetActive (false);
		ShowLockedButtons ();
	}

	public void YesButtonClickedBuyDialog(){
		BuyDialog.SetActive (false);
		leftButton.SetActive (true);
		rightButton.SetActive (true);

		// Marks the vehicle bought, then deducts its price. Locked and BuyButton stay hidden from
		// HideLockedButtons, which fits the unlocked state. Example: 5000 cash and a 3000 price
		// leave 2000 stored and shown.
		PlayerPrefs.SetInt ("Bus" + currentBus + "Status",1);

		int cashInHand = PlayerPrefs.GetInt ("UserCash");

		cashInHand -= busPrices [currentBus - 2];

		PlayerPrefs.SetInt ("UserCash", cashInHand);

		cashText.text = "$ "+cashInHand;
	}

	public void SelectButtonClicked(){
		int status = PlayerPrefs.GetInt ("Bus" + currentBus + "Status");
		// Vehicle 1 needs no status flag. Any other vehicle that is not bought opens the purchase
		// flow instead of loading.
		if(status == 1 || currentBus == 1)
		{	
			PlayerPrefs.SetInt ("SelectedBus", currentBus);
			Application.LoadLevel ("LevelSelection");
		}
		else
			BuyButtonClicked();
		}

	public void backbuttonclicked(){
		Application.LoadLevel ("MainMenu");
	}
}
