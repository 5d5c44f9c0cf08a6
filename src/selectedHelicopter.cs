using UnityEngine;

public class selectedHelicopter : MonoBehaviour {

	public GameObject Helicopter1;
	public GameObject Helicopter2;
	public GameObject Helicopter3;
	public GameObject Helicopter4;
	// Use this for initialization
	void Start () {

		// Defaults to vehicle 1 when none was chosen; values outside 1..4 activate no model.
		int HCS = PlayerPrefs.GetInt ("SelectedBus",1);
		if (HCS == 1) {
						Helicopter1.SetActive (true);
				}
		else if(HCS==2){
			Helicopter2.SetActive(true);
				}
		else if(HCS==3){
			Helicopter3.SetActive(true);
				}
		else if(HCS==4){
			Helicopter4.SetActive(true);
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
