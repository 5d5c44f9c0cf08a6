/*
 * Stages a scripted crash. Start looks up scene objects by name and hides the main camera,
 * controls, news text and parking area. The first collision with a Car2-tagged object switches to
 * the accident camera, plays the crash sound and stops the race sound. Timed Invoke calls then
 * show the news after 3 seconds, and 2 seconds later ChangeControls restores the main camera and
 * controls.
 */
using UnityEngine;

public class CarAccident : MonoBehaviour {

	GameObject accidentSound,MainCamera,
			   AccidentCamera,CarCamera,Controls,
			   NewsText,CarRaceSound,ParkingArea;
	/// <summary>
	/// Set on the first Car2 hit so that later collisions don't restart the sequence.
	/// </summary>
	private bool isAccident;

	// Use this for initialization
	void Start () {
		isAccident=false;

		accidentSound=GameObject.Find("AccidentSound");
		MainCamera=GameObject.Find("Main Camera");
		AccidentCamera=GameObject.Find("AccidentCamera");
		Controls=GameObject.Find("Helicopter Controls");
		CarCamera=GameObject.Find("CarCamera");
		CarRaceSound=GameObject.Find("CarRaceSound");
		NewsText=GameObject.Find("NewsText");
		ParkingArea=GameObject.Find("park animation");

		if(AccidentCamera!=null){
		AccidentCamera.SetActive(false);
		}
		MainCamera.SetActive(false);
		Controls.SetActive(false);
		NewsText.SetActive(false);
		ParkingArea.SetActive(false);
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnCollisionEnter(Collision other)
	{
		if (other.collider.tag.Equals ("Car2") && !isAccident) {
			Accident();
		}
	}

	void Accident(){
		isAccident = true;
		accidentSound.audio.Play ();
		if(AccidentCamera!=null){
			AccidentCamera.SetActive (true);
		}
		CarCamera.SetActive (false);
		CarRaceSound.audio.Stop ();
		Invoke ("ShowAccidentZoom", 3.0f);
	}

	void ShowAccidentZoom(){
		NewsText.SetActive(true);

		Invoke ("ChangeControls", 2.0f);
	}
	public void ChangeControls(){
		
		ParkingArea.SetActive(true);
	
		if(AccidentCamera!=null){
			AccidentCamera.SetActive (false);
		}
		
		MainCamera.SetActive(true);

		Controls.SetActive(true);
		NewsText.SetActive(false);
		
	}
}
