using UnityEngine;

public class TouchPad : MonoBehaviour {

	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Stores 1 for on and 0 for off under "IsTouch"; readers must use the same key.
	/// </summary>
	public void TouchButton(bool val){
		if (val)
			PlayerPrefs.SetInt ("IsTouch", 1);
		else
			PlayerPrefs.SetInt ("IsTouch", 0);
	}
}
