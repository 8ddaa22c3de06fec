/*
 * Checks the shared helpers through their public calls, one fact per test. Each test builds what
 * it needs and advances the game with Do("run …"). It then asserts on returned values, label text,
 * activation and what was printed.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// The helpers the jobs rest on: Cxor, ShowTime, RamdonFactory, ObjectPool, DNumber, the catalogue
/// copies, and the effects that clean up after themselves.
/// </summary>
public class HelperRules : GameTest {
	[Fact]
	public void CxorMasksNumbersAndGivesThemBack() {
		// SetVal returns a masked form that differs from the plain value, and GetVal undoes it
		// exactly, for ints and floats alike.
		Assert.NotEqual(42, Cxor.SetVal(42));
		Assert.Equal(42, Cxor.GetVal(Cxor.SetVal(42)));
		Assert.Equal(6.5f, Cxor.GetVal(Cxor.SetVal(6.5f)));
		// P_4 reads back as a price of 6, the same figure Job09 expects in that pack's purchase
		// text.
		Assert.Equal(6f, Service.f_getVo_Pay("P_4").money);
	}

	[Fact]
	public void ShowTimeFormatsSecondsAndMinutes() {
		// 75.5 s elapsed is written as seconds, then milliseconds: 75'500''. A 0.04 s gap between
		// start and end still shows as zero.
		Assert.Equal("75'500''", ShowTime.showTime_s(0, 75.5f));
		Assert.Equal("0'000''", ShowTime.showTime_s(10, 10.04f));
		// showTime does not wrap minutes into hours: 3725 s is 62 minutes and 5 seconds, so it
		// gives 62:05.
		Assert.Equal("62:05", ShowTime.showTime(0, 3725));
	}

	[Fact]
	public void RamdonFactoryStaysInItsRanges() {
		RamdonFactory rf = RamdonFactory.instance();
		// getRandom(0, 3) must never give 3, so its upper bound is left out. getRandom_f(2) stays
		// within 0 to 2, prob(100) passes and prob(0) fails.
		Assert.All(Enumerable.Range(0, 100).Select(i => rf.getRandom(0, 3)), n => Assert.InRange(n, 0, 2));
		Assert.All(Enumerable.Range(0, 100).Select(i => rf.getRandom_f(2)), f => Assert.InRange(f, 0, 2));
		Assert.True(rf.prob(100));
		Assert.False(rf.prob(0));
	}

	[Fact]
	public void TheObjectPoolReusesWhatWasReleasedAndListsItOnce() {
		ObjectPool pool = ObjectPool.getInstance();
		GameObject gem = pool.getGOInPool("DJ_1");
		// Releasing the same object twice must not list it twice. The released object is switched
		// off, one get hands it back, and the next get makes a new one.
		pool.releaseGOInPool(gem);
		pool.releaseGOInPool(gem);
		Assert.False(gem.activeSelf);
		Assert.Same(gem, pool.getGOInPool("DJ_1"));
		Assert.NotSame(gem, pool.getGOInPool("DJ_1"));
	}

	[Fact]
	public void DNumberCountsItsLabelToTheTarget() {
		UILabel label = new GameObject("count").AddComponent<UILabel>();
		label.text = "5";
		DNumber counter = label.gameObject.AddComponent<DNumber>();
		// Counting from 5 toward 8, the label shows 6 after 0.02 s and has reached 8 by 0.2 s.
		counter.updateNum(8);
		Do("run 0.02");
		Assert.Equal("6", label.text);
		Do("run 0.2");
		Assert.Equal("8", label.text);
		// Steps of 3 don't divide the gap to 501; the count stops on it.
		counter.updateNum(501);
		Do("run 4");
		Assert.Equal("501", label.text);
		// A further step leaves 501 in place, so the count neither overshoots nor keeps moving.
		Do("run 0.02");
		Assert.Equal("501", label.text);
	}

	[Fact]
	public void AGameTimerMayStartItselfAgainFromItsEndAndStillBeRemoved() {
		ClockGT clock = ClockGT.getInstance();
		int rounds = 0;
		CountDownGT.DE_RunOnDone again = null;
		// The done callback adds a new 0.5 s timer under the same key from inside the clock's own
		// run. Over 2.1 s that gives four rounds, at 0.5, 1.0, 1.5 and 2.0 s.
		again = now => {
			rounds++;
			clock.addCountDownGT(new CountDownGT(now + 0.5f, "DJ_1") { deRunOnDone = again }, "DJ_1");
		};
		clock.addCountDownGT(new CountDownGT(clock.getGMTTime() + 0.5f, "DJ_1") { deRunOnDone = again }, "DJ_1");
		Do("run 2.1");
		Assert.Equal(4, rounds);
		// No InvalidOperationException may be printed while timers are added during that run.
		// game_isStrong holds while the DJ_1 timer exists and drops once it is removed.
		Assert.DoesNotContain("InvalidOperationException", Printed);
		Assert.True(Service.game_isStrong());
		clock.removeCountDownGT("DJ_1");
		Do("run 0.1");
		Assert.False(Service.game_isStrong());
	}

	[Fact]
	public void CopiesKeepTheirOwnLists() {
		Vo_GData data = Service.game_getDataGaming();
		// game_getDataStart must hand out its own dj_useOnStart list: clearing the copy leaves
		// DJ_7 in the gaming data, while plain values such as blood still match.
		data.dj_useOnStart.Add("DJ_7");
		Vo_GData copy = Service.game_getDataStart();
		copy.dj_useOnStart.Clear();
		Assert.Equal(new[] { "DJ_7" }, data.dj_useOnStart);
		Assert.Equal(data.blood, copy.blood);
		Assert.Equal(30, Service.f_getVo_Pay("P_7").buyList[2].count);
	}

	[Fact]
	public void EffectsSortRenderersFitViewportsAndEndThemselves() {
		GameObject sprite = new GameObject("sprite");
		sprite.AddComponent<SpriteRenderer>();
		RenderSorting sorting = sprite.AddComponent<RenderSorting>();
		// RenderSorting must pass its layer and order on to the sprite's Renderer.
		sorting.sortingLayerName = "Front";
		sorting.sortingOrder = 3;

		GameObject view = new GameObject("viewport");
		UIViewport viewport = view.AddComponent<UIViewport>();
		view.AddComponent<Camera>();
		viewport.topLeft = new GameObject("topLeft").transform;
		viewport.bottomRight = new GameObject("bottomRight").transform;
		viewport.topLeft.position = new Vector3(-2, 2, 0);
		viewport.bottomRight.position = new Vector3(2, -2, 0);
		// The corners (-2, 2) and (2, -2) span 4 world units, equal to fullSize. The camera's
		// orthographicSize comes out as half of that, 2.
		viewport.fullSize = 4;

		GameObject sparks = new GameObject("sparks");
		sparks.AddComponent<ParticleSystem>().duration = 0.5f;
		// With OnlyDeactivate, the 0.5 s effect is switched off rather than destroyed. After 2 s
		// it is inactive yet still true as an object.
		sparks.AddComponent<CFX_AutoDestructShuriken>().OnlyDeactivate = true;
		Do("run 0.1");
		Assert.Equal(("Front", 3), (sprite.GetComponent<Renderer>().sortingLayerName, sprite.GetComponent<Renderer>().sortingOrder));
		Assert.Equal(0.5f, view.GetComponent<Camera>().rect.height, 3);
		Assert.Equal(2f, view.GetComponent<Camera>().orthographicSize, 3);
		Do("run 2");
		Assert.False(sparks.activeSelf);
		Assert.True(sparks);
	}
}
