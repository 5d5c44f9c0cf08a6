/*
 * Times the level's story: the news text appears 5 seconds after Start. Two seconds later, the
 * CarAccident control handover runs and the car camera is turned off.
 */
using UnityEngine;

public class Level2Story : MonoBehaviour {
	public GameObject[] buttons;
	public GameObject NewsText;
	public GameObject CarCamera;
	/// <summary>
	/// Once this is true, SoundColliderHit plays no more car-pass sounds.
	/// </summary>
	public bool isControlSwitched;
	// Use this for initialization
	void Start () {
	isControlSwitched=false;
	Invoke("ShowNews",5.0f);
	}

	void ShowNews(){
		NewsText.SetActive(true);
	
		Invoke("SwitchControls",2.0f);
	}

	void SwitchControls(){
		FindObjectOfType<CarAccident> ().ChangeControls ();
		CarCamera.SetActive(false);
		isControlSwitched=true;
	}

	void hideButtons(){
		foreach (GameObject item in buttons) {
			item.SetActive(false);
		}
	}
	
	void ShowButton(){
		foreach (GameObject item in buttons) {
			item.SetActive(true);
		}
	}

	// Update is called once per frame
	void Update () {

	}
}
