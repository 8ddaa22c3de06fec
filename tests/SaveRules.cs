/*
 * Checks the saved lives, the refill schedule, records and item use by editing the save through
 * Service, restarting the scene where needed, then reading counts and the next gift time.
 */
using System;
using Xunit;

/// <summary>
/// The save's rules: lives refilled while the game was closed, the refill countdown, records and
/// item use.
/// </summary>
public class SaveRules : GameTest {
	/// <summary>
	/// Sets the DJ_6 count to exactly lives, adding a negative amount if needed, and backdates the
	/// next refill before a cold start.
	/// </summary>
	static void Restart(int lives, double secondsSinceDue) {
		Service.p_receiveItem("DJ_6", lives - Count("DJ_6"));
		Service.p_setNextOpp(DateTime.Now.AddSeconds(-secondsSinceDue).Ticks);
		Scene.Start(false);
	}

	[Fact]
	public void LivesDueWhileTheGameWasClosedAreGrantedOnTheOldScheduleAndNeverPastTen() {
		// Refills come every 360 seconds, so 725 seconds late grants lives due at 0, 360 and 720
		// (5 becomes 8); the next is due at 1080, about 355 seconds ahead.
		Restart(5, 725);
		Assert.Equal(8, Count("DJ_6"));
		Assert.InRange((Service.p_getGiftTime() - DateTime.Now).TotalSeconds, 350, 356);
		Restart(9, 725);
		// 9 plus 3 is capped at 10.
		Assert.Equal(10, Count("DJ_6"));
	}

	[Fact]
	public void AtTenLivesNoCountdownRunsAndSpendingOneStartsASixMinuteRefill() {
		Do("click btn_GetGift", "run 1.1");
		Assert.NotNull(Clock.getInstance().getCountDown());
		Service.p_receiveItem("DJ_6", 5);
		Do("run 1.1");
		Assert.Null(Clock.getInstance().getCountDown());
		Assert.DoesNotContain("lab_oppTime", Host.Show());

		// Marking the refill as due now lets spending a life at ten start a fresh 360-second
		// countdown.
		Service.p_setNextOpp(DateTime.Now.Ticks);
		Assert.True(Service.p_useItem("DJ_6", 1));
		Assert.InRange((Service.p_getGiftTime() - DateTime.Now).TotalSeconds, 358, 360);
		Assert.False(Service.p_useItem("DJ_7", 1));
		Assert.Equal(0, Count("DJ_7"));
	}

	[Fact]
	public void CountdownsShowMinutesAndSecondsWithHoursFoldedIn() {
		long now = Clock.getInstance().getGMTTime();
		// 37255 tenths of a second is 3725.5 seconds, shown as 62:05; an extra 60 seconds gives
		// 63:05.
		CountDown cd = new CountDown(now + 37255 * TimeGeter.tSecond / 10);
		Assert.Equal("62:05", cd.getCDStr4ACT());
		Assert.Equal("63:05", cd.getCDStr4ACT(60));
		Assert.False(cd.isOverTime(now));
		Assert.True(cd.isOverTime(cd.aimTime));
	}

	[Fact]
	public void RecordsOnlyRise() {
		Service.p_setMaxFloor(5, GameEnum.EnumDifficulty.D_3);
		Service.p_setMaxFloor(3, GameEnum.EnumDifficulty.D_3);
		Assert.Equal(5, Service.p_getMaxFloor(GameEnum.EnumDifficulty.D_3));
		// A difficulty never played reports floor 1.
		Assert.Equal(1, Service.p_getMaxFloor(GameEnum.EnumDifficulty.D_2));
	}
}
