/*
 * Builds every scene in code. Register pairs each scene name with a builder, and each builder
 * creates its camera, canvas and controller component, then the UI and physics objects it needs,
 * wiring their public fields and button handlers. Has checks a name against a list that matches
 * Register's, so callers can reject an unknown scene before loading it. Prefabs are built lazily
 * through Prefab and cached by name. The helpers give objects the exact names that Commands looks
 * up.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// The scenes as the Unity editor holds them: objects, components, fields, tags, layers and the
/// buttons wired to their handlers. Art and sound are blank placeholders.
/// </summary>
public static class Scenes
{
	/// <summary>
	/// Must hold the same names as Register; only Has reads it.
	/// </summary>
	static readonly string[] names = { "Boot", "Intro", "Stage", "Level", "Game", "Review", "MapGenerator" };

	public static void Register()
	{
		// Pairs each name with its builder method; Program calls this once, before its first
		// Host.Load.
		Host.AddScene("Boot", Boot);
		Host.AddScene("Intro", Intro);
		Host.AddScene("Stage", Stage);
		Host.AddScene("Level", Level);
		Host.AddScene("Game", Game);
		Host.AddScene("Review", Review);
		Host.AddScene("MapGenerator", MapGenerator);
	}

	public static bool Has(string scene)
	{
		// The match is exact and case-sensitive, so "game" is rejected while "Game" passes.
		return Array.IndexOf(names, scene) >= 0;
	}

	#region scenes
	// The helpers and sound, both kept across scenes by their own Awake.
	static void Boot()
	{
		Camera();
		GameObject module = new GameObject("UModule");
		module.AddComponent<UModule>();
		module.AddComponent<IgaManager>();
		module.AddComponent<ShareManager>();
		module.AddComponent<NativeMgr>();
		module.AddComponent<MyUtil>();

		GameObject sound = new GameObject("SoundManager");
		SoundManager sm = sound.AddComponent<SoundManager>();
		sm.audioBGM = Child("BGM", sound).AddComponent<AudioSource>();
		sm.audioEffect = Child("Effect", sound).AddComponent<AudioSource>();
		// Three music clips chosen by the saved BGM index, each 48000 mono samples at 48000 Hz,
		// which is one second long.
		sm.clipBGM = new AudioClip[3];
		for (int i = 0; i < sm.clipBGM.Length; i++)
			sm.clipBGM[i] = AudioClip.Create("BGM" + i, 48000, 1, 48000, false);
		// One effect clip per enumSound name in the enum's value order, so PlayEffect's (int) cast
		// lands on the matching clip. Each clip is 4800 samples, 0.1 s.
		string[] effects = Enum.GetNames(typeof(enumSound));
		sm.clipEffect = new AudioClip[effects.Length];
		for (int i = 0; i < effects.Length; i++)
			sm.clipEffect[i] = AudioClip.Create(effects[i], 4800, 1, 48000, false);
	}

	static void Intro()
	{
		Camera();
		GameObject canvas = new GameObject("Canvas");
		Intro intro = new GameObject("Intro").AddComponent<Intro>();

		// Settings popup, hidden until BtnSetting.
		GameObject pop = Child("popSetting", canvas);
		// The popup is deactivated before PopSetting is added, so any Awake or Start on it waits
		// until the popup is first shown.
		pop.SetActive(false);
		intro.popSetting = pop;
		PopSetting ps = pop.AddComponent<PopSetting>();
		// The three play toggles share this group, so turning one on turns the others off. Every
		// change calls ActivateTogglePlay with the new state.
		ToggleGroup group = pop.AddComponent<ToggleGroup>();
		ps.togglePlay1 = Toggle("togglePlay1", pop, group, ps.ActivateTogglePlay);
		ps.togglePlay2 = Toggle("togglePlay2", pop, group, ps.ActivateTogglePlay);
		ps.togglePlay3 = Toggle("togglePlay3", pop, group, ps.ActivateTogglePlay);
		ps.speedSlider = Child("speedSlider", pop).AddComponent<Slider>();
		ps.speedSlider.minValue = 0;
		ps.speedSlider.maxValue = 2;
		ps.speedSlider.wholeNumbers = true;
		// The value is set before the listener is attached, so this initial 1 does not call
		// SpeedChanged. The range 0-2 in whole numbers leaves three positions: 0, 1 and 2.
		ps.speedSlider.value = 1;
		ps.speedSlider.onValueChanged.AddListener(v => ps.SpeedChanged());
		Button("ButtonColse", pop, ps.ButtonColse);
		Button("ButtonCredit", pop, ps.ButtonCredit);
		Button("BtnSettingHide", pop, intro.BtnSettingHide);

		// The music button pulses with the music.
		GameObject play = Button("BtnPlay", canvas, intro.BtnPlay).gameObject;
		// The Image comes from the Button helper, and its rect is set to 200 by 200.
		play.GetComponent<Image>().rectTransform.sizeDelta = new Vector2(200, 200);
		play.AddComponent<Animator>();
		play.AddComponent<VisualSound>();
		Button("BtnRanking", canvas, intro.BtnRanking);
		Button("BtnRate", canvas, intro.BtnRate);
		Button("BtnShare", canvas, intro.BtnShare);
		Button("BtnOtherGames", canvas, intro.BtnOtherGames);
		Button("BtnSetting", canvas, intro.BtnSetting);
	}

	static void Stage()
	{
		Camera();
		GameObject canvas = new GameObject("Canvas");
		MenuStage menu = new GameObject("MenuStage").AddComponent<MenuStage>();
		menu.txtNumber = Text("txtNumber", canvas);
		menu.txtAlphabet = Text("txtAlphabet", canvas);
		menu.txtFlag = Text("txtFlag", canvas);
		for (int i = 0; i < 3; i++) {
			// Each pass copies the index so its lambda keeps its own 0, 1 or 2. Capturing i
			// instead would give every button its final value, 3.
			int stage = i;
			Button("SelectStage" + i, canvas, () => menu.SelectStage(stage));
		}
		Button("ButtonBack", canvas, menu.ButtonBack);
	}

	static void Level()
	{
		Camera();
		GameObject canvas = new GameObject("Canvas");
		MenuLevel menu = new GameObject("MenuLevel").AddComponent<MenuLevel>();
		// The level button prefab is cached under the name ButtonLevel and handed to MenuLevel.
		menu.pfLevel = Prefab("ButtonLevel", LevelPrefab);
		menu.txtSubTitle = Text("txtSubTitle", canvas);
		menu.buttonPage = new Button[4];
		// Creates four page buttons, SetPage0 to SetPage3, labelled one higher (1 to 4). Each
		// captures a per-pass copy of its index, as in Stage.
		for (int i = 0; i < 4; i++) {
			int page = i;
			menu.buttonPage[i] = Button("SetPage" + i, canvas, () => menu.SetPage(page));
			Text("Text", menu.buttonPage[i].gameObject, (i + 1).ToString());
		}
		// The swipe detector is given the menu so swipes can reach the same MenuLevel.
		new GameObject("SwipeDetector").AddComponent<SwipeDetector>().scriptMenu = menu;
		Button("ButtonBack", canvas, menu.ButtonBack);
	}

	static void Game()
	{
		// The project's collision matrix: bricks and the shield bar let items fall through.
		Physics2D.IgnoreLayerCollision(8, 13);
		Physics2D.IgnoreLayerCollision(9, 13);

		GameObject canvas = new GameObject("Canvas");
		Game game = new GameObject("Game").AddComponent<Game>();
		game.pfBricks = Prefab("Brick", BrickPrefab);
		game.pfBall = Prefab("Ball", Ball);
		game.pfPaddle = Prefab("Paddle", PaddlePrefab);
		// Each item prefab runs the same Item builder with its own enumItem and is cached under
		// its own name.
		game.pfItemSuper = Prefab("ItemSuper", pf => Item(pf, enumItem.SUPER));
		game.pfItemMagnet = Prefab("ItemMagnet", pf => Item(pf, enumItem.MAGNET));
		game.pfItemMulti = Prefab("ItemMulti", pf => Item(pf, enumItem.MULTI));
		game.pfItemMissile = Prefab("ItemMissile", pf => Item(pf, enumItem.MISSILE));
		game.pfItemShield = Prefab("ItemShield", pf => Item(pf, enumItem.SHIELD));
		game.pfItemNuclear = Prefab("ItemNuclear", pf => Item(pf, enumItem.NUCLEAR));

		// The shield across the bottom, shown by the shield item.
		game.objLifeBar = Body("objLifeBar", 0f, -4.6f, 6f, 0.1f);
		game.objLifeBar.layer = 9;
		game.objLifeBar.AddComponent<LifeZone>();
		game.objLifeBar.SetActive(false);

		game.txtLevel = Text("txtLevel", canvas);
		game.txtBest = Text("txtBest", canvas);
		game.txtCurrent = Text("txtCurrent", canvas);

		// HUD of the items in effect.
		GameObject info = Child("objItemInfo", canvas);
		// Four of the five HUD slots get a CooltimeCircle with a progressBar Image; the shield
		// slot gets a txtShield Text instead.
		ItemInfo ii = info.AddComponent<ItemInfo>();
		ii.objPower = Child("objPower", info);
		ii.objMagnetic = Child("objMagnetic", info);
		ii.objMissile = Child("objMissile", info);
		ii.objShield = Child("objShield", info);
		ii.objNuclear = Child("objNuclear", info);
		ii.scriptPower = Cooltime(ii.objPower);
		ii.scriptMagnetic = Cooltime(ii.objMagnetic);
		ii.scriptMissile = Cooltime(ii.objMissile);
		ii.scriptNuclear = Cooltime(ii.objNuclear);
		ii.txtShield = Text("txtShield", ii.objShield);
		foreach (GameObject go in new[] { ii.objPower, ii.objMagnetic, ii.objMissile, ii.objShield, ii.objNuclear })
			go.SetActive(false);
		game.objItemInfo = info;

		// Popups.
		GameObject pop = Child("popPause", canvas);
		pop.SetActive(false);
		PopPause pause = pop.AddComponent<PopPause>();
		// The popups reuse child names such as txtLevel, BtnRate, BtnShare and BtnMain. Commands
		// finds objects by name, so "click BtnMain" reaches whichever active one Unity returns
		// first.
		pause.txtLevel = Text("txtLevel", pop);
		Button("BtnResume", pop, pause.BtnResume);
		Button("BtnLeader", pop, pause.BtnLeader);
		Button("BtnRate", pop, pause.BtnRate);
		Button("BtnShare", pop, pause.BtnShare);
		Button("BtnMore", pop, pause.BtnMore);
		Button("BtnMain", pop, pause.BtnMain);
		game.popPause = pop;

		pop = Child("popClear", canvas);
		pop.SetActive(false);
		PopClear clear = pop.AddComponent<PopClear>();
		clear.txtCelebrate = Text("txtCelebrate", pop);
		clear.objBest = Child("objBest", pop);
		clear.txtRecord = Text("txtRecord", pop);
		clear.txtLevel = Text("txtLevel", pop);
		Button("BtnPlayNext", pop, clear.BtnPlayNext);
		Button("BtnRetry", pop, clear.BtnRetry);
		Button("BtnLeaderBoard", pop, clear.BtnLeaderBoard);
		Button("BtnRate", pop, clear.BtnRate);
		Button("BtnShare", pop, clear.BtnShare);
		Button("BtnMore", pop, clear.BtnMore);
		Button("BtnMain", pop, clear.BtnMain);
		game.popClear = pop;

		pop = Child("popGameOver", canvas);
		pop.SetActive(false);
		PopGameOver over = pop.AddComponent<PopGameOver>();
		over.txtCheerUp = Text("txtCheerUp", pop);
		over.txtLevel = Text("txtLevel", pop);
		Button("BtnReplay", pop, over.BtnReplay);
		Button("BtnLeaderBoard", pop, over.BtnLeaderBoard);
		Button("BtnRate", pop, over.BtnRate);
		Button("BtnShare", pop, over.BtnShare);
		Button("BtnMore", pop, over.BtnMore);
		Button("BtnMain", pop, over.BtnMain);
		game.popGameOver = pop;

		// The play camera and those of game over (gray) and clear (blur) on one rig that the shake moves.
		GameObject rig = new GameObject("Cameras");
		game.camTransform = rig.transform;
		game.objCamMain = Camera("Main Camera", rig);
		// All three camera objects are tagged MainCamera by the helper. The gray and blur cameras
		// share the name Copy Camera and start inactive, so only Main Camera is active at first.
		game.objCamGray = Camera("Copy Camera", rig);
		game.objCamGray.SetActive(false);
		game.objCamBlur = Camera("Copy Camera", rig);
		game.objCamBlur.SetActive(false);
		// The warp objects are made at the root, not on the rig, and start inactive.
		game.objWarpSuper = Inactive("objWarpSuper");
		game.objWarpClear = Inactive("objWarpClear");
		game.objWarpNormal = Inactive("objWarpNormal");

		game.btnGuideMissile = Button("LaunchGuideMissile", canvas, game.LaunchGuideMissile);
		// The missile count label is a child of the launch button and starts at "3".
		game.txtGuideMissile = Text("txtGuideMissile", game.btnGuideMissile.gameObject, "3");
		Button("ShowPause", canvas, game.ShowPause);

		// Made after Game, so its Start writes the best time over Game's placeholders.
		RecordTimer timer = new GameObject("RecordTimer").AddComponent<RecordTimer>();
		// The timer writes into the same Text objects that Game holds.
		timer.txtBest = game.txtBest;
		timer.txtCurrent = game.txtCurrent;
		game.scriptTimer = timer;

		// Walls and roof 0.4 thick, so a ball at 7 a second cannot pass in one 0.02 s step; the walls'
		// inner edges at x +-3.0, beyond the outer brick columns (+-2.94) and the paddle's ends at its clamp.
		Edge(Body("WallLeft", -3.2f, 0f, 0.4f, 12f).AddComponent<Wall>());
		Edge(Body("WallRight", 3.2f, 0f, 0.4f, 12f).AddComponent<Wall>());
		// The roof is 6.4 wide and centred at y 4, so it spans x -3.2 to 3.2 and reaches both wall
		// centres, closing the top corners. Its lower edge sits at y 3.8.
		Roof roof = Body("Roof", 0f, 4f, 6.4f, 0.4f).AddComponent<Roof>();
		roof.spr = roof.gameObject.AddComponent<SpriteRenderer>();
		// The DeadZone trigger is 8 wide with its top edge at y -5.0, below the life bar at -4.6,
		// so a ball that gets past the bar's height enters it.
		GameObject dead = Body("DeadZone", 0f, -5.2f, 8f, 0.4f);
		dead.GetComponent<BoxCollider2D>().isTrigger = true;
		dead.AddComponent<DeadZone>();
	}

	static void Review()
	{
		Camera();
		GameObject canvas = new GameObject("Canvas");
		Review review = new GameObject("Review").AddComponent<Review>();
		Button("BtnRate", canvas, review.BtnRate);
		Button("BtnLater", canvas, review.BtnLater);
	}

	static void MapGenerator()
	{
		Camera();
		GameObject canvas = new GameObject("Canvas");
		MapGenerator map = new GameObject("MapGenerator").AddComponent<MapGenerator>();
		// Uses the same Brick cache entry as Game.
		map.pfBricks = Prefab("Brick", BrickPrefab);
		map.txtDebug = Text("txtDebug", canvas);
		Button("ButtonLeft", canvas, map.ButtonLeft);
		Button("ButtonRight", canvas, map.ButtonRight);
		Button("ButtonExit", canvas, map.ButtonExit);
	}
	#endregion

	#region prefabs
	static readonly Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();

	// Each prefab is built once for the scene that needs it (a scene load destroys it).
	static GameObject Prefab(string name, Action<GameObject> build)
	{
		GameObject pf;
		// The pf != null check catches a cached prefab that a scene load destroyed, since Unity's
		// == treats it as null, and rebuilds it. A live one is reused.
		if (prefabs.TryGetValue(name, out pf) && pf != null)
			return pf;
		// The builder fills the object before it is cached, so a builder that asks for another
		// prefab (PaddlePrefab asks for Missile) finishes that one first.
		pf = Host.Prefab(name);
		build(pf);
		prefabs[name] = pf;
		return pf;
	}

	// A level button: number, record and lock; opens its level.
	static void LevelPrefab(GameObject pf)
	{
		pf.AddComponent<Image>();
		Button button = pf.AddComponent<Button>();
		ButtonLevel bl = pf.AddComponent<ButtonLevel>();
		bl.txtLevel = Text("txtLevel", pf);
		bl.txtRecord = Text("txtRecord", pf);
		bl.objLock = Child("objLock", pf);
		// A click goes to BtnLevel, which does nothing while the level is locked.
		button.onClick.AddListener(bl.BtnLevel);
	}

	// A brick with one sprite per colour code 0-14.
	static void BrickPrefab(GameObject pf)
	{
		// Tag Brick and layer 8 are what the ignore rule in Game and the tag counts in Look key
		// on.
		pf.tag = "Brick";
		pf.layer = 8;
		pf.AddComponent<SpriteRenderer>();
		pf.AddComponent<Animator>();
		pf.AddComponent<BoxCollider2D>().size = new Vector2(0.25f, 0.24f);
		Blocks blocks = pf.AddComponent<Blocks>();
		// Fifteen sprites, block0 to block14. PatternLoader's codes run from 0 to 14, all inside
		// this array.
		blocks.colorBlocks = new Sprite[15];
		for (int i = 0; i < blocks.colorBlocks.Length; i++)
			blocks.colorBlocks[i] = Sprite("block" + i);
		blocks.objAlert = Child("objAlert", pf);
		blocks.objAlert.SetActive(false);
	}

	// The ball, held (kinematic) until fired.
	static void Ball(GameObject go)
	{
		go.tag = "Ball";
		go.layer = 12;
		go.AddComponent<SpriteRenderer>();
		go.AddComponent<TrailRenderer>();
		Rigidbody2D rb = go.AddComponent<Rigidbody2D>();
		// Kinematic with zero gravity, so the physics engine does not move the ball on its own.
		rb.isKinematic = true;
		rb.gravityScale = 0f;
		go.AddComponent<CircleCollider2D>().radius = 0.08f;
		go.AddComponent<Ball2D>();
	}

	static void PaddlePrefab(GameObject pf)
	{
		pf.layer = 11;
		pf.AddComponent<SpriteRenderer>();
		pf.AddComponent<Animator>();
		pf.AddComponent<BoxCollider2D>().size = new Vector2(0.8f, 0.16f);
		Paddle paddle = pf.AddComponent<Paddle>();

		// Fetched once and shared by the paddle and both launchers.
		GameObject missile = Prefab("Missile", MissilePrefab);
		paddle.pfMissile = missile;
		paddle.pfExplosion = Prefab("Explosion", go => go.AddComponent<TimedDestroy>());
		paddle.pfNuclear = Prefab("Nuclear", NuclearPrefab);
		paddle.pfGMissile = Prefab("GMissile", GMissilePrefab);

		// The ball held at the start, just above the paddle.
		paddle.objBall = Child("Ball", pf, 0f, 0.2f);
		// The same builder runs on an ordinary child, so the held ball gets the ball's tag, layer
		// 12, body and Ball2D.
		Ball(paddle.objBall);

		// Missile launchers on both ends, on while the missile item lasts.
		paddle.objShootLeft = Shooter("objShootLeft", pf, -0.35f, missile);
		// The launchers sit at x ±0.35, 0.05 inside each end of the 0.8-wide paddle collider.
		paddle.objShootRight = Shooter("objShootRight", pf, 0.35f, missile);
	}

	static Transform Shooter(string name, GameObject paddle, float x, GameObject missile)
	{
		// Each launcher is placed 0.1 above the paddle centre, keeps the missile prefab, is left
		// inactive and is returned as its Transform.
		GameObject go = Child(name, paddle, x, 0.1f);
		go.AddComponent<Shooter>().pfMissile = missile;
		go.SetActive(false);
		return go.transform;
	}

	static void MissilePrefab(GameObject pf)
	{
		pf.tag = "Missile";
		// Missiles and guide missiles share tag-specific prefabs on layer 10. The guide missile's
		// trigger is 0.1 wide against the missile's 0.06.
		pf.layer = 10;
		pf.AddComponent<SpriteRenderer>();
		Trigger(pf, 0.06f, 0.2f);
		pf.AddComponent<Missile>();
	}

	static void GMissilePrefab(GameObject pf)
	{
		pf.tag = "GMissile";
		pf.layer = 10;
		pf.AddComponent<SpriteRenderer>();
		Trigger(pf, 0.1f, 0.2f);
		pf.AddComponent<GMissile>();
	}

	// Rises from the paddle; its child's trigger sets the time bomb on the bricks of the colour it hits.
	static void NuclearPrefab(GameObject pf)
	{
		pf.AddComponent<SpriteRenderer>();
		pf.AddComponent<Rigidbody2D>().isKinematic = true;
		pf.AddComponent<Nuclear>();
		GameObject hit = Child("Hit", pf);
		// The tag and trigger sit on the child Hit, while the kinematic body and the Nuclear
		// script are on the parent.
		hit.tag = "Nuclear";
		BoxCollider2D box = hit.AddComponent<BoxCollider2D>();
		box.size = new Vector2(0.2f, 0.2f);
		box.isTrigger = true;
	}

	// A falling item, caught by the paddle.
	static void Item(GameObject pf, enumItem type)
	{
		pf.tag = "Item";
		// Layer 13 is the one that Game's collision rule ignores against layers 8 and 9. A gravity
		// scale of 0.3 makes the item fall at three tenths of normal gravity onto a solid,
		// non-trigger collider.
		pf.layer = 13;
		pf.AddComponent<SpriteRenderer>();
		pf.AddComponent<BrickItem>().itemType = type;
		pf.AddComponent<Rigidbody2D>().gravityScale = 0.3f;
		pf.AddComponent<BoxCollider2D>().size = new Vector2(0.24f, 0.12f);
	}
	#endregion

	#region helpers
	static GameObject Camera(string name = "Main Camera", GameObject parent = null)
	{
		GameObject go = new GameObject(name);
		// Every camera made here is tagged MainCamera and sits at local z -10, in front of the z 0
		// plane the scene objects use.
		go.tag = "MainCamera";
		if (parent != null)
			go.transform.SetParent(parent.transform);
		go.transform.localPosition = new Vector3(0f, 0f, -10f);
		go.AddComponent<Camera>();
		return go;
	}

	static GameObject Child(string name, GameObject parent, float x = 0f, float y = 0f)
	{
		GameObject go = new GameObject(name);
		// The parent is set before localPosition, so x and y are offsets from the parent.
		go.transform.SetParent(parent.transform);
		go.transform.localPosition = new Vector3(x, y, 0f);
		return go;
	}

	static GameObject Inactive(string name)
	{
		GameObject go = new GameObject(name);
		go.SetActive(false);
		return go;
	}

	static Text Text(string name, GameObject parent, string text = "")
	{
		Text t = Child(name, parent).AddComponent<Text>();
		t.text = text;
		return t;
	}

	static Button Button(string name, GameObject parent, UnityAction action)
	{
		GameObject go = Child(name, parent);
		go.AddComponent<Image>();
		Button b = go.AddComponent<Button>();
		// The click is wired to the given action, and the Image gives the button its graphic.
		b.onClick.AddListener(action);
		return b;
	}

	static Toggle Toggle(string name, GameObject parent, ToggleGroup group, UnityAction<bool> action)
	{
		Toggle t = Child(name, parent).AddComponent<Toggle>();
		// Group membership makes the toggles exclusive, and the listener receives the new isOn
		// value.
		t.group = group;
		t.onValueChanged.AddListener(action);
		return t;
	}

	static Sprite Sprite(string name)
	{
		Sprite s = new Sprite();
		s.name = name;
		return s;
	}

	static CooltimeCircle Cooltime(GameObject go)
	{
		CooltimeCircle c = go.AddComponent<CooltimeCircle>();
		c.progressBar = Child("progressBar", go).AddComponent<Image>();
		return c;
	}

	// A still box collider (no body) at a world position.
	static GameObject Body(string name, float x, float y, float w, float h)
	{
		GameObject go = new GameObject(name);
		go.transform.position = new Vector3(x, y, 0f);
		// The width and height are full sizes centred on the position. For example, WallLeft at x
		// -3.2, 0.4 wide, spans x -3.4 to -3.0.
		go.AddComponent<BoxCollider2D>().size = new Vector2(w, h);
		return go;
	}

	static void Trigger(GameObject go, float w, float h)
	{
		// A Rigidbody2D on one side is needed for 2D trigger contacts, and kinematic keeps gravity
		// and collisions from moving the object.
		go.AddComponent<Rigidbody2D>().isKinematic = true;
		BoxCollider2D box = go.AddComponent<BoxCollider2D>();
		box.size = new Vector2(w, h);
		box.isTrigger = true;
	}

	static void Edge(Wall wall)
	{
		wall.spr = wall.gameObject.AddComponent<SpriteRenderer>();
		// Gives the wall a renderer and sets its hit colour to 255, 200, 0, fully opaque.
		wall.hitColor = new Color32(255, 200, 0, 255);
	}
	#endregion
}
