/*
 * Exercises round rules end to end: each test drives the menus with Do commands, then checks
 * runners, floors and obstacles in the scene, the shared game data from Service, and the Host's
 * text dump of the screen. StartRound and DropOn are the shared setup. StartRound returns the
 * runners sorted left to right. DropOn puts a pooled obstacle right on a runner, so a pickup or
 * hit lands within one short run step. Most tests click btn_GetGift first, because without it a
 * start opens a gift window instead of a round.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// The rules a round rests on: the tower, pickups and hazards on the runner, boosters, modes and
/// their ends, played in the start's scene.
/// </summary>
public class PlayRules : GameTest {
	// Starts a limit-floor round on two fields and taps both runners onto Guide_F_Go.
	static Player[] StartRound(string mode = "btn_LimitFloor") {
		Do("click btn_Start", "click " + mode, "run 1");
		ClimbGuideFloors(2);
		// Sorting by x makes runners[0] always the leftmost field, so tests can target one field
		// by index.
		return FindAll<Player>().OrderBy(p => p.transform.position.x).ToArray();
	}

	// Lays a pool obstacle on the runner, as ObstacleSpawner lays them on floors.
	static Obstacle DropOn(Player runner, string djId, float up = 0) {
		ObstacleSpawner spawner = runner.game.obstacleSpawner;
		GameObject dj = ObjectPool.getInstance().getGOInPool(djId);
		dj.transform.position = runner.transform.position + new Vector3(0, up, 0);
		// Parenting under the spawner matches spawned obstacles; the magnet check later relies on
		// the parent being cleared when the obstacle is pulled.
		dj.transform.parent = spawner.transform;
		Obstacle obstacle = dj.GetComponent<Obstacle>();
		// Movers are bounded between the building's walls, inset by half an obstacle width on each
		// side; the 0.5 margins in the mover test assume this inset.
		float inset = spawner.obstacleWidth / 2;
		obstacle.SetObstacleInfo(djId, spawner, runner.game.buildingSpwaner.getXPoint(-1) + inset, runner.game.buildingSpwaner.getXPoint(1) - inset);
		return obstacle;
	}

	/// <summary>
	/// One lives count shared by all fields, so a hit on any runner lowers it.
	/// </summary>
	static int Blood { get { return Service.game_getDataGaming().blood; } }

	[Fact]
	public void TheTowerReachesAboveTheScreenTypesItsFloorsAndStaysBoundedWhileSinking() {
		Do("click btn_GetGift");
		StartRound("btn_Infinite");
		KeepClimbing(60);
		Game game = FindAll<Game>()[0];
		Floor[] floors = game.GetComponentsInChildren<Floor>();
		Assert.InRange(floors.Length, 5, 8);
		// Floor names have the form "Floor N"; the number of the first child is the lowest floor
		// still alive.
		int lowest = int.Parse(floors[0].name.Split(' ')[1]);
		Assert.True(lowest > 60);
		// Surviving floors must be consecutive, so sunk floors are removed from the bottom without
		// gaps.
		Assert.Equal(Enumerable.Range(lowest, floors.Length).Select(n => "Floor " + n), floors.Select(f => f.name));
		Assert.True(floors.Last().transform.position.y > Camera.main.ScreenToWorldPoint(new Vector3(0, Screen.height, 0)).y);
		Assert.True(floors.Select(f => f.GetFloorType()).Distinct().Count() > 1);
		// Obstacles stay within four per live floor, so the spawner releases them as floors sink.
		Assert.InRange(game.obstacleSpawner.transform.childCount, 1, 4 * floors.Length);
		Assert.InRange(ObjectPool.getInstance().F_Father.transform.childCount, 1, 80);
	}

	[Fact]
	public void FloorsBelowSixCarryNoObstacles() {
		Do("click btn_GetGift", "click btn_Start", "click btn_LimitFloor", "run 1");
		Game game = FindAll<Game>()[0];
		float floor6 = game.GetComponentsInChildren<Floor>().First(f => f.name == "Floor 6").transform.position.y;
		Assert.NotEmpty(game.obstacleSpawner.GetComponentsInChildren<Obstacle>());
		// Every obstacle must sit above Floor 6, which leaves floors 1 to 5 clear.
		Assert.All(game.obstacleSpawner.GetComponentsInChildren<Obstacle>(), o => Assert.True(o.transform.position.y > floor6));
	}

	[Fact]
	public void EachFloorTypeSetsWalkingAndSinkingSpeeds() {
		Vo_Speed d = Service.floor_jumpOnFloor("F_Deceleration"), l = Service.floor_jumpOnFloor("F_Acceleration_L");
		Vo_Speed r = Service.floor_jumpOnFloor("F_Acceleration_R"), p = Service.floor_jumpOnFloor("F_Acceleration_P");
		// Walking speed starts at 2.3; deceleration scales it by 0.4 and acceleration by 1.6. The
		// L and R types double only one side, and P multiplies the 1.5 sinking speed by 1.8,
		// giving 2.7.
		Assert.Equal(2.3f * 0.4f, d.role_l, 3);
		Assert.Equal(2.3f * 1.6f, Service.floor_jumpOnFloor("F_Acceleration").role_r, 3);
		Assert.Equal((4.6f, 2.3f), (l.role_l, l.role_r));
		Assert.Equal((2.3f, 4.6f), (r.role_l, r.role_r));
		Assert.Equal(1.5f * 1.8f, p.floor_up, 3);
		Assert.Equal(1.5f, Service.floor_jumpOnFloor("Guide_F_Go").floor_up);

		Do("click btn_GetGift");
		Player runner = StartRound()[0];
		Do("tap 1", "run 0.3");
		// Reads the type of the floor that field 1 lands on after the tap from the screen dump;
		// the game's moveSpeed must then equal that type's sinking speed.
		string type = System.Text.RegularExpressions.Regex.Match(Host.Show(), "field 1: .* on Floor 6 (\\w+)").Groups[1].Value;
		Assert.StartsWith("F_", type);
		Assert.Equal(Service.floor_jumpOnFloor(type).floor_up, runner.game.moveSpeed);
	}

	[Fact]
	public void GuideFloorsComeFirstThenOrdinaryUntilSixThenTypesByChance() {
		Assert.Equal(new[] { "Guide_F_Jump", "Guide_F_Flame", "Guide_F_Gem", "Guide_F_Blood", "Guide_F_Go" },
			Enumerable.Range(1, 5).Select(n => Service.floor_Build(n).tag));
		// Building guide floors must not switch the game into guide mode.
		Assert.False(ManagerGuide.isGuide());
		// Across 200 floors from 6 upward, exactly six distinct types appear, so the choice is
		// random but drawn from a fixed set.
		Assert.Equal(6, Enumerable.Range(6, 200).Select(n => Service.floor_Build(n).tag).Distinct().Count());
	}

	[Fact]
	public void FlamesCostLivesUntilDeathAndHeartsHealOnlyUpToTheDifficultysMaximum() {
		Do("click btn_GetGift");
		Player[] runners = StartRound();
		DropOn(runners[0], "DJ_2");
		Do("run 0.1");
		// The round starts with 2 lives; DJ_2 takes one and puts the runner into Hit.
		Assert.Equal(1, Blood);
		Assert.Equal(PlayerState.Hit, runners[0].GetState());
		DropOn(runners[0], "DJ_5");
		Do("run 0.1");
		DropOn(runners[0], "DJ_5");
		Do("run 0.1");
		// Two DJ_5 pickups heal only back to 2, the cap at this difficulty.
		Assert.Equal(2, Blood);
		Assert.Contains("HUD: lives 2/2", Host.Show());
		DropOn(runners[1], "DJ_3");
		DropOn(runners[0], "DJ_4");
		// Both hits land in the same step, taking lives from 1 to 0; one runner ends in Die and
		// the other in Failed, compared after sorting by enum order.
		Do("run 0.1");
		Assert.Equal(0, Blood);
		Assert.Equal(new[] { PlayerState.Die, PlayerState.Failed }, runners.Select(r => r.GetState()).OrderBy(st => st));
	}

	[Fact]
	public void EveryFifthGemMakesAllRunnersRushForThreeSeconds() {
		Do("click btn_GetGift");
		Player[] runners = StartRound();
		for (int i = 1; i <= 5; i++) {
			DropOn(runners[0], "DJ_1");
			Do("run 0.1");
			// The gem counter on screen rises by one per DJ_1.
			Assert.Contains("gems " + i + "/5", Host.Show());
		}
		Assert.All(runners, r => Assert.Equal(PlayerState.Rush, r.GetState()));
		Assert.True(Service.game_isStrong());
		DropOn(runners[0], "DJ_2");
		Do("run 0.1");
		// While strong, a DJ_2 hit costs no life.
		Assert.Equal(2, Blood);
		// 3.6 seconds covers the three-second rush plus margin; afterwards the counter no longer
		// shows 5/5.
		Do("run 3.6");
		Assert.False(Service.game_isStrong());
		Assert.DoesNotContain("gems 5/5", Host.Show());
		Assert.All(runners, r => Assert.NotEqual(PlayerState.Rush, r.GetState()));
	}

	[Fact]
	public void TheShieldTakesOneFlameAndTheMagnetPullsInAHeart() {
		Do("click btn_GetGift");
		// Owning DJ_8 and DJ_9 before the start makes them active for the round.
		Service.p_receiveItem("DJ_8", 1);
		Service.p_receiveItem("DJ_9", 1);
		Player[] runners = StartRound();
		DropOn(runners[0], "DJ_2");
		Do("run 0.1");
		// The first DJ_2 is absorbed and the shield child is removed; the second one costs a life.
		Assert.Equal(2, Blood);
		Assert.Empty(runners[0].GetComponentsInChildren<Shield>());
		DropOn(runners[0], "DJ_2");
		Do("run 0.1");
		Assert.Equal(1, Blood);

		Obstacle heart = DropOn(runners[1], "DJ_5", 1.6f);
		Do("run 0.1");
		// Dropped 1.6 above runner 1, the heart is pulled in within 0.1 seconds, which clears its
		// parent, and it heals 0.3 seconds later.
		Assert.Null(heart.transform.parent);
		Do("run 0.3");
		Assert.Equal(2, Blood);
	}

	[Fact]
	public void MoversPingPongBetweenTheWallsFlyForwardAroundAndHeartsDriftDown() {
		Do("click btn_GetGift", "click btn_Start", "click btn_LimitFloor", "run 1");
		Player runner = FindAll<Player>()[0];
		float left = runner.game.buildingSpwaner.getXPoint(-1) + 0.5f, right = runner.game.buildingSpwaner.getXPoint(1) - 0.5f;
		Obstacle pingPong = DropOn(runner, "DJ_3", 3), forward = DropOn(runner, "DJ_4", 4.5f), heart = DropOn(runner, "DJ_5", 6);
		pingPong.MovePingPong();
		forward.MoveForward();
		heart.MoveDown();
		// 200 steps of 0.1 seconds sample 20 seconds of movement.
		float[] xs = new float[200], fs = new float[200];
		float y = heart.transform.position.y, fell = 0;
		for (int i = 0; i < xs.Length; i++) {
			Do("run 0.1");
			xs[i] = pingPong.transform.position.x;
			fs[i] = forward.transform.position.x;
			// After i == 49, fifty steps have run, which is 5 seconds; at 0.6 units per second the
			// heart should fall 3.0.
			if (i == 49) fell = y - heart.transform.position.y;
		}
		Assert.InRange(xs.Min(), left - 0.05f, left + 0.1f);
		Assert.InRange(xs.Max(), right - 0.1f, right + 0.05f);
		// A step where x drops by more than 1 shows the forward mover wrapping back to the other
		// side.
		Assert.Contains(fs.Zip(fs.Skip(1), (a, b) => b < a - 1), jumpedBack => jumpedBack);
		Assert.Equal(0.6f * 5, fell, 1);
	}

	[Fact]
	public void MoreDifficultyMeansMoreFieldsAndLives() {
		Do("click btn_GetGift");
		StartRound();
		// Waiting 6 seconds ends the first round; btn_R then raises the difficulty one step.
		Do("run 6", "click btn_Close", "click btn_Start", "run 0.1", "click btn_R");
		Assert.Contains("Grid (centred: dif3)", Host.Show());
		Do("click btn_LimitTime", "run 1");
		Assert.Equal(3, FindAll<Game>().Length);
		Assert.Contains("HUD: lives 3/3", Host.Show());
		// Three fields need their guide floors climbed before the round goes on.
		ClimbGuideFloors(3);
		Do("run 6", "click btn_Close", "click btn_Start", "run 0.1", "click btn_R", "click btn_R", "click btn_Infinite", "run 1");
		Assert.Equal(4, FindAll<Game>().Length);
		// A second btn_R press reaches D_4: four fields and four lives.
		Assert.Contains("game: GameOver, Infinite, D_4", Host.Show());
		Assert.Contains("HUD: lives 4/4", Host.Show());
	}

	[Fact]
	public void WithoutLivesOrBoostersTheirPacksOpenInstead() {
		Do("click btn_Start", "click btn_Infinite");
		Assert.StartsWith("windows: Win_Gift (P_3), Win_Menu", Host.Show());
		// Clicking btn_dj10 after the gift still shows the same P_3 gift window, so no round
		// starts.
		Do("click btn_GetGift", "click btn_dj10");
		Assert.StartsWith("windows: Win_Gift (P_3), Win_Menu", Host.Show());
		Do("click btn_dj8_unUse");
		// Booster buttons that are not owned open their own packs, P_6 and P_5, and no Game is
		// ever created.
		Assert.StartsWith("windows: Win_Gift (P_6)", Host.Show());
		Do("click btn_dj9_unUse");
		Assert.StartsWith("windows: Win_Gift (P_5)", Host.Show());
		Assert.Empty(FindAll<Game>());
	}

	[Fact]
	public void SurvivingTheTimeOrReachingFloor100PlaysTheWinBeforeTheFinishWindow() {
		Do("click btn_GetGift");
		StartRound("btn_LimitTime");
		KeepClimbing(80);
		Do("run 2.5");
		Assert.True(Find<VictoryFinish>() != null);
		Assert.Equal("LimitTime", Find<VictoryFinish>().titleSprite.spriteName);
		Do("run 4");
		Assert.Contains("Win_Finish/lab_Finish: 活着就是超神!", Host.Show());
		// Surviving a LimitTime round records the full 60 seconds as the best time at D_2.
		Assert.Equal(60f, Service.p_getBestTime(GameEnum.EnumDifficulty.D_2));

		Do("click btn_Close", "click btn_LimitFloor", "run 1");
		ClimbGuideFloors(2);
		KeepClimbing(80);
		Assert.Equal(100, GameManager.Instance.GetTopLevel());
		Do("run 7");
		Assert.Contains("Win_Finish/lab_Finish: 俺在 100层等你!", Host.Show());
		Assert.Equal(100, Service.p_getMaxFloor(GameEnum.EnumDifficulty.D_2));
		// Not signed in, the leaderboard button sends the run's own time.
		Do("click btn_TestLB");
		// The run's length in whole seconds must match the score that the leaderboard button
		// submits.
		int seconds = Mathf.RoundToInt(Vo_GData.time_finishGame - Vo_GData.time_startGame);
		Assert.InRange(seconds, 10, 80);
		Assert.Contains(".submitScore(2, 2, " + seconds + ", True)", Printed);
	}
}
