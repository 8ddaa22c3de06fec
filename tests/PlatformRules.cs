using UnityEngine;
using Xunit;

/// <summary>
/// The platform side: carrier payments (only a test confirms one), the leaderboard, sharing and the
/// rating prompt of the finish window.
/// </summary>
public class PlatformRules : GameTest {
	// Ends a limit-floor round by letting both runners fall, as a player who stops tapping does.
	static void PlayAndFall(string mode = "btn_LimitFloor") {
		Do("click btn_Start", "click " + mode, "run 1");
		ClimbGuideFloors(2);
		Do("run 6");
	}

	[Fact]
	public void AConfirmedCarrierPaymentGrantsItsSlotsPackAndAFailedOneNothing() {
		GameObject callback = Named("_OSCallBack");
		callback.SendMessage("payFail", "7");
		Assert.Equal(0, Count("DJ_7") + Count("DJ_6"));
		callback.SendMessage("paySuccess", "7");
		Assert.Equal(new[] { 30, 30, 30, 5 }, new[] { Count("DJ_7"), Count("DJ_8"), Count("DJ_9"), Count("DJ_6") });
	}

	[Fact]
	public void TheLeaderboardButtonOpensTheBoardUnderAFullRunAndSubmitsInfiniteRounds() {
		Do("click btn_GetGift");
		PlayAndFall();
		Assert.DoesNotContain(".submitScore(", Printed);
		Do("click btn_TestLB");
		Assert.Contains(".openLeaderboardUI(2, 2)", Printed);
		Do("click btn_Close");
		PlayAndFall("btn_Infinite");
		Do("click btn_TestLB");
		Assert.Contains(".submitScore(3, 2, 1, True)", Printed);
	}

	[Fact]
	public void OnlyTheFirstShareOffersP103() {
		Do("click btn_GetGift");
		PlayAndFall();
		Assert.Contains("btn_Share/showShareGift", Host.Show());
		Do("click btn_Share", "run 0.1");
		Assert.Matches(@"\.share\(, .+, .+persistent.+\.png\)", Printed);
		Assert.StartsWith("windows: Win_Gift (P_103), Win_Finish", Host.Show());
		Assert.DoesNotContain("showShareGift", Host.Show());
		Do("click Win_Gift/btn_GetGift", "click btn_Share", "run 0.1");
		Assert.StartsWith("windows: Win_Finish", Host.Show());
	}

	[Fact]
	public void TheSixthFinishedGameAsksForARating() {
		Do("click btn_GetGift");
		for (int i = 0; i < 4; i++) Service.game_addGameTimes();
		PlayAndFall();
		Assert.DoesNotContain(".showRate()", Printed);
		Do("click btn_Close");
		PlayAndFall();
		Assert.Contains(".showRate()", Printed);
	}
}
