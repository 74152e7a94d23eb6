// Each level's objects are built as the scene would hold them and driven as a player would, through the
// engine stand-in. The engine is static, so every test sits in this one class and they run one at a time.
using System;
using Xunit;
using UnityEngine;

public class GameTests {
	GameObject hint;
	AudioContainer audio;

	/// <summary>
	/// Every test starts from a fresh scene; tests that call Scene() again start over mid-test.
	/// </summary>
	public GameTests() { Scene(); }

	void Scene() {
		Host.Clear();
		// Null lets tests assert that no level has loaded yet.
		Application.loadedLevelName = null;
		// Holdable reads Camera.main while dragging, and this is the scene's only camera.
		Obj("Main Camera", 0, 0).transform.position = new Vector3(0, 0, -10);
		GameObject.Find("Main Camera").AddComponent<Camera>();
		hint = Obj("hint", 0, 0);
		// Starts hidden so tests can tell when something shows it.
		hint.SetActive(false);
		Obj("hints", 0, 0).AddComponent<HintController>().hint = hint;
		audio = Obj("audio", 0, 0).AddComponent<AudioContainer>();
		// One clip, so only index 0 is valid.
		audio.clips = new[] { new AudioClip() };
		audio.gameObject.AddComponent<AudioSource>();
		Host.Frame();
	}

	static GameObject Obj(string name, float x, float y, bool pressable = false) {
		GameObject g = new GameObject(name);
		g.transform.position = new Vector3(x, y, 0);
		// Only pressable objects get a collider, which mouse presses need.
		if (pressable) g.AddComponent<BoxCollider2D>();
		return g;
	}
	// A surface with spots at x = -1, 0, 1 on the line y.
	static T Surface<T>(float y, bool shown) where T : CanErase, new() {
		GameObject s = Obj("surface", 0, y);
		for (int i = -1; i <= 1; i++) {
			GameObject spot = Obj("spot", i, y);
			spot.SetActive(shown);
			spot.transform.SetParent(s.transform);
		}
		return s.AddComponent<T>();
	}
	static int Shown(Component surface) {
		int n = 0;
		// Counts activeSelf, so only each spot's own flag matters.
		foreach (Transform spot in surface.transform) if (spot.gameObject.activeSelf) n++;
		return n;
	}
	static void Press(GameObject g) {
		Host.PointAt(g.transform.position);
		Host.Press();
	}
	static void Tap(GameObject g) {
		Press(g);
		Host.Release();
	}
	// Moves the pointer from x = -2 to 2 on the line y, a frame at each step.
	static void Sweep(float y) {
		// Float steps of 0.1 pass near each spot at -1, 0 and 1; accumulated error can drop the
		// final x = 2.
		for (float x = -2; x <= 2; x += 0.1f) {
			Host.PointAt(new Vector3(x, y, 0));
			Host.Frame();
		}
	}
	/// <summary>
	/// The 0.01 tolerance absorbs float drift from tweens and frame steps.
	/// </summary>
	static void Near(Vector3 expected, Vector3 actual) { Assert.True(Vector3.Distance(expected, actual) < 0.01f, $"{actual} is not {expected}"); }

	[Fact]
	public void PlayStarHidesTheBannerThenPlaysAndGoesHome() {
		// Set first so the check below shows the star's start hid it.
		Admob.bannerShown = true;
		GameObject star = Obj("play", 0, 0, true);
		star.AddComponent<Play_star>();
		Host.Frame();
		Assert.False(Admob.bannerShown);
		Tap(star);
		Assert.Same(audio.clips[0], audio.GetComponent<AudioSource>().lastPlayed);
		// The home load comes after 0.4 s but by 0.6 s from the tap.
		Host.Frames(0.4f);
		Assert.Null(Application.loadedLevelName);
		Host.Frames(0.2f);
		Assert.Equal("home", Application.loadedLevelName);
	}

	[Fact]
	public void LevelLoadEndsPendingInvokes() {
		GameObject star = Obj("play", 0, 0, true);
		star.AddComponent<Play_star>();
		Host.Frame();
		Tap(star);
		// Loading another level before 0.6 s must cancel the pending home load.
		Application.LoadLevel("man2");
		Host.Frames(1);
		Assert.Equal("man2", Application.loadedLevelName);
	}

	[Fact]
	public void NextScreenHidesTheBannerAndLoadsItsLevel() {
		Admob.bannerShown = true;
		GameObject next = Obj("next", 0, 0, true);
		// Game32 loads "man3.2".
		next.AddComponent<NextScreen>().GameNext = NextScreen.Next.Game32;
		Tap(next);
		Assert.False(Admob.bannerShown);
		Assert.Equal("man3.2", Application.loadedLevelName);
	}

	NextScreen EndScreen(NetworkReachability reach) {
		// Set before the frame below, since TestConnect reads it only at Start.
		Application.internetReachability = reach;
		GameObject.Find("Main Camera").AddComponent<FullScreen>();
		Obj("LoadAdsApp", 0, 0).AddComponent<TestConnect>();
		NextScreen home = Obj("home", 0, 0, true).AddComponent<NextScreen>();
		home.GameNext = NextScreen.Next.Home;
		home.isEnd = true;
		home.menu1 = Obj("menu1", 0, 0);
		home.menu2 = Obj("menu2", 0, 0);
		home.menu1.SetActive(false);
		home.menu2.SetActive(false);
		Host.Frame();
		return home;
	}

	[Fact]
	public void EndScreenFirstHomeTapShowsMenusWhenConnected() {
		NextScreen home = EndScreen(NetworkReachability.ReachableViaLocalAreaNetwork);
		Admob.bannerShown = true;
		// When connected, the first tap opens the menus instead of loading; the second loads home.
		Tap(home.gameObject);
		Assert.False(Admob.bannerShown);
		Assert.False(GameObject.Find("Main Camera").GetComponent<FullScreen>().EnableBanner);
		Assert.True(home.menu1.activeSelf && home.menu2.activeSelf);
		Assert.Null(Application.loadedLevelName);
		Tap(home.gameObject);
		Assert.Equal("home", Application.loadedLevelName);
	}

	[Fact]
	public void EndScreenFirstHomeTapGoesHomeWhenOffline() {
		NextScreen home = EndScreen(NetworkReachability.NotReachable);
		// Offline, the first tap goes straight home and the menus stay hidden.
		Tap(home.gameObject);
		Assert.False(home.menu1.activeSelf);
		Assert.Equal("home", Application.loadedLevelName);
	}

	[Fact]
	public void MusicOutlivesLevelLoadsAndCopiesAreDestroyed() {
		// Static reset so an earlier test's instance doesn't count as the survivor.
		nhacnen.nhac_nen = null;
		Obj("music", 0, 0).AddComponent<nhacnen>();
		Host.Frame();
		// The first instance survives the load; the one added afterwards is destroyed.
		Application.LoadLevel("man2");
		Obj("music copy", 0, 0).AddComponent<nhacnen>();
		Host.Frame();
		Assert.NotNull(GameObject.Find("music"));
		Assert.Null(GameObject.Find("music copy"));
	}

	[Fact]
	public void FloorCleanerPoursThenTheMopCanBeTaken() {
		GameObject mop = Obj("mop", 0, 0, true);
		re_lau lau = mop.AddComponent<re_lau>();
		lau.bongbong = Obj("foam", 0, 0);
		lau.bongbong.SetActive(false);
		lau.vetban = Surface<CanErase>(-3, false);
		GameObject bottle = Obj("bottle", 3, 0, true), drop = Obj("drop", 0, 0);
		nuoc_lau_san pour = bottle.AddComponent<nuoc_lau_san>();
		pour.relau = mop;
		pour.nuoc1 = Obj("water1", 0, 0);
		pour.nuoc2 = Obj("water2", 0, 0);
		pour.giotnuoc = drop;
		pour.pos_giotnuoc = Obj("drop here", 1, 1);
		pour.move_nuoc_lau_san = bottle.AddComponent<MoveIn>();
		pour.nuoc1.SetActive(false);
		pour.nuoc2.SetActive(false);
		drop.SetActive(false);
		Host.Frames(1.1f);
		// Before pouring, the mop gives no foam and the hint points at the bottle.
		Tap(mop);
		Assert.False(lau.bongbong.activeSelf);
		Near(bottle.transform.position, hint.transform.position);
		Tap(bottle);
		Assert.False(hint.activeSelf);
		Host.Frames(1.5f);
		// 1.5 s after the tap the bottle sits at the pour spot, tilted 140 degrees.
		Near(new Vector3(0.2f, 0.7f, 0), bottle.transform.position);
		Assert.Equal(140, bottle.transform.rotation.eulerAngles.z);
		Assert.True(drop.activeSelf);
		Near(new Vector3(1, 1, 0), drop.transform.position);
		Host.Frames(1);
		Assert.True(pour.nuoc1.activeSelf && !pour.nuoc2.activeSelf);
		Host.Frames(1);
		Assert.True(pour.nuoc2.activeSelf && !drop.activeSelf);
		Host.Frames(1.5f);
		// Then the bottle leaves to y -9.3, the water hides and the hint moves to the mop.
		Near(new Vector3(0.2f, -9.3f, 0), bottle.transform.position);
		Assert.False(pour.nuoc1.activeSelf || pour.nuoc2.activeSelf);
		Near(Vector3.one, mop.transform.localScale);
		Assert.True(hint.activeSelf);
		Near(mop.transform.position, hint.transform.position);
		// A second bottle tap changes nothing; the hint stays up.
		Tap(bottle);
		Assert.True(hint.activeSelf);
		Press(mop);
		Assert.True(lau.bongbong.activeSelf);
	}

	[Fact]
	public void MopFillsTheFloorWhileHeldAndGoesBack() {
		GameObject mop = Obj("mop", 0, 3, true);
		re_lau lau = mop.AddComponent<re_lau>();
		lau.bongbong = Obj("foam", 0, 0);
		lau.bongbong.SetActive(false);
		lau.vetban = Surface<CanErase>(0, false);
		Host.Frame();
		Press(mop);
		Assert.True(lau.bongbong.activeSelf);
		Sweep(0);
		Assert.Equal(3, Shown(lau.vetban));
		Host.Release();
		Assert.False(lau.bongbong.activeSelf);
		// Cleared by hand to show the released mop no longer fills.
		foreach (Transform spot in lau.vetban.transform) spot.gameObject.SetActive(false);
		Sweep(0);
		Assert.Equal(0, Shown(lau.vetban));
		Host.Frames(1);
		// Back at its start after the one-second return.
		Near(new Vector3(0, 3, 0), mop.transform.position);
	}

	qaotrang Garment(int id, string machineTag) {
		GameObject cloth = Obj("cloth", 3, 0, true), machine = Obj("machine", 0, 0, true);
		cloth.tag = "may";
		machine.tag = machineTag;
		qaotrang q = cloth.AddComponent<qaotrang>();
		q.id = id;
		q.ao_mau = Obj("ao_mau", 0, 0);
		q.ao_trang = Obj("ao_trang", 0, 0);
		q.ao_mau.SetActive(false);
		q.ao_trang.SetActive(false);
		q.cua_dong = machine;
		Host.Frame();
		Press(cloth);
		// The pointer rests on the machine for 0.1 s before release so the drop lands there.
		Host.PointAt(machine.transform.position);
		Host.Frames(0.1f);
		Host.Release();
		Host.Frame();
		return q;
	}

	[Fact]
	public void GarmentDroppedInTheMachineShowsItsLaundry() {
		// Set true first to show the drop clears it.
		GameM.xong = true;
		qaotrang mau = Garment(1, "may");
		Assert.False(mau.gameObject.activeSelf);
		Assert.True(mau.ao_mau.activeSelf && !mau.ao_trang.activeSelf);
		Assert.False(GameM.xong);
		// id 1 shows ao_mau; id 2 shows ao_trang.
		Scene();
		qaotrang trang = Garment(2, "may");
		Assert.True(trang.ao_trang.activeSelf && !trang.ao_mau.activeSelf);
	}

	[Fact]
	public void GarmentDroppedOnAnotherTagSpringsBack() {
		qaotrang q = Garment(1, "other");
		// On a wrong tag the cloth stays active and is back at (3, 0) within 0.5 s.
		Host.Frames(0.5f);
		Assert.True(q.gameObject.activeSelf);
		Assert.False(q.ao_mau.activeSelf);
		Near(new Vector3(3, 0, 0), q.transform.position);
	}

	[Fact]
	public void HintPointsAtTheFirstChildEveryFiveSeconds() {
		GameObject parent = Obj("points", 0, 0);
		Obj("first", 1, 1).transform.SetParent(parent.transform);
		Obj("second", 2, 2).transform.SetParent(parent.transform);
		parent.AddComponent<showhin>();
		Host.Frame();
		Near(new Vector3(1, 1, 0), hint.transform.position);
		HintController.current.showHintOne(new Vector3(5, 5, 0));
		// After being moved elsewhere, the hint is back on the first child within 5.1 s.
		Host.Frames(5.1f);
		Near(new Vector3(1, 1, 0), hint.transform.position);
	}

	// The hand's target sits 1 below it, on the line of the surface's spots.
	static GameObject Hand(out Transform target) {
		GameObject hand = Obj("hand", 0, 1, true);
		target = Obj("target", 0, 0).transform;
		target.SetParent(hand.transform);
		return hand;
	}

	[Fact]
	public void HandFillsTheDishOrElseThePot() {
		tay_phai tay = Hand(out Transform target).AddComponent<tay_phai>();
		tay.pos_taget = target;
		tay.vetban = Surface<ban_dia>(0, false);
		tay.ban = Surface<ban_noi>(0, false);
		Host.Frame();
		Press(tay.gameObject);
		// The hand follows the pointer at y 1, so its target runs along y 0, over the spots.
		Sweep(1);
		Assert.Equal(3, Shown(tay.vetban));
		Assert.Equal(0, Shown(tay.ban));
		Host.Release();
		// Fresh scene with no vetban assigned: the pot fills instead.
		Scene();
		tay = Hand(out target).AddComponent<tay_phai>();
		tay.pos_taget = target;
		tay.ban = Surface<ban_noi>(0, false);
		Host.Frame();
		Press(tay.gameObject);
		Sweep(1);
		Assert.Equal(3, Shown(tay.ban));
	}

	[Fact]
	public void HandStaysWhereItIsReleased() {
		GameObject hand = Obj("hand", 0, 0, true);
		hand.AddComponent<tay_phai_41>();
		Host.Frame();
		Press(hand);
		Host.PointAt(new Vector3(2, 2, 0));
		Host.Frame();
		Host.Release();
		// No return tween; after a second the hand is still where it was released.
		Host.Frames(1);
		Near(new Vector3(2, 2, 0), hand.transform.position);
	}

	// Holds the hand, sweeps its target over the surface and lets go.
	static void WipeWith(GameObject hand, GameObject water, CanErase surface) {
		Host.Frame();
		Press(hand);
		Assert.True(water.activeSelf);
		Sweep(1);
		Assert.Equal(0, Shown(surface));
		Host.Release();
		Assert.False(water.activeSelf);
		Host.Frames(1);
		// Back at the hand's start, (0, 1), after one second.
		Near(new Vector3(0, 1, 0), hand.transform.position);
	}

	[Fact]
	public void HandsUnderTheTapWashTheDishAndThePot() {
		GameObject hand = Hand(out Transform target), water = Obj("water", 0, 0);
		tayphai_voihs dish = hand.AddComponent<tayphai_voihs>();
		dish.pos_taget = target;
		dish.funnuoc = water;
		// Spots start shown so the wipe can clear them.
		dish.vetban = Surface<ban_dia>(0, true);
		WipeWith(hand, water, dish.vetban);
		Scene();
		hand = Hand(out target);
		water = Obj("water", 0, 0);
		tayphai_voihs_noi pot = hand.AddComponent<tayphai_voihs_noi>();
		pot.pos_taget = target;
		pot.funnuoc = water;
		pot.vetban = Surface<ban_noi>(0, true);
		WipeWith(hand, water, pot.vetban);
	}

	[Fact]
	public void SoapShowsOnceAndTheNextLevelLoads() {
		GameObject basin = Obj("basin", 0, 0, true), dish = Obj("dish", 3, 0, true);
		nuoc_rua_bat rua = basin.AddComponent<nuoc_rua_bat>();
		rua.nuoc_rua = Obj("soap", 0, 0);
		rua.nuoc_rua.SetActive(false);
		rua.par = Obj("par", 9, 9);
		Host.Frame();
		// Moving the dish onto the basin shows the soap and spawns one par clone.
		dish.transform.position = Vector3.zero;
		Host.Frame();
		Assert.True(rua.nuoc_rua.activeSelf);
		// Renamed so a second spawn would show up as a new par(Clone).
		GameObject.Find("par(Clone)").name = "effect";
		dish.transform.position = new Vector3(3, 0, 0);
		Host.Frame();
		dish.transform.position = Vector3.zero;
		Host.Frame();
		Assert.Null(GameObject.Find("par(Clone)"));
		Host.Frames(1);
		Assert.Equal("421", Application.loadedLevelName);
	}

	vet_nhan Stain() {
		vet_nhan vet = Surface<vet_nhan>(0, true);
		vet.par = Obj("par", 9, 9);
		vet.ani = vet.gameObject.AddComponent<Animator>();
		vet.ani.enabled = false;
		// Without this the sweep would wipe nothing.
		vet.setCanClear(true);
		Sweep(0);
		Assert.NotNull(GameObject.Find("par(Clone)"));
		Host.Frames(1.1f);
		return vet;
	}

	[Fact]
	public void WipedStainCountsOnceAndReloadsBelowFour() {
		GameM.ao = 0;
		Stain();
		Assert.Equal(1, GameM.ao);
		Assert.Equal("man33", Application.loadedLevelName);
		Scene();
		GameM.ao = 4;
		vet_nhan last = Stain();
		Assert.Equal(4, GameM.ao);
		Assert.True(last.ani.enabled);
		Assert.Null(Application.loadedLevelName);
	}

	[Fact]
	public void ShowerFillsWhileHeldAndStopsAtSix() {
		GameObject shower = Obj("shower", 0, 3, true);
		voi_sen sen = shower.AddComponent<voi_sen>();
		sen.vetban = Surface<CanErase>(0, false);
		Host.Frame();
		Press(shower);
		Assert.False(hint.activeSelf);
		Sweep(0);
		Assert.Equal(3, Shown(sen.vetban));
		Host.PointAt(new Vector3(7, 0, 0));
		Host.Frame();
		// Dragged towards x 9, the shower stops at x 7.
		Host.PointAt(new Vector3(9, 0, 0));
		Host.Frame();
		Assert.Equal(7, shower.transform.position.x, 3);
		Host.Release();
		Host.Frames(1);
		Near(new Vector3(0, 3, 0), shower.transform.position);
	}

	[Fact]
	public void FaucetWipesBothSurfacesWhileHeld() {
		GameObject faucet = Obj("faucet", 0, 3, true);
		voisen voi = faucet.AddComponent<voisen>();
		// Both surfaces share spot positions, so one sweep clears both.
		voi.vetban = Surface<CanErase>(0, true);
		voi.vetban1 = Surface<CanErase>(0, true);
		voi.voi = Obj("voi", 0, 0);
		voi.nuoc = Obj("nuoc", 0, 0);
		voi.voi.SetActive(false);
		voi.nuoc.SetActive(false);
		Host.Frame();
		Press(faucet);
		Assert.True(voi.voi.activeSelf && voi.nuoc.activeSelf);
		Sweep(0);
		Assert.Equal(0, Shown(voi.vetban) + Shown(voi.vetban1));
		Host.Release();
		Assert.False(voi.voi.activeSelf);
		Host.Frames(1);
		Near(new Vector3(0, 3, 0), faucet.transform.position);
	}

	[Fact]
	public void DrainRemovesItselfAtTheEndOfItsAnimation() {
		GameObject drain = Obj("drain", 0, 0);
		drain.AddComponent<nuoc_rut>();
		// Sending des destroys the object at once.
		drain.SendMessage("des");
		Assert.Null(GameObject.Find("drain"));
	}
}
