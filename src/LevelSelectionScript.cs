/*
 * Shows the level grid with the first totalLevels of eight levels unlocked. Choosing a level
 * stores its zero-based index for the gameplay scene and loads it.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelSelectionScript : MonoBehaviour {
	public GameObject[] locks;
	// Use this for initialization
	void Start () {

	    int totalLevels = PlayerPrefs.GetInt("totalLevels",1);
		// Locks all eight levels first, then clears the first totalLevels; with 3 stored, levels 1
		// to 3 are open.
		for(int i=0;i<8;i++)
				{
					locks[i].SetActive(true);
				}
		for(int i=0;i<totalLevels;i++)
		{
			locks[i].SetActive(false);
		}
	}

	public void LevelButtonClicked(int level){
		GameObject.Find ("buttonclick").audio.Play ();
		PlayerPrefs.SetInt ("CurrentLeve1",level);
		GameObject.Find ("Loading").GetComponent<Image>().enabled = true;
		Application.LoadLevel ("Level"+ (level+1) );
	}
	// Update is called once per frame
	void Update () {
	
	}

	public void BackButtonClicked(){
		GameObject.Find ("buttonclick").audio.Play ();
		Application.LoadLevel ("BusSelection");
	}
}
