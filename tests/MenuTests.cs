/*
 * Runs the main menu on its own prefs file and checks the rate prompt, the exit dialog, the ad
 * calls, the slideshow and the touch setting through printed lines and stored values. Stored
 * counters such as ShowRateDialog decide what shows when the menu loads.
 */
using UnityEngine;
using Xunit;
using static Game;

public class MenuTests {
	[Fact]
	public void ThirdVisitShowsSplashAndRatePromptLaterClosesIt(){
		// A stored visit count of 3 shows both the splash ad and the rate prompt on load.
		string output = Start("ShowRateDialog=3");
		Assert.Contains("ad: splash", output);
		Assert.Contains("RateUsDialog shown", output);
		Assert.Contains("RateUsDialog hidden", Play("send LaterButtonClicked"));
		Assert.Equal(0, PlayerPrefs.GetInt("AlreadyRated"));
	}

	[Fact]
	public void LikeOpensTheStorePageAndEndsThePrompt(){
		Start("ShowRateDialog=3");
		Assert.Contains("open https://play.google.com/store/apps/details?id=com.example.heligame", Play("send LikeButtonClicked"));
		string visits = Play("send ShowRoomButtonClicked", "send backbuttonclicked", "send ShowRoomButtonClicked", "send backbuttonclicked", "send ShowRoomButtonClicked", "send backbuttonclicked");
		// The counter keeps rising after Like, from 3 to 7 over these menu loads, yet the prompt
		// never shows again.
		Assert.Equal(7, PlayerPrefs.GetInt("ShowRateDialog"));
		Assert.DoesNotContain("RateUsDialog shown", visits);
	}

	[Fact]
	public void ExitDialogFromBackKeyOrQuitNoReturnsYesQuits(){
		Start();
		string output = Play("key Escape");
		Assert.Contains("MainMenuButtons hidden", output);
		Assert.Contains("ExitDialog shown", output);
		Assert.Contains("ExitDialog hidden", Play("send NoButtonClicked"));
		Assert.Contains("ExitDialog shown", Play("send QuitButtonClicked"));
		Assert.Contains("quit", Play("send YesButtonClicked"));
		Assert.True(Engine.quit);
	}

	[Fact]
	public void DriveShowsTheAdsObjectFirstThenAnInterstitial(){
		Start();
		string first = Play("send DrivebuttonClicked");
		Assert.Contains("ads shown", first);
		Assert.Contains("scene LevelSelection", first);
		// Back from LevelSelection leads to the showroom, and back from there returns to the menu.
		Play("send BackButtonClicked", "send backbuttonclicked");
		string second = Play("send DrivebuttonClicked");
		Assert.DoesNotContain("ads shown", second);
		Assert.Contains("ad: interstitial", second);
		Assert.Contains("scene LevelSelection", second);
	}

	[Fact]
	public void ButtonsOpenTheShowroomAndStorePages(){
		Start();
		Assert.Contains("open https://play.google.com/store/apps/developer?id=Example+Studio", Play("send MoreAppsButtonClicked"));
		Assert.Contains("open https://play.google.com/store/apps/details?id=com.example.othergame", Play("send ExitPlayButtonClicked"));
		Assert.Contains("scene BusSelection", Play("send ShowRoomButtonClicked"));
	}

	[Fact]
	public void SlideshowShowsOneImageEverySixSecondsAndCycles(){
		Assert.Contains("img1 shown", Start());
		string output = Play("wait 6");
		Assert.Contains("img1 hidden", output);
		Assert.EndsWith("img2 shown\n", output);
		// Four images at 6 s each make a 24 s cycle: after 6 s img2 shows, and after 18 s more
		// img1 shows again.
		Assert.EndsWith("img1 shown\n", Play("wait 18"));
	}

	[Fact]
	public void TouchToggleStoresIsTouch(){
		Start();
		Play("send TouchButton true");
		Assert.Equal(1, PlayerPrefs.GetInt("IsTouch"));
		Play("send TouchButton false");
		// The default of 5 tells a stored 0 apart from a missing key.
		Assert.Equal(0, PlayerPrefs.GetInt("IsTouch", 5));
	}
}
