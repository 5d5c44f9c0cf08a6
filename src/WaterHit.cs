using UnityEngine;

/// <summary>
/// Touching the water ends the game once. isGameOver stops later hits from reopening the dialog and
/// showing another ad.
/// </summary>
public class WaterHit : MonoBehaviour {
	private bool isGameOver;
	// Use this for initialization
	void Start () {
	isGameOver=false;
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerEnter(Collider other){
		if (other.collider.tag.Equals ("Player") && isGameOver==false) {
			ShowGameOver();		
		}
	}

	void ShowGameOver(){
		isGameOver = true;
		FindObjectOfType<GamePlayScript> ().ShowGameOverDailog ();
	}
}
