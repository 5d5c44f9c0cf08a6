/*
 * Runs the landing zone. While the Player-tagged object stays inside this trigger, a progress bar
 * fills; leaving the trigger resets it. A full bar parks the helicopter and hands over to the
 * anchor cameras. Start finds every object by name before hiding the later ones, since
 * GameObject.Find only returns active objects.
 */
using UnityEngine;

public class HelicopterParkingScript : MonoBehaviour {
	private GameObject parkingBar;
	private GameObject parkingBg;
	private bool isInParkingArea,isParked;
	private GameObject HeliCopter;
	private GameObject MainCamera,AnchorCamera,CameraMan,Anchor,AnchorParking;
	public GameObject[] controlsAnchor;
	
	// Use this for initialization
	void Start () {
		isParked=false;
		isInParkingArea=false;
		parkingBg = GameObject.Find ("ParkingBg");
		parkingBar=GameObject.Find("parkingbar");
		HeliCopter=GameObject.Find("Helipcopter");
		MainCamera=GameObject.Find("Main Camera");
		AnchorCamera=GameObject.Find("AnchorCamera");
		CameraMan=GameObject.Find("CameraMan");
		Anchor=GameObject.Find("AnchorGirl");
		AnchorParking=GameObject.Find("AnchorParking");

		AnchorCamera.SetActive(false);
		parkingBg.SetActive(false);
		CameraMan.SetActive(false);
		Anchor.SetActive(false);
		AnchorParking.SetActive(false);
	}
	
	// Update is called once per frame
	void Update () {

		if (isInParkingArea && isParked==false && parkingBar.transform.localScale.x <0.8f) {
				// Grows the bar's x scale by 0.4 per second, so an empty bar reaches the 0.8
				// threshold after about 2 seconds inside the zone.
				parkingBar.transform.localScale= new Vector3(parkingBar.transform.localScale.x + 0.4f*Time.deltaTime,1.0f,1.0f); 
	}else if(isInParkingArea){
			if(parkingBar.transform.localScale.x >=0.8f && isParked==false){
			
				StableParking();
			}
		}

	}

	void OnTriggerEnter(Collider other){

		if (other.collider.tag.Equals ("Player")) {
			parkingBg.SetActive (true);
			isInParkingArea = true;
		}
	}
	void OnTriggerExit(Collider other){
		if (other.collider.tag.Equals ("Player")) {
			isInParkingArea = false;
			parkingBar.transform.localScale=new Vector3 (0, 1, 1); 
			parkingBg.SetActive (false);
		}
	}

	void StableParking(){
	
		isParked=true;
		parkingBg.SetActive (false);
		// Snaps the helicopter onto this zone's position, facing 180 degrees of yaw. isParked then
		// stops Update from calling this again.
		HeliCopter.transform.position = transform.position;
		HeliCopter.transform.localEulerAngles = new Vector3 (0, 180.0f, 0);

		HeliCopter.SendMessage ("DisableEngine");
		// After one second, switches to the anchor camera and deactivates this zone and the
		// helicopter.
		Invoke("SetControlsOfAnchor", 1.0f);
	}

	void SetControlsOfAnchor(){
		foreach (GameObject item in controlsAnchor) {
			item.SetActive(false);		
		}
		parkingBg.SetActive (false);
		AnchorCamera.SetActive(true);
		MainCamera.SetActive(false);
		CameraMan.SetActive(true);
		Anchor.SetActive(true);
		AnchorParking.SetActive(true);
		gameObject.SetActive (false);
		HeliCopter.SetActive(false);
	}
}
