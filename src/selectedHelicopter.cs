/*
 * Activates the helicopter model that matches the SelectedBus number stored by the showroom, with
 * 1 as the default when none is stored. A value outside 1 to 4 activates none, and no model is
 * deactivated here.
 */
using UnityEngine;

public class selectedHelicopter : MonoBehaviour {

	public GameObject Helicopter1;
	public GameObject Helicopter2;
	public GameObject Helicopter3;
	public GameObject Helicopter4;
	// Use this for initialization
	void Start () {

		int helicopterNumber = PlayerPrefs.GetInt ("SelectedBus",1);
		if (helicopterNumber == 1) {
						Helicopter1.SetActive (true);
				}
		else if(helicopterNumber==2){
			Helicopter2.SetActive(true);
				}
		else if(helicopterNumber==3){
			Helicopter3.SetActive(true);
				}
		else if(helicopterNumber==4){
			Helicopter4.SetActive(true);
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
