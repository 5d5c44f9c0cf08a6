/*
 * Opens the showroom on a prefs file of its own and checks browsing, buying and selecting vehicles
 * through printed lines and stored values. UserCash, Bus2Status and SelectedBus carry the result
 * of each purchase or choice.
 */
using UnityEngine;
using Xunit;
using static Game;

public class ShowroomTests {
	[Fact]
	public void BuyingWithEnoughCashTakesThePriceAndSelectOpensLevels(){
		Start("UserCash=5000");
		Assert.Contains("CashText: $ 5000", Play("send ShowRoomButtonClicked"));
		// Left from bike1 moves to bike2, which is locked and costs 3000.
		string output = Play("send LeftButtonClicked");
		Assert.Contains("bike2 shown", output);
		Assert.Contains("Statimg: Stat2", output);
		Assert.Contains("Locked shown", output);
		Assert.Contains("BusPriceText: $ 3000", output);
		Assert.Contains("BuyDialog shown", Play("send BuyButtonClicked"));
		Assert.Contains("BuyDialog hidden", Play("send NoButtonClickedBuyDialog"));
		Assert.Equal(0, PlayerPrefs.GetInt("Bus2Status"));
		Play("send BuyButtonClicked");
		// 5000 cash minus the 3000 price leaves 2000, both shown and stored.
		Assert.Contains("CashText: $ 2000", Play("send YesButtonClickedBuyDialog"));
		Assert.Equal(1, PlayerPrefs.GetInt("Bus2Status"));
		Assert.Equal(2000, PlayerPrefs.GetInt("UserCash"));
		Assert.Contains("scene LevelSelection", Play("send SelectButtonClicked"));
		Assert.Equal(2, PlayerPrefs.GetInt("SelectedBus"));
	}

	[Fact]
	public void TooLittleCashKeepsTheCashAndSelectOnALockedVehicleGoesToBuy(){
		Start("UserCash=1000");
		Play("send ShowRoomButtonClicked", "send LeftButtonClicked");
		Assert.Contains("NotEnoughCashDialog shown", Play("send BuyButtonClicked"));
		Assert.Contains("NotEnoughCashDialog hidden", Play("send OkButtonNotEnoughCash"));
		string output = Play("send SelectButtonClicked");
		Assert.Contains("NotEnoughCashDialog shown", output);
		// A locked vehicle opens the buy path instead of loading any scene.
		Assert.DoesNotContain("scene", output);
		Assert.Equal(1000, PlayerPrefs.GetInt("UserCash"));
		Assert.Equal(0, PlayerPrefs.GetInt("Bus2Status"));
	}

	[Fact]
	public void ArrowsWrapBothWaysAndBackOpensTheMenu(){
		Start();
		Play("send ShowRoomButtonClicked");
		// Right from the first vehicle wraps to bike4, and left from there wraps back to the
		// unlocked bike1.
		string output = Play("send rightButtonClicked");
		Assert.Contains("bike4 shown", output);
		Assert.Contains("BusPriceText: $ 9000", output);
		output = Play("send LeftButtonClicked");
		Assert.Contains("bike1 shown", output);
		Assert.Contains("Locked hidden", output);
		Assert.Contains("scene MainMenu", Play("send backbuttonclicked"));
	}

	[Fact]
	public void TurntableTurnsSpeedDegreesASecondAboutY(){
		Start();
		Play("send ShowRoomButtonClicked");
		Transform turntable = GameObject.Find("Turntable").transform;
		float before = turntable.localEulerAngles.y;
		Play("wait 1");
		// One second is ten 0.1 s frames at 30 degrees a second, checked to two decimal places.
		Assert.Equal(30, turntable.localEulerAngles.y - before, 2);
	}
}
