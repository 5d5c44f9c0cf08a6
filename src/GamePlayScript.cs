/*
 * Handles the in-level UI: pause, resume, restart, home and next buttons, the camera toggle, and
 * the complete, game-over and pause dialogs. Each dialog hides the on-screen Buttons. Completing a
 * level also raises the stored totalLevels count that level selection reads.
 */
using UnityEngine;


public class GamePlayScript : MonoBehaviour {
	private GameObject MainCamera;
	public GameObject PauseDialog,GameCompleteDailog,GameOverDailog;
	public GameObject[] Buttons;
	// Use this for initialization
	void Start () {
	MainCamera=GameObject.Find("Main Camera");
	}
	/// <summary>
	/// Static, so the alternation between EnableCamera1 and EnableCamera2 carries over between
	/// scene loads instead of restarting at the first camera.
	/// </summary>
	static int cameraTurn=0;
	// Update is called once per frame
	void Update () {
	
	}

	public void CameraButtonClicked(){
				if (cameraTurn % 2 == 0) {
						MainCamera.SendMessage ("EnableCamera1");
				} else if (cameraTurn % 2 == 1) {
						MainCamera.SendMessage ("EnableCamera2");
				}
				cameraTurn++;
		}

	
	public void PauseButtonclicked(){
		Time.timeScale=0;
		ShowPauseDailog ();
	}
	public void ResumeButtonClicked(){
		Time.timeScale=1;
		HidePauseDailog ();
	}

	public void NextButtonClicked(){
		// The key is "CurrentLeve1" and holds a zero-based level index. The scene name adds one,
		// so index 2 loads "Level3". After the eighth and last level, Next opens the level selection.
		int currentLevel = PlayerPrefs.GetInt("CurrentLeve1");
		if(currentLevel+1>=8){
			Application.LoadLevel("LevelSelection");
			return;
		}
		currentLevel++;
		PlayerPrefs.SetInt("CurrentLeve1", currentLevel);
		Application.LoadLevel("Level"+(currentLevel+1));
	}

	public void restartButtonClicked(){
		// Time.timeScale persists across scene loads, so restart and home reset it to 1 in case
		// they are pressed while paused.
		Time.timeScale=1;
		Application.LoadLevel(Application.loadedLevel);
	}

	public void HomeButtonClicked(){
		Time.timeScale=1;
		Application.LoadLevel("MainMenu");
	}

	public void ShowGameCompleteDailog(){
		GameObject.Find ("GPSound").audio.Stop();
		GameObject.Find ("LevelCompleteSound").audio.Play();
		AdMediator.showInterstitial();
		int currentLevel = PlayerPrefs.GetInt("CurrentLeve1");
		int totalLevels = PlayerPrefs.GetInt("totalLevels",1);
		// Unlocks a level only when the one just finished is the highest unlocked level, capped at
		// 8. Finishing index 2 with totalLevels 3 makes it 4, while replaying index 0 changes
		// nothing.
		if((currentLevel+1) == totalLevels && totalLevels<8){
			totalLevels++;
			PlayerPrefs.SetInt("totalLevels",totalLevels);
		}
		GameCompleteDailog.SetActive (true);
		foreach (GameObject button in Buttons) {
			button.SetActive (false);
		}
		
	}

	public void ShowGameOverDailog(){
		GameObject.Find ("GPSound").audio.Stop();
		GameObject.Find ("LevelCompleteSound").audio.Play();
		AdMediator.showInterstitial();
		GameOverDailog.SetActive (true);
		foreach (GameObject button in Buttons) {
			button.SetActive (false);
		}

	}
	private void ShowPauseDailog(){
		AdMediator.showInterstitial();
		PauseDialog.SetActive (true);
		foreach (GameObject button in Buttons) {
			button.SetActive (false);
		}

	}
	private void HidePauseDailog(){
		PauseDialog.SetActive (false);
		foreach (GameObject button in Buttons) {
			button.SetActive (true);
		}
	}


}
