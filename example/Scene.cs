/*
 * Builds a complete game scene in code and hands it to the engine. Start resets the engine and the
 * scripts' statics, optionally wipes the save, fixes the screen size, then calls build, and only
 * after that Load and a short Run. build creates the camera, the managers, the pool templates, the
 * prefabs and the NGUI windows through small helpers; each helper makes one GameObject with its
 * components and returns the piece the caller stores in a script field. Nothing is loaded while
 * build runs, so no Awake fires until Load, and every field wired here is already set when the
 * scripts wake.
 */
using UnityEngine;

/// <summary>
/// Unity's part: builds the objects the game's scene holds (those the scripts find by tag or through
/// their fields), with inspector values for an 800x480 screen, and loads it. Prefabs sit under an
/// inactive holder, so they are only ever copied. The tests start the game through this class too.
/// </summary>
public static class Scene {
	/// <summary>
	/// Inactive holder for templates. It is set again on every build, so each start gets a fresh
	/// holder.
	/// </summary>
	static Transform prefabs;

	// A new start of the program; the save is kept unless a fresh one is asked for.
	public static void Start(bool freshSave) {
		// This must come first: it destroys the previous scene's objects, running their OnDisable
		// and OnDestroy, and zeroes the frame clock. The statics below are then restored after
		// those handlers have run, not before.
		Engine.Reset();
		// One process may play the part of many starts (the tests), so the statics that the scripts
		// keep between scenes begin as declared (every OnDestroy has already left the events).
		WindowManager.m_WindowList.Clear();
		WindowManager.msp_CurtWindow = GameEnum.EnumWindow.W_None;
		Win_Menu.startup = Win_Menu.dj7_use = Win_Menu.dj8_use = Win_Menu.dj9_use = true;
		Win_Finish.finishGame = false;
		Win_Gift.w_payId = "P_1";
		Vo_GData.gameMode = GameEnum.GameMode.LimitTime;
		Vo_GData.gameDifficulty = GameEnum.EnumDifficulty.D_2;
		Vo_GData.gameTime = 2;
		Vo_GData.time_startGame = Vo_GData.time_finishGame = 0;
		// Passing false keeps PlayerPrefs, so a caller can imitate a relaunch that finds an
		// existing save.
		if (freshSave) PlayerPrefs.DeleteAll();
		// The camera sizes and widget positions in build assume this 800x480 size.
		// Engine.ClickButton also flips y against Screen.height.
		Screen.width = 800;
		Screen.height = 480;
		// Engine.addComponent only runs Awake and OnEnable once the engine is loaded, so the whole
		// scene is built silently here.
		build();
		// Load wakes the active objects in the order they were created; anything under an inactive
		// parent stays asleep.
		Engine.Load();
		// At 0.02 s per frame, 0.1 s rounds to 5 frames. Every Start and the first few Updates
		// have therefore run before Start returns.
		Engine.Run(0.1f);
	}

	/// <summary>
	/// The tag is set before parenting. x and y become the local position under parent, or the
	/// world position when parent is null, and z is always 0.
	/// </summary>
	static GameObject obj(string name, Transform parent = null, string tag = null, float x = 0, float y = 0) {
		GameObject go = new GameObject(name);
		if (tag != null) go.tag = tag;
		if (parent != null) go.transform.parent = parent;
		go.transform.localPosition = new Vector3(x, y, 0);
		return go;
	}

	/// <summary>
	/// Each call makes a new GameObject, so every component added this way sits on its own object.
	/// </summary>
	static T add<T>(string name, Transform parent = null, string tag = null, float x = 0, float y = 0) where T : Component {
		return obj(name, parent, tag, x, y).AddComponent<T>();
	}

	static UILabel label(string name, Transform parent, string text = "", float x = 0, float y = 0) {
		UILabel l = add<UILabel>(name, parent, null, x, y);
		l.text = text;
		return l;
	}

	// NGUI buttons take clicks through a collider.
	static UIButton button(string name, Transform parent, float x = 0, float y = 0) {
		GameObject go = obj(name, parent, null, x, y);
		go.AddComponent<BoxCollider>();
		return go.AddComponent<UIButton>();
	}

	/// <summary>
	/// Size is in world units. A trigger reports overlaps and blocks nothing, while the default
	/// false gives a solid collider such as a floor or a player body.
	/// </summary>
	static BoxCollider2D box(GameObject go, float w, float h, bool trigger = false) {
		BoxCollider2D b = go.AddComponent<BoxCollider2D>();
		b.size = new Vector2(w, h);
		b.isTrigger = trigger;
		return b;
	}

	/// <summary>
	/// Each (time, function) pair becomes one entry in the Animator's event list, naming a function
	/// to be called at that time in seconds.
	/// </summary>
	static Animator animator(GameObject go, params (float time, string function)[] events) {
		Animator a = go.AddComponent<Animator>();
		foreach ((float time, string function) e in events) a.events.Add(new Animator.Event { time = e.time, function = e.function });
		return a;
	}

	/// <summary>
	/// Always parented under the template holder, so the effect exists only as a template. Every
	/// particle effect gets the same 0.3 s start lifetime and the "Effect" sorting layer.
	/// </summary>
	static GameObject particles(string name, float duration, bool loop) {
		GameObject go = obj(name, prefabs);
		ParticleSystem ps = go.AddComponent<ParticleSystem>();
		ps.duration = duration;
		ps.loop = loop;
		ps.startLifetime = 0.3f;
		go.AddComponent<Renderer>();
		go.AddComponent<RenderSorting>().sortingLayerName = "Effect";
		return go;
	}

	static void build() {
		prefabs = obj("Prefabs").transform;
		// Deactivated before any child is added. Every template below it is never active in the
		// hierarchy, so Load never wakes it. A copy made by Engine.instantiate has no parent and
		// keeps the template's own active flag, so the copy comes alive.
		prefabs.gameObject.SetActive(false);

		GameObject cam = obj("Main Camera", null, "MainCamera");
		// z = -10 puts the camera in front of the z = 0 plane where obj places everything.
		cam.transform.position = new Vector3(0, 0, -10);
		// Half-height 4 gives a view 8 units tall. At 800x480 that is 8 * 800 / 480 ≈ 13.3 units
		// wide.
		cam.AddComponent<Camera>().orthographicSize = 4;
		cam.AddComponent<CameraControl>();

		add<Service>("Service", null, "Service");
		add<ClockGT>("ClockGT", null, "_0ClockGT");
		GameObject clock = obj("Clock", null, "_0Clock");
		clock.AddComponent<Clock>();
		clock.AddComponent<CheckCD>();
		// The pool templates exist before GameManager receives its game prefab, and both exist
		// before Load.
		buildPool();
		add<GameManager>("GameManager").gamePrefab = buildGamePrefab();
		buildBackground();

		// The effect source is an inactive template handed to SoundSource, while the music source
		// below is a live scene object that loops a 120 s clip.
		GameObject fx = obj("AudioSource", prefabs);
		fx.AddComponent<AudioSource>();
		add<SoundSource>("SoundSource").go_AudioSource = fx;
		GameObject music = obj("BGM");
		AudioSource source = music.AddComponent<AudioSource>();
		source.clip = new AudioClip { name = "BGM", length = 120 };
		source.loop = true;
		music.AddComponent<BGM>();

		PropsManager props = add<PropsManager>("PropsManager");
		GameObject magnet = obj("Magnet", prefabs);
		// The tagged trigger zone is a child of the magnet. The Magnet component on the parent
		// holds references to the zone's collider and trigger relay; when the prefab is copied,
		// Engine.instantiate points these references at the copy's own zone.
		GameObject magnetZone = obj("MagnetZone", magnet.transform, "Magnet");
		Magnet m = magnet.AddComponent<Magnet>();
		m.collider = box(magnetZone, 1, 1.4f, true);
		m.OnTrigger2D = magnetZone.AddComponent<OnTrigger2dObject>();
		props.magnetPrefab = magnet;
		props.shieldPrefab = obj("Shield", prefabs);
		props.shieldPrefab.AddComponent<Shield>();
		props.rushPrefab = particles("Rush", 1, true);
		props.rushPrefab.AddComponent<Rush>();

		// These components need no wiring; they only have to exist in the scene.
		add<SDKInterface>("SDKInterface");
		add<RateManager>("RateManager");
		add<UIManager>("UIManager");
		add<ScreenYCMshot>("ScreenYCMshot");
		add<GameDoor>("GameDoor");
		add<ExitCtrlQ>("ExitCtrlQ");
		add<DelAllKey>("DelAllKey");
		buildUI();
	}

	// The pool's templates are active scene objects, far off to the side, found by their tags.
	static void buildPool() {
		// F_Father is the parent object for pooled items.
		ObjectPool pool = add<ObjectPool>("ObjectPool", null, "ObjectPool");
		pool.F_Father = obj("Pooled", pool.transform);
		// The templates sit at local x = 1000 under the pool, far from the play area. They stay
		// active so FindWithTag can return them.
		Transform templates = obj("Templates", pool.transform, null, 1000, 0).transform;
		string[] floors = { "F_Ordinary", "F_Deceleration", "F_Acceleration", "F_Acceleration_L", "F_Acceleration_R",
			"F_Acceleration_P", "Guide_F_Jump", "Guide_F_Flame", "Guide_F_Gem", "Guide_F_Blood", "Guide_F_Go" };
		for (int i = 0; i < floors.Length; i++) {
			// Each floor template takes its name as its tag and sits 3 units above the previous
			// one: index 0 at y = 0, index 10 at y = 30.
			GameObject floor = obj(floors[i], templates, floors[i], 0, 3 * i);
			// The ground box is 0.2 tall and centred 0.1 below the floor's origin, so it spans y -
			// 0.2 to y. Its top edge is exactly the floor's origin.
			GameObject ground = obj("Ground", floor.transform, "Ground", 0, -0.1f);
			floor.AddComponent<Floor>().collider = box(ground, 1, 0.2f);
		}
		// The runners turn at the walls by their place; the walls stop nothing.
		box(obj("Wall", templates, "Wall", 20, 0), 0.2f, 2, true);

		GameObject pop = obj("PopEffect", prefabs);
		animator(pop, (0.3f, "OnEnd"));
		pop.AddComponent<PorpEffect>();
		GameObject burst = particles("BurstEffect", 0.5f, false);
		burst.AddComponent<CFX_AutoDestructShuriken>();
		// DJ_1 to DJ_5 sit at template x = 43, 46, 49, 52 and 55.
		for (int i = 1; i <= 5; i++) {
			// Each obstacle template is tagged with its own name; its hit zone is a 0.6 x 0.6
			// trigger on a child tagged Obstacle.
			GameObject dj = obj("DJ_" + i, templates, "DJ_" + i, 40 + 3 * i, 0);
			GameObject hit = obj("Obstacle", dj.transform, "Obstacle");
			Obstacle o = dj.AddComponent<Obstacle>();
			o.collider = box(hit, 0.6f, 0.6f, true);
			o.colliderTrigger = hit.AddComponent<OnTrigger2dObject>();
			// All five obstacles share the same pop and burst templates.
			o.effectPrefab = pop;
			o.moveEndEffect = burst;
		}
	}

	static GameObject buildGamePrefab() {
		// The whole game prefab lives under the inactive holder, so GameManager can only use it as
		// a template.
		GameObject game = obj("Game", prefabs);
		Game g = game.AddComponent<Game>();
		g.distanceToBtm = 1;
		g.buildingSpwaner = add<BuildingSpawner>("BuildingSpawner", game.transform);
		g.obstacleSpawner = add<ObstacleSpawner>("ObstacleSpawner", game.transform);
		g.obstacleSpawner.height = 0.35f;
		g.obstacleSpawner.obstacleWidth = 1.0f;
		PlayerSpwaner spawner = add<PlayerSpwaner>("PlayerSpwaner", game.transform);
		// The spawn point is the spawner's own transform, at the game's origin. After a copy it
		// refers to the copy's spawner.
		spawner.spwanPoint = spawner.transform;
		g.playerSpwaner = spawner;

		GameObject jump = obj("JumpEffect", prefabs);
		animator(jump, (0.3f, "OnEnd"));
		jump.AddComponent<PorpEffect>();
		GameObject fire = particles("HitFireEffect", 0.5f, false);
		fire.AddComponent<CFX_AutoDestructShuriken>();
		// One player template per id. Each has gravity scale 3, a solid 0.6 x 0.8 box on the same
		// object, the Player tag and a jump force of 9. All three share one jump effect and one
		// hit-fire effect.
		string[] roles = { "R_1", "R_2", "R_3" };
		spawner.playerPrefabs = new GameObject[roles.Length];
		for (int i = 0; i < roles.Length; i++) {
			GameObject role = obj("Role_" + roles[i], prefabs, "Player");
			role.AddComponent<Rigidbody2D>().gravityScale = 3;
			Player p = role.AddComponent<Player>();
			p.id = roles[i];
			p.collider = box(role, 0.6f, 0.8f);
			p.spRender = role.AddComponent<SpriteRenderer>();
			p.animator = role.AddComponent<Animator>();
			p.jumpForce = 9;
			p.jumpEffect = jump;
			p.hitFireEffect = fire;
			spawner.playerPrefabs[i] = role;
		}
		// The first role, R_1, is the default player prefab.
		spawner.playerPrefab = spawner.playerPrefabs[0];
		return game;
	}

	// Art is blank: the tiles only carry the sizes BgManager reads (their colliders are off).
	static void buildBackground() {
		BgManager bg = add<BgManager>("BgManager");
		bg.fires = obj("Fires", bg.transform).transform;
		// Both backgrounds are 8 x 12 units. The side decoration and the cloud carry their own
		// sizes.
		bg.backgrounds = new[] { tile("Background1", 8, 12), tile("Background2", 8, 12) };
		bg.sideBgs = new[] { tile("SideDecoration", 1, 2) };
		bg.randomXBgs = new[] { tile("Cloud", 1.5f, 1) };
	}

	static Transform tile(string name, float w, float h) {
		GameObject go = obj(name, prefabs);
		// Disabled at once, so the box only records a size and never collides.
		box(go, w, h).enabled = false;
		return go.transform;
	}

	// NGUI's world is the UI camera's, set apart from the game's.
	static void buildUI() {
		// The UI root sits at x = 100, away from the game camera's view around the origin.
		GameObject root = obj("UI Root", null, null, 100, 0);
		// Half-height 1 makes the UI space about ±1 vertically and ±1.67 horizontally at 800x480.
		// That is why widget positions stay within those bounds, such as the gem icons out to
		// 1.48.
		root.AddComponent<Camera>().orthographicSize = 1;
		root.AddComponent<UICamera>();
		GameObject windows = obj("Windows", root.transform);
		// Windows receives the container that holds every window built below.
		root.AddComponent<Windows>().ui = windows;
		// The gift window registers before the menu, whose first showing may open it.
		buildGameWindow(windows.transform);
		buildGiftWindow(windows.transform);
		buildFinishWindow(windows.transform);
		buildMenu(windows.transform);
		// Added straight under the root rather than through window, so it is active from Load
		// onward.
		add<Win_Loading>("Win_Loading", root.transform);
	}

	// Windows start off; Windows turns each on once, and each window then registers itself.
	static GameObject window<T>(string name, Transform parent, GameEnum.EnumWindow id, out T win) where T : Win_Base {
		// The window's tag is its own name.
		GameObject go = obj(name, parent, name);
		go.SetActive(false);
		go.AddComponent<UIPanel>();
		win = go.AddComponent<T>();
		// Set while the object is inactive, so the id is already in place when the window first
		// wakes.
		win.m_WindowID = id;
		return go;
	}

	static void buildGameWindow(Transform parent) {
		Transform w = window("Win_Game", parent, GameEnum.EnumWindow.W_Game, out Win_Game win).transform;
		// Each Blood_dN sits at the same spot as BloodN: four slots 0.15 apart starting at x =
		// -1.5. The gems are five slots 0.12 apart starting at x = 1.0.
		win.go_Blood_d1 = obj("Blood_d1", w, null, -1.5f, 0.9f);
		win.go_Blood_d2 = obj("Blood_d2", w, null, -1.35f, 0.9f);
		win.go_Blood_d3 = obj("Blood_d3", w, null, -1.2f, 0.9f);
		win.go_Blood_d4 = obj("Blood_d4", w, null, -1.05f, 0.9f);
		win.go_Blood1 = obj("Blood1", w, null, -1.5f, 0.9f);
		win.go_Blood2 = obj("Blood2", w, null, -1.35f, 0.9f);
		win.go_Blood3 = obj("Blood3", w, null, -1.2f, 0.9f);
		win.go_Blood4 = obj("Blood4", w, null, -1.05f, 0.9f);
		win.go_gem1 = obj("Gem1", w, null, 1.0f, 0.9f);
		win.go_gem2 = obj("Gem2", w, null, 1.12f, 0.9f);
		win.go_gem3 = obj("Gem3", w, null, 1.24f, 0.9f);
		win.go_gem4 = obj("Gem4", w, null, 1.36f, 0.9f);
		win.go_gem5 = obj("Gem5", w, null, 1.48f, 0.9f);
		win.lab_floor = label("lab_floor", w, "0", -0.3f, 0.9f);
		win.lab_time = label("lab_time", w, "0", 0.3f, 0.9f);
		win.ModeStartUI = obj("ModeStartUI", w).transform;
		// The three mode intros are built under the template holder, not under this window, so the
		// window only holds templates.
		win.MSUI_LT = modeIntro("MSUI_LT");
		win.MSUI_LF = modeIntro("MSUI_LF");
		win.MSUI_I = modeIntro("MSUI_I");
		win.guide_blood = obj("guide_blood", w);
		win.guide_gem = obj("guide_gem", w);
		win.guide_flame = obj("guide_flame", w);
		win.guide_go = obj("guide_go", w);
		win.guide_jump = obj("guide_jump", w);
		// The win animation: its clip starts VictoryFinish, which opens the finish window.
		GameObject victory = obj("Victory", w);
		win.animator = animator(victory, (0f, "OnVictoryStart"), (1.5f, "onVictoryFinish"));
		victory.AddComponent<VictoryFinish>().titleSprite = add<UISprite>("Title", victory.transform);
	}

	/// <summary>
	/// The sprite is named after the object, and an animation event fires OnMSUI_Finish 2.2 s into
	/// the clip.
	/// </summary>
	static Transform modeIntro(string name) {
		GameObject go = obj(name, prefabs);
		go.AddComponent<UISprite>().spriteName = name;
		animator(go, (2.2f, "OnMSUI_Finish"));
		go.AddComponent<MSUI>();
		return go.transform;
	}

	static void buildGiftWindow(Transform parent) {
		Transform w = window("Win_Gift", parent, GameEnum.EnumWindow.W_Gift, out Win_Gift win).transform;
		win.btn_Close = button("btn_Close", w, 1.2f, 0.8f);
		win.btn_GetGift = button("btn_GetGift", w, 0, -0.7f);
		// Both texts are children of the gift button.
		win.txt_buy = label("txt_buy", win.btn_GetGift.transform, "购买").gameObject;
		win.txt_get = label("txt_get", win.btn_GetGift.transform, "领取").gameObject;
		win.item_main_name = obj("item_main_name", w);
		win.lab_p_name = label("lab_p_name", win.item_main_name.transform);
		win.item_main_num = obj("item_main_num", w);
		win.lab_p_num = label("lab_p_num", win.item_main_num.transform);
		win.lab_g_num = label("lab_g_num", w);
		win.item_pay_text = obj("item_pay_text", w);
		win.lab_payInfo = label("lab_payInfo", win.item_pay_text.transform);
		win.p_1 = obj("p_1", w);
		win.p_2 = obj("p_2", w);
		win.p_3 = obj("p_3", w);
		// The four time labels and the pay-info label all sit under p_3.
		win.lab_p3_payInfo = label("lab_p3_payInfo", win.p_3.transform);
		win.lab_time_now = label("lab_time_now", win.p_3.transform);
		win.lab_time_every = label("lab_time_every", win.p_3.transform);
		win.lab_time_next = label("lab_time_next", win.p_3.transform);
		win.lab_time_all = label("lab_time_all", win.p_3.transform);
		win.p_4 = obj("p_4", w);
		win.p_5 = obj("p_5", w);
		win.p_6 = obj("p_6", w);
		win.p_7 = obj("p_7", w);
		win.lab_p7_dj7 = label("lab_p7_dj7", win.p_7.transform);
		win.lab_p7_dj8 = label("lab_p7_dj8", win.p_7.transform);
		win.lab_p7_dj9 = label("lab_p7_dj9", win.p_7.transform);
		win.p_101 = obj("p_101", w);
	}

	static void buildFinishWindow(Transform parent) {
		Transform w = window("Win_Finish", parent, GameEnum.EnumWindow.W_Finish, out Win_Finish win).transform;
		win.btn_Close = button("btn_Close", w, 1.2f, 0.8f);
		// The Share and Abandon buttons take the same spot, at (-0.5, -0.7).
		win.btn_Share = button("btn_Share", w, -0.5f, -0.7f);
		win.showShareGift = obj("showShareGift", win.btn_Share.transform);
		win.btn_Abandon = button("btn_Abandon", w, -0.5f, -0.7f);
		win.btn_PAgain = button("btn_PAgain", w, 0.5f, -0.7f);
		win.btn_TestLB = button("btn_TestLB", w, 0, -0.9f);
		win.mode_LT = obj("mode_LT", w);
		win.mode_LF = obj("mode_LF", w);
		win.mode_I = obj("mode_I", w);
		win.lab_Finish = label("lab_Finish", w);
		win.lab_f_i_1 = label("lab_f_i_1", win.mode_I.transform);
		win.lab_f_i_2 = label("lab_f_i_2", win.mode_I.transform);
		win.lab_f_i_3 = label("lab_f_i_3", win.mode_I.transform);
		win.newRecord = obj("newRecord", w);
		win.Role1 = obj("Role1", w);
		win.Role2 = obj("Role2", w);
		win.Role3 = obj("Role3", w);
		win.Diff_2 = obj("Diff_2", w);
		win.Diff_3 = obj("Diff_3", w);
		win.Diff_4 = obj("Diff_4", w);
	}

	static void buildMenu(Transform parent) {
		Transform w = window("Win_Menu", parent, GameEnum.EnumWindow.W_Menu, out Win_Menu menu).transform;
		// The start button's callback is wired in the scene, as NGUI's inspector does.
		button("btn_Start", w, 0, -0.6f).onClick.Add(new EventDelegate(menu.OnOpen_Mode));
		menu.btn_AddOpp = button("btn_AddOpp", w, -1.3f, 0.85f);
		menu.btn_AddOppBg = button("btn_AddOppBg", w, -1.1f, 0.85f);
		menu.btn_Gift = button("btn_Gift", w, 1.3f, 0.6f);
		menu.btn_LB = button("btn_LB", w, 1.3f, 0.3f);
		menu.btn_Setting = button("btn_Setting", w, 1.3f, 0.85f);
		menu.lab_Opp = label("lab_Opp", w, "", -1.2f, 0.85f);
		menu.go_oppTimeBg = obj("go_oppTimeBg", w);
		menu.lab_oppTime = label("lab_oppTime", menu.go_oppTimeBg.transform);
		menu.go_guide = obj("go_guide", w);
		// The three role cards sit at x = -0.6, 0 and 0.6, each at y = 0.2.
		menu.role1Obj = role("R_1", w, -0.6f);
		menu.role2Obj = role("R_2", w, 0);
		menu.role3Obj = role("R_3", w, 0.6f);

		// The mode panel groups the mode buttons, the difficulty scroller and the item toggles.
		Transform mode = obj("Mode", w).transform;
		menu.modeUIObj = mode.gameObject;
		menu.btn_LimitFloor = button("btn_LimitFloor", mode, -0.6f, -0.5f);
		menu.btn_LimitTime = button("btn_LimitTime", mode, 0, -0.5f);
		menu.btn_Infinite = button("btn_Infinite", mode, 0.6f, -0.5f);
		menu.btn_ModeClose = button("btn_ModeClose", mode, 1.2f, 0.8f);
		// Close is wired the same way as the start button, through the button's onClick list.
		menu.btn_ModeClose.onClick.Add(new EventDelegate(menu.OnClose_Mode));
		menu.btn_L = button("btn_L", mode, -1, 0);
		menu.btn_R = button("btn_R", mode, 1, 0);
		// Layout is ScrollView, then a Grid with UIGrid and UICenterOnChild, then one child per
		// difficulty in the order D_2, D_3, D_4.
		menu.sv_diff = add<UIScrollView>("ScrollView", mode);
		GameObject grid = obj("Grid", menu.sv_diff.transform);
		grid.AddComponent<UIGrid>();
		menu.g_coc_diff = grid.AddComponent<UICenterOnChild>();
		menu.go_dif2 = difficulty("dif2", grid.transform, GameEnum.EnumDifficulty.D_2);
		menu.go_dif3 = difficulty("dif3", grid.transform, GameEnum.EnumDifficulty.D_3);
		menu.go_dif4 = difficulty("dif4", grid.transform, GameEnum.EnumDifficulty.D_4);
		// Each use/unUse pair shares one spot.
		menu.btn_dj7_use = button("btn_dj7_use", mode, -0.6f, 0.5f);
		menu.btn_dj7_unUse = button("btn_dj7_unUse", mode, -0.6f, 0.5f);
		menu.btn_dj8_use = button("btn_dj8_use", mode, 0, 0.5f);
		menu.btn_dj8_unUse = button("btn_dj8_unUse", mode, 0, 0.5f);
		menu.btn_dj9_use = button("btn_dj9_use", mode, 0.6f, 0.5f);
		menu.btn_dj9_unUse = button("btn_dj9_unUse", mode, 0.6f, 0.5f);
		menu.btn_dj10 = button("btn_dj10", mode, 1.2f, 0.5f);
		// The counters start at "0" and carry NumUI.
		menu.lab_dj7Num = count("lab_dj7Num", mode);
		menu.lab_dj8Num = count("lab_dj8Num", mode);
		menu.lab_dj9Num = count("lab_dj9Num", mode);
		menu.lab_dj10Num = count("lab_dj10Num", mode);

		// Every settings control sits at the panel's origin.
		Transform setting = obj("Setting", w).transform;
		menu.go_setting = setting.gameObject;
		menu.btn_SettingClose = button("btn_SettingClose", setting);
		menu.btn_BGM = button("btn_BGM", setting);
		menu.go_dontBgm = obj("go_dontBgm", menu.btn_BGM.transform);
		menu.btn_Sound = button("btn_Sound", setting);
		menu.go_dontSound = obj("go_dontSound", menu.btn_Sound.transform);
		menu.btn_GiveScore = button("btn_GiveScore", setting);
		menu.btn_ResumeBuy = button("btn_ResumeBuy", setting);
	}

	static RoleInfo role(string id, Transform parent, float x) {
		GameObject go = obj("Role_" + id, parent, null, x, 0.2f);
		// A 3D BoxCollider, so the card takes clicks the same way the buttons do.
		go.AddComponent<BoxCollider>();
		RoleInfo info = go.AddComponent<RoleInfo>();
		info.roleId = id;
		info.lockedObj = obj("locked", go.transform);
		info.gouObj = obj("chosen", go.transform);
		info.newObj = obj("new", go.transform);
		// Only the "new" badge starts hidden; "locked" and "chosen" start visible.
		info.newObj.SetActive(false);
		info.anim_Jump = obj("anim_Jump", go.transform);
		info.anim_Run = obj("anim_Run", go.transform);
		return info;
	}

	static GameObject difficulty(string name, Transform grid, GameEnum.EnumDifficulty d) {
		GameObject go = obj(name, grid);
		go.AddComponent<DifficultyInfo>().difficulty = d;
		return go;
	}

	static UILabel count(string name, Transform parent) {
		UILabel l = label(name, parent, "0");
		l.gameObject.AddComponent<NumUI>();
		return l;
	}
}
