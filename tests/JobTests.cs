/*
 * Each test plays one job from the started game and drives it through Do with click, tap, run and
 * key commands. It checks Service's saved state, the windows and labels that Host.Show lists, and
 * the platform calls gathered in Printed. TakeGiftAndOpenModes, ClimbGuideFloors and KeepClimbing
 * bring a round to a known point first, and later steps count on the lives and floors they leave.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// One test per job of the game (shared/JOBS.md), played through the start's scene and commands.
/// </summary>
public class JobTests : GameTest {
	[Fact]
	public void Job01_FirstStartCreatesTheSaveAndADailyStartOffersP102Once() {
		// A first start owns and chooses R_1, opens floor 1 of D_3, has no best time on D_4, puts
		// the gift time in the future and offers P_101.
		Assert.Equal("R_1", Service.p_getCurRId());
		Assert.True(Service.p_ownRole("R_1"));
		Assert.Equal(1, Service.p_getMaxFloor(GameEnum.EnumDifficulty.D_3));
		Assert.Equal(0f, Service.p_getBestTime(GameEnum.EnumDifficulty.D_4));
		Assert.True(Service.p_getGiftTime() > DateTime.Now);
		Assert.StartsWith("windows: Win_Gift (P_101), Win_Menu", Host.Show());

		// Only the first further start of a day offers P_102; the next one shows just the menu.
		Scene.Start(false);
		Assert.StartsWith("windows: Win_Gift (P_102), Win_Menu", Host.Show());
		Scene.Start(false);
		Assert.StartsWith("windows: Win_Menu", Host.Show());
		// Moving the saved offer date back one day makes the next start offer P_102 again.
		PlayerPrefs.SetString("2g_key_msg_showP102", DateTime.Now.Date.AddDays(-1).ToString());
		Scene.Start(false);
		Assert.StartsWith("windows: Win_Gift (P_102), Win_Menu", Host.Show());
	}

	[Fact]
	public void Job02_TheGiftWindowGrantsFreePacksAndOnlyAsksThePlatformForPaidOnes() {
		// The free P_101 gives five DJ_6, shown as lives 5 of 10.
		Do("click btn_GetGift");
		Assert.Equal(5, Count("DJ_6"));
		Assert.Contains("Win_Menu/lab_Opp: 5/10", Host.Show());

		// With 5 of 10 lives and one life every 6 minutes, the next life is 05:xx away. The full
		// refill is 5 × 6 = 30 minutes away, shown as 29:xx once counting has begun.
		string shown = Do("click btn_AddOpp", "run 1.1", "show");
		Assert.StartsWith("windows: Win_Gift (P_3), Win_Menu", shown);
		Assert.Contains("p_3/lab_p3_payInfo: 花费6元将可获得3个生命果实", shown);
		Assert.Contains("p_3/lab_time_every: 6分钟", shown);
		Assert.Matches(@"p_3/lab_time_next: 05:\d\d", shown);
		Assert.Matches(@"p_3/lab_time_all: 29:\d\d", shown);
		Assert.Matches(@"p_3/lab_time_now: \d\d:\d\d:\d\d", shown);
		// P_3 is paid, so taking it only sends the pay call, and lives stay 5.
		Do("click btn_GetGift");
		Assert.Contains(".pay(null, 3, 1)", Printed);
		Assert.Equal(5, Count("DJ_6"));

		Do("click btn_Gift");
		Assert.StartsWith("windows: Win_Gift (P_7), Win_Menu", Host.Show());
		Do("click btn_Close");
		Assert.StartsWith("windows: Win_Menu", Host.Show());
	}

	[Fact]
	public void Job03_AModeButtonSpendsALifeAndSpawnsTheFieldsOfTheCentredDifficulty() {
		TakeGiftAndOpenModes();
		// Starting a mode spends a life, 5 to 4, and spawns two fields, each with its own Game.
		// The game stays in GameOver while the guide runs.
		Do("click btn_LimitFloor", "run 1");
		Assert.Equal(4, Count("DJ_6"));
		Assert.Equal(2, FindAll<Game>().Length);
		Assert.StartsWith("windows: Win_Game", Host.Show());
		Assert.Contains("game: GameOver, LimitFloor, D_2", Host.Show());
	}

	[Fact]
	public void Job04_TapsJumpTheirOwnRunnerUpAndGuideGoStartsTheRound() {
		TakeGiftAndOpenModes();
		Do("click btn_LimitFloor", "run 1");
		Assert.Contains("field 1: runner R_1 Run, on Floor 1 Guide_F_Jump", Host.Show());
		// A tap lifts only its own field's runner: field 1 goes from floor 1 to floor 2, and field
		// 2 stays on floor 1.
		Do("tap 1", "run 0.3");
		Assert.Contains("field 1: runner R_1 Run, on Floor 2 Guide_F_Flame", Host.Show());
		Assert.Contains("field 2: runner R_1 Run, on Floor 1 Guide_F_Jump", Host.Show());

		Do("tap 2", "run 0.3");
		ClimbGuideFloors(2, 3);
		// Once both runners reach floor 5's Go guide, the round is Playing at top floor 1 and the
		// timer has left zero.
		string shown = Do("run 1", "show");
		Assert.Contains("on Floor 5 Guide_F_Go", shown);
		Assert.Contains("game: Playing, LimitFloor, D_2, top floor 1", shown);
		Assert.Contains("Win_Game/lab_floor: 1", shown);
		Assert.DoesNotContain("lab_time: 0'000''", shown);
	}

	[Fact]
	public void Job05_AFlameOnTheRunnersFloorCostsALifeAndItsPipGoesOff() {
		TakeGiftAndOpenModes();
		Do("click btn_LimitFloor", "run 1");
		ClimbGuideFloors(2);
		Assert.Contains("HUD: lives 2/2, gems 0/5", Host.Show());
		// Every floor from 6 on has a standing flame; the runners walk into theirs.
		Do("tap 1", "tap 2");
		// The loop waits at most 20 × 0.2 = 4 s for a flame to cost a life.
		for (int i = 0; i < 20 && Service.game_getDataGaming().blood == 2; i++) Do("run 0.2");
		int blood = Service.game_getDataGaming().blood;
		Assert.True(blood < 2);
		Assert.Contains("HUD: lives " + blood + "/2", Host.Show());
	}

	[Fact]
	public void Job06_BoostersSwitchedOnAreUsedUpAtTheStart() {
		Do("click btn_GetGift");
		foreach (string dj in new[] { "DJ_7", "DJ_8", "DJ_9" }) Service.p_receiveItem(dj, 1);
		Do("click btn_Start", "click btn_LimitFloor", "run 1");
		Assert.Equal(0, Count("DJ_7") + Count("DJ_8") + Count("DJ_9"));

		ClimbGuideFloors(2);
		// All three boosters were spent at the start. Past the guide, the runner rushes with a
		// Shield and a Magnet, and the game counts as strong.
		Player runner = Find<Player>();
		Assert.Equal(PlayerState.Rush, runner.GetState());
		Assert.NotNull(runner.GetComponentsInChildren<Shield>().FirstOrDefault());
		Assert.NotNull(runner.GetComponentsInChildren<Magnet>().FirstOrDefault());
		Assert.True(Service.game_isStrong());
	}

	[Fact]
	public void Job07_RunnersFallingOffTheScreenFailTheRoundAndOpenTheFinishWindow() {
		TakeGiftAndOpenModes();
		Do("click btn_LimitFloor", "run 1");
		ClimbGuideFloors(2);
		// With no taps, the runner dies within 3 s while the game window stays. Three more seconds
		// open the finish window at floor 1.
		Do("run 3");
		Assert.Contains("runner R_1 Die", Host.Show());
		Assert.StartsWith("windows: Win_Game", Host.Show());
		Do("run 3");
		Assert.StartsWith("windows: Win_Finish", Host.Show());
		Assert.Contains("Win_Finish/lab_Finish: 俺能跑到 1层", Host.Show());
	}

	[Fact]
	public void Job08_TheFinishWindowSavesTheRecordAndPlaysAgainForALife() {
		TakeGiftAndOpenModes();
		Do("click btn_LimitFloor", "run 1");
		ClimbGuideFloors(2, 5);
		Do("run 6");
		// This climb ends on top floor 2, which is saved as D_2's best and marked as a new record.
		Assert.Equal(2, GameManager.Instance.GetTopLevel());
		Assert.Equal(2, Service.p_getMaxFloor(GameEnum.EnumDifficulty.D_2));
		Assert.Contains("Win_Finish/lab_Finish: 俺能跑到 2层", Host.Show());
		Assert.Contains("mode_LF, newRecord, Role1, Diff_2", Host.Show());

		Do("click btn_PAgain", "run 1");
		// Playing again costs a life, 4 to 3. The shorter climb ends on floor 1, as in Job07, so
		// no newRecord is shown.
		Assert.Equal(3, Count("DJ_6"));
		Assert.StartsWith("windows: Win_Game", Host.Show());
		ClimbGuideFloors(2);
		Do("run 6");
		Assert.Contains("mode_LF, Role1, Diff_2", Host.Show());
		Do("click btn_Close");
		Assert.StartsWith("windows: Win_Menu", Host.Show());
	}

	[Fact]
	public void Job09_TheBoosterPanelSwitchesBoostersAndDrawsOneForALife() {
		TakeGiftAndOpenModes();
		Assert.Contains("Mode/btn_dj7_unUse", Host.Show());
		Do("click btn_dj7_unUse");
		Assert.StartsWith("windows: Win_Gift (P_4), Win_Menu", Host.Show());
		Assert.Contains("lab_payInfo: 您想以6元的价格购买12个超人出场么", Host.Show());
		Do("click btn_Close", "click btn_dj10");
		// btn_dj10 costs a life, 5 to 4, and grants exactly one random booster. The test finds
		// that booster's button by the count that became 1, then checks the _use/_unUse toggle.
		Assert.Equal(4, Count("DJ_6"));
		Assert.Equal(1, Count("DJ_7") + Count("DJ_8") + Count("DJ_9"));
		string button = "btn_" + new[] { "dj7", "dj8", "dj9" }.First(dj => Count("DJ_" + dj.Substring(2)) == 1);
		Assert.Contains("Mode/" + button + "_use", Host.Show());
		Do("click " + button + "_use");
		Assert.Contains("Mode/" + button + "_unUse", Host.Show());
	}

	[Fact]
	public void Job10_LockedRolesOpenTheirPackAndOwnedOnesAreChosen() {
		Do("click btn_GetGift", "click Role_R_2");
		Assert.StartsWith("windows: Win_Gift (P_1), Win_Menu", Host.Show());
		Do("click btn_Close", "click Role_R_3");
		Assert.StartsWith("windows: Win_Gift (P_2), Win_Menu", Host.Show());
		Do("click btn_Close");

		// A confirmed payment for slot 1 (test only) unlocks R_2 and chooses it; it is new until played.
		Named("_OSCallBack").SendMessage("paySuccess", "1");
		Assert.Equal("R_2", Service.p_getCurRId());
		Assert.Contains("Role_R_2/new", Host.Show());
		// Clicking an owned role only chooses it.
		Do("click Role_R_1");
		Assert.Equal("R_1", Service.p_getCurRId());
		Do("click Role_R_2", "click btn_Start", "click btn_LimitFloor", "run 1");
		Assert.Equal("R_2", Find<Player>().id);
		PlayerSpwaner spwaner = Find<PlayerSpwaner>();
		spwaner.playerPrefabs = spwaner.playerPrefabs.Where(p => p.GetComponent<Player>().id != "R_2").ToArray();
		// Without R_2's prefab, SpawnPlayer(0) gives null.
		Assert.Null(spwaner.SpawnPlayer(0));
		// R_2 has now been played, so the next start no longer marks it new.
		Scene.Start(false);
		Assert.DoesNotContain("Role_R_2/new", Host.Show());
	}

	[Fact]
	public void Job11_MusicAndSoundSwitchesAreSaved() {
		Assert.True(Find<BGM>().GetComponent<AudioSource>().isPlaying);
		Do("click btn_GetGift", "click btn_Setting", "click btn_BGM", "click btn_Sound");
		Assert.Contains("Setting/btn_BGM/go_dontBgm", Host.Show());
		Assert.Contains("Setting/btn_Sound/go_dontSound", Host.Show());
		// After a restart, both switches are still off and the BGM source is silent, so the
		// choices were saved.
		Scene.Start(false);
		Assert.False(BGM.Instance.getBGM());
		Assert.False(Find<BGM>().GetComponent<AudioSource>().isPlaying);
		Assert.False(SoundSource.Instance.getSoundSource());
	}

	[Fact]
	public void Job12_WhenTheRefillCountdownEndsALifeIsAddedAndTheNextOneStarts() {
		Do("click btn_GetGift", "run 1.1");
		Assert.Matches(@"lab_oppTime: 05:\d\d", Host.Show());
		// Setting the refill countdown's aim to now ends it: lives go 5 to 6, and a new 6-minute
		// count starts, read as 05 or 06 minutes.
		Clock.getInstance().getCountDown().adjustmentAimTime(DateTime.Now.Ticks);
		Do("run 1.1");
		Assert.Equal(6, Count("DJ_6"));
		Assert.Contains("Win_Menu/lab_Opp: 6/10", Host.Show());
		Assert.Matches(@"lab_oppTime: 0[56]:\d\d", Host.Show());
	}

	[Fact]
	public void Job13_BackgroundTilesFillTheScreenAndScrollWithDecorations() {
		TakeGiftAndOpenModes();
		Do("click btn_LimitFloor", "run 1");
		ClimbGuideFloors(2);
		Transform bg = BgManager.Instance.transform;
		float firstTileY = bg.GetChild(1).position.y;
		KeepClimbing(10);
		float bottom = Camera.main.ScreenToWorldPoint(Vector3.zero).y, top = -bottom;
		Transform[] tiles = bg.GetComponentsInChildren<Transform>().Where(t => t.name.StartsWith("Background")).ToArray();
		// The tiles have moved down and must cover the screen height together. Each tile spans 6 ×
		// its y scale above and below its centre, and the top is taken as the mirror of the
		// bottom.
		Assert.True(tiles[0].position.y < firstTileY);
		Assert.True(tiles.Min(t => t.position.y - 6 * t.localScale.y) <= bottom);
		Assert.True(tiles.Max(t => t.position.y + 6 * t.localScale.y) >= top);
		Assert.Contains(bg.GetComponentsInChildren<Transform>(), t => t.name.StartsWith("SideDecoration") || t.name.StartsWith("Cloud"));

		// Tiles laid side by side scroll and are cleared by the next reset.
		BgManager.Instance.isPiece = true;
		int[] counts = new int[2];
		for (int i = 0; i < 2; i++) {
			BgManager.Instance.SetBackground();
			Do("run 0.02");
			BgManager.Instance.MoveBg(1);
			counts[i] = bg.GetComponentsInChildren<Transform>().Count(t => t.name.StartsWith("Background"));
		}
		// Equal counts after two reset-and-scroll cycles mean a reset clears the pieces it laid
		// before.
		Assert.Equal(counts[0], counts[1]);
	}

	[Fact]
	public void Job14_EscapeTwiceQuicklyQuits() {
		Do("key escape");
		Assert.Contains(".goOn2Exit()", Printed);
		// The first escape only asks to exit; the second one quits.
		Assert.False(Engine.quitting);
		Do("key escape");
		Assert.True(Engine.quitting);
	}

	[Fact]
	public void Job15_TheDebugButtonDeletesTheSave() {
		Assert.Contains("2g_archive_CurRId = R_1", Host.Prefs());
		Do("click Clean Archive");
		Assert.Equal("(empty save)", Host.Prefs());
	}

	[Fact]
	public void Job16_AnAppStorePurchaseIsAskedAndLeftUnpaid() {
		ManagerPay.ios_payRequset("P_4");
		Assert.Contains("[store] purchase P_4: not paid", Printed);
		// An App Store request is only logged as unpaid: no loading window appears and no items
		// arrive.
		Assert.Null(Find<Win_Loading>());
		Assert.Equal(0, Count("DJ_7"));

		// A confirmed purchase (test only) grants P_1's role only while it isn't owned.
		ManagerPay.ios_paySuccess("P_1");
		Assert.True(Service.p_ownRole("R_2"));
		Assert.Equal(5, Count("DJ_6"));
		// A second success for P_1 adds nothing once R_2 is owned: DJ_6 stays at 5.
		ManagerPay.ios_paySuccess("P_1");
		Assert.Equal(5, Count("DJ_6"));
	}

	[Fact]
	public void Job17_GameDoorSetsUpThePlatformBridgePayerCallbackAndBackKey() {
		foreach (string call in new[] { ".info_setSN(", ".getSimName()", ".initServices()", ".initShowLv()" }) {
			Assert.Contains("[java] com.unity3d.player.UnityPlayer.currentActivity" + call, Printed);
		}
		// Startup also leaves a payer, a Payer_OSCB on _OSCallBack and an ExitCtrl on GameDoor.
		Assert.NotNull(GameDoorTemplate.payer);
		Assert.NotNull(Named("_OSCallBack").GetComponent<Payer_OSCB>());
		Assert.NotNull(Find<GameDoor>().GetComponent<ExitCtrl>());
	}

	[Fact]
	public void Job18_CameraEffectsAndSelfRemovingEffects() {
		CameraControl.Instance.CameraFadeIn(0.5f);
		Do("run 0.6");
		Assert.Contains("camera fade 0.50", Host.Show());
		CameraControl.Instance.CameraShake();
		Do("run 0.2");
		// The shake moves the camera off (0, 0, -10), and it is back there 0.8 s after the shake
		// began.
		Assert.NotEqual(new Vector3(0, 0, -10), Camera.main.transform.position);
		Do("run 0.6");
		Assert.Equal(new Vector3(0, 0, -10), Camera.main.transform.position);

		TakeGiftAndOpenModes();
		Do("click btn_LimitFloor", "run 1", "tap 1", "run 0.1");
		Assert.NotNull(Named("MSUI_LF(Clone)"));
		Assert.NotNull(Named("JumpEffect(Clone)"));
		// The menu and jump effects made by the tap are gone 2 s later.
		Do("run 2");
		Assert.Null(Named("MSUI_LF(Clone)"));
		Assert.Null(Named("JumpEffect(Clone)"));
	}

	[Fact]
	public void Job19_DevToolsWritesReadsSerializesAndCopies() {
		Directory.CreateDirectory(Path.Combine(Application.dataPath, "Resources", "Data"));
		Vo_Role role = new Vo_Role { id = "R_3", name = "小苹果" };
		DevTools.writeFileXml(DevTools.Serializer(role), "role.xml");
		// A Vo_Role keeps its name through serializing, writing, reading and deserializing.
		// cloneVo keeps the id, and a file that does not exist reads as null.
		Vo_Role back = (Vo_Role)DevTools.Deserialize(DevTools.readFileXml("role.xml"), typeof(Vo_Role));
		Assert.Equal("小苹果", back.name);
		Assert.Equal("R_3", role.cloneVo().id);
		Assert.Null(DevTools.readFileXml("missing.xml"));
	}
}
