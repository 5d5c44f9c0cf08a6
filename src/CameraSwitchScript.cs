using UnityEngine;

/// <summary>
/// Carried by "Main Camera": GamePlayScript sends EnableCamera1 and EnableCamera2 in turn.
/// </summary>
public class CameraSwitchScript : MonoBehaviour {
	public GameObject Camera1,Camera2;

	void EnableCamera1(){
		Camera1.SetActive (true);
		Camera2.SetActive (false);
	}

	void EnableCamera2(){
		Camera1.SetActive (false);
		Camera2.SetActive (true);
	}
}
