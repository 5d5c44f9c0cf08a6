using UnityEngine;

/// <summary>
/// Carried by "Helipcopter": HelicopterParkingScript sends DisableEngine once the helicopter is parked.
/// </summary>
public class HelicopterEngineScript : MonoBehaviour {

	void DisableEngine(){
		gameObject.audio.Stop ();
	}
}
