using UnityEngine;

public class SoundColliderHit : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	void OnTriggerEnter(Collider other){
		
		if (other.collider.tag.Equals ("CarRacing")) {
			PlaySound();
		}
	}

	void PlaySound(){
			// Plays only if the sound is not already running and controls are not yet switched.
			// Needs a Level2Story in the scene.
			if(!(GameObject.Find("CarPassSound").audio.isPlaying) && !(FindObjectOfType<Level2Story>().isControlSwitched))
		   GameObject.Find ("CarPassSound").audio.Play ();
		}
}
