/*
 * Plays levels through typed commands and checks the printed lines and the stored PlayerPrefs
 * values. Each test begins with Game.Start or Game.Level, which write the given "key=value" lines
 * to a fresh prefs file and load a scene. Time passes only in 0.1 s frames, one per command and
 * seconds / 0.1 for a wait, so the waits below bracket when timed story steps fire. PlayerPrefs
 * reads back the file of the running test, so the asserts see what the scripts saved.
 */
using UnityEngine;
using Xunit;
using static Game;

public class LevelTests {
	[Fact]
	public void LevelSelectionLocksLevelsAboveTotalAndOpensTheChosenLevel(){
		// With three levels unlocked, Lock3 hides but Lock4 stays, which pins the boundary between
		// them.
		Start("totalLevels=3");
		string output = Play("send DrivebuttonClicked");
		Assert.Contains("Lock3 hidden", output);
		Assert.DoesNotContain("Lock4 hidden", output);
		Assert.Contains("scene BusSelection", Play("send BackButtonClicked"));
		Play("send SelectButtonClicked");
		// The level index is zero-based: 2 opens Level3 and stores 2 under "CurrentLeve1".
		output = Play("send LevelButtonClicked 2");
		Assert.Contains("buttonclick plays", output);
		Assert.Contains("scene Level3", output);
		Assert.Equal(2, PlayerPrefs.GetInt("CurrentLeve1"));
	}

	[Fact]
	public void LevelShowsTheChosenHelicopter(){
		Assert.Contains("Helicopter3 shown", Level(1, "SelectedBus=3"));
	}

	[Fact]
	public void CameraButtonAlternatesTheTwoCameras(){
		Level(2);
		// Camera1 starts active without a log line, so its "shown" can only come from a later
		// click. Three clicks give both lines, whichever camera the first click picks.
		string output = Play("send CameraButtonClicked", "send CameraButtonClicked", "send CameraButtonClicked");
		Assert.Contains("Camera1 shown", output);
		Assert.Contains("Camera2 shown", output);
	}

	[Fact]
	public void PauseStopsTimeAndTheStoryUntilResumed(){
		Level(1);
		// The Car2 crash starts the timed story that the pause must hold.
		Play("collide PlayerCar Car2");
		// Pausing sets timeScale to 0, and Frame scales deltaTime by it, so five seconds of
		// waiting move no timer.
		string output = Play("send PauseButtonclicked", "wait 5");
		Assert.Equal(0, Time.timeScale);
		Assert.Contains("PauseDialog shown", output);
		Assert.DoesNotContain("NewsText shown", output);
		// After resume the rest of the story's delay runs out within these 3 s.
		output = Play("send ResumeButtonClicked", "wait 3");
		Assert.Equal(1, Time.timeScale);
		Assert.Contains("PauseButton shown", output);
		Assert.Contains("NewsText shown", output);
	}

	[Fact]
	public void RestartReloadsTheLevelAndHomeOpensTheMenu(){
		Level(1);
		Play("send PauseButtonclicked");
		// Restart and Home both reset timeScale after a pause; without that, the next scene would
		// start frozen.
		Assert.Contains("scene Level1", Play("send restartButtonClicked"));
		Assert.Equal(1, Time.timeScale);
		Play("send PauseButtonclicked");
		Assert.Contains("scene MainMenu", Play("send HomeButtonClicked"));
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void LevelCompleteUnlocksTheNextAndNextOpensIt(){
		Level(1);
		// The message is sent directly instead of playing the level through.
		string output = Play("send ShowGameCompleteDailog");
		Assert.Contains("LevelCompleteSound plays", output);
		Assert.Contains("ad: interstitial", output);
		Assert.Contains("GameCompleteDailog shown", output);
		Assert.Contains("PauseButton hidden", output);
		// With no prefs, completing level 1 raises totalLevels from its default to 2.
		Assert.Equal(2, PlayerPrefs.GetInt("totalLevels"));
		Assert.Contains("scene Level2", Play("send NextButtonClicked"));
	}

	[Fact]
	public void LevelCompleteUnlocksOnlyFromTheNewestLevelAndNotPast8(){
		Level(1, "totalLevels=3");
		Play("send ShowGameCompleteDailog");
		// Replaying level 1 with three unlocked leaves 3, so only the newest level raises the
		// total.
		Assert.Equal(3, PlayerPrefs.GetInt("totalLevels"));
		Level(8, "totalLevels=8");
		Play("send ShowGameCompleteDailog");
		Assert.Equal(8, PlayerPrefs.GetInt("totalLevels"));
		Assert.Contains("scene LevelSelection", Play("send NextButtonClicked"));
		// Level 8 caps the total at 8; Next then leads to LevelSelection, and 7 is level 8's
		// zero-based index.
		Assert.Equal(7, PlayerPrefs.GetInt("CurrentLeve1"));
		Level(3);
		Assert.Contains("scene Level4", Play("send NextButtonClicked"));
	}

	[Fact]
	public void CrashStoryRunsOnceFromACar2Hit(){
		string output = Level(1);
		Assert.Contains("Main Camera hidden", output);
		Assert.Contains("Helicopter Controls hidden", output);
		// Only a body tagged Car2 sets off the crash.
		Assert.DoesNotContain("AccidentSound plays", Play("collide PlayerCar Car1"));
		output = Play("collide PlayerCar Car2", "collide PlayerCar Car2");
		// Two hits play the accident sound once.
		Assert.Equal(1, Count(output, "AccidentSound plays"));
		Assert.Contains("AccidentCamera shown", output);
		output = Play("wait 2.8");
		Assert.Contains("NewsText shown", output);
		// Both waits count from the hits: the news shows by 2.8 s, and the parking pad not until 2
		// s later.
		Assert.DoesNotContain("park animation shown", output);
		output = Play("wait 2");
		Assert.Contains("park animation shown", output);
		Assert.Contains("Main Camera shown", output);
		Assert.Contains("Helicopter Controls shown", output);
		Level(2);
		// In even levels the CarAccident script sits on ControlSwitch, so the hit goes there.
		output = Play("collide ControlSwitch Car2", "wait 3");
		Assert.Contains("CarRaceSound stops", output);
		Assert.Contains("NewsText shown", output);
	}

	[Fact]
	public void NewsStoryShowsTheNewsThenHandsOverControl(){
		Level(2);
		Assert.DoesNotContain("NewsText shown", Play("wait 4.8"));
		// The level's first 0.1 s frame is already spent inside Level, so these two waits bracket
		// the 5 s mark.
		Assert.Contains("NewsText shown", Play("wait 0.2"));
		string output = Play("wait 2");
		Assert.Contains("Helicopter Controls shown", output);
		Assert.Contains("CarCamera hidden", output);
	}

	[Fact]
	public void CarPassSoundPlaysOnceAndNotAfterHandover(){
		Level(2);
		// A second pass of the racing car plays nothing more.
		Assert.Equal(1, Count(Play("enter CarPassTrigger CarRacing", "enter CarPassTrigger CarRacing"), "CarPassSound plays"));
		// Restart reloads level 2, and 7 s passes the handover; after it the trigger stays silent.
		Play("send restartButtonClicked", "wait 7");
		Assert.DoesNotContain("CarPassSound plays", Play("enter CarPassTrigger CarRacing"));
	}

	[Fact]
	public void TickerShowsTheNextOfFiveHeadlines(){
		Level(2);
		Play("wait 5");
		// Six calls through five headlines wrap back, so the first headline appears twice.
		string output = Play("send SetText", "send SetText", "send SetText", "send SetText", "send SetText", "send SetText");
		Assert.StartsWith("NewsText: The BMW M6 GT3", output);
		Assert.Contains("NewsText: Street race on Highway 12", output);
		Assert.EndsWith("NewsText: The BMW M6 GT3, a More Worthy Race Car than the Z4\n", output);
		Assert.Equal(2, Count(output, "NewsText: The BMW M6 GT3, a More Worthy Race Car than the Z4"));
	}

	[Fact]
	public void ParkingOnThePadStopsTheEngineAndHandsOverToTheAnchor(){
		Level(2);
		// The wait lets control pass to the player before the pad is entered.
		Play("wait 7");
		string output = Play("enter park animation Player", "wait 4");
		Assert.Contains("Helipcopter stops", output);
		Assert.Contains("AnchorCamera shown", output);
		Assert.Contains("AnchorGirl shown", output);
		Assert.Contains("Main Camera hidden", output);
	}

	[Fact]
	public void LeavingThePadEarlyEmptiesTheBarWithoutParking(){
		Level(2);
		Play("wait 7", "enter park animation Player", "wait 1");
		// After 1 s on the pad the bar is past 0.3; leaving empties it, and the engine keeps
		// running.
		Assert.True(GameObject.Find("parkingbar").transform.localScale.x > 0.3f);
		Assert.Contains("ParkingBg hidden", Play("exit park animation Player"));
		Assert.Equal(0, GameObject.Find("parkingbar").transform.localScale.x);
		Assert.DoesNotContain("Helipcopter stops", Play("wait 3"));
	}

	[Fact]
	public void WaterEndsTheGameOnce(){
		Level(1);
		string output = Play("enter Water Player", "enter Water Player");
		Assert.Contains("GameOverDailog shown", output);
		// Two water hits still give a single game over and one interstitial.
		Assert.Equal(1, Count(output, "ad: interstitial"));
	}
}
