/*
 * Runs the main menu: the rate prompt, the exit confirmation opened by Escape or the quit button,
 * external store pages, and navigation to the showroom and to level selection.
 */
using UnityEngine;

public class MainMenuScriptNew : MonoBehaviour {
	public GameObject MainMenuButtons,ads;
	public GameObject RateUsDialog,ExitDialog;
	// Use this for initialization
	void Awake(){
		AddsCalling.SplasAds ();
	}

	void Start () {
		RateUsDialog.SetActive(false);
		ExitDialog.SetActive (false);
		MainMenuButtons.SetActive (true);

		// The counter starts at 1 and grows on each menu load. The prompt shows on the 3rd, 6th,
		// 9th load and so on, until the like button sets AlreadyRated.
		int RateDLShowCount = PlayerPrefs.GetInt("ShowRateDialog",1);
		int isUserRated = PlayerPrefs.GetInt ("AlreadyRated");
		if((isUserRated==0) && (RateDLShowCount%3==0))
		{
			ShowRateDialog();
		}
		RateDLShowCount ++;
		PlayerPrefs.SetInt("ShowRateDialog",RateDLShowCount);
	}
	
	// Update is called once per frame
	void Update () {

		if (Input.GetKeyDown (KeyCode.Escape)) {
			ShowExitDialog();		
		}
	}

	public void ShowRateDialog(){
		RateUsDialog.SetActive(true);
		MainMenuButtons.SetActive(false);
	}

	public void LikeButtonClicked(){
		PlayerPrefs.SetInt ("AlreadyRated", 1);
		RateUsDialog.SetActive(false);
		MainMenuButtons.SetActive(true);
		Application.OpenURL ("https://play.google.com/store/apps/details?id=com.example.heligame");
	}
	
	public void LaterButtonClicked(){

		RateUsDialog.SetActive(false);
		MainMenuButtons.SetActive(true);
	}

	public void ShowExitDialog(){
		
		MainMenuButtons.SetActive (false);
		ExitDialog.SetActive (true);
	
	}

	public void YesButtonClicked(){
		 
		Application.Quit ();

	}

	public void NoButtonClicked(){
		MainMenuButtons.SetActive(true);
		ExitDialog.SetActive(false);
	}

	public void QuitButtonClicked(){
		ShowExitDialog ();
	}

	public void ShowRoomButtonClicked(){
		
		Application.LoadLevel ("BusSelection");
	}
	
	public void DrivebuttonClicked(){
		// The first Drive press, while ACU is still 0, activates the ads object and sets the flag.
		// Every later press shows an interstitial instead.
		if (PlayerPrefs.GetInt ("ACU") == 0) {
			ads.SetActive (true);	
			PlayerPrefs.SetInt ("ACU", 1);
		} 
		else {
			AdMediator.showInterstitial();
		}
		Application.LoadLevel ("LevelSelection");
	}

	
	public void MoreAppsButtonClicked(){
		Application.OpenURL ("https://play.google.com/store/apps/developer?id=Example+Studio");
	}

	public void ExitPlayButtonClicked(){
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.othergame");
		}

}
