/*
 * Each test pins one game rule. Most start a level with Play(stage, level) and drive it with Do
 * commands, then read fields, texts, the Log or the current Scene. The remaining tests call
 * DataManager or PatternLoader directly. Random item spawns are steered by picking a seed whose
 * first System.Random Next(0, 100) equals the wanted roll and passing it to
 * UnityEngine.Random.InitState.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The rules, branches and error paths the jobs rest on.
public class RuleTests : GameTest
{
	Game G { get { return Game.instance; } }

	/// <summary>
	/// Makes a fresh brick from the pfBricks prefab at (0, -2) on every call, so the loop below
	/// builds two bricks per colour.
	/// </summary>
	Blocks Brick(int color)
	{
		GameObject go = UnityEngine.Object.Instantiate(G.pfBricks, new Vector3(0f, -2f, 0f), Quaternion.identity);
		Blocks b = go.GetComponent<Blocks>();
		b.Init(color);
		return b;
	}

	static string Sprite(Blocks b) { return b.GetComponent<SpriteRenderer>().sprite.name; }

	[Fact]
	public void Blocks_ColourCodeGivesLife_HitsStepColourDown_GrayAndDamageAboveOne()
	{
		Play(0, 0);
		// Indexed by colour code, with index 0 unused. Codes 1–13 give 1, 2, 3, 4, then repeat 2,
		// 3, 4; code 14 is the gray brick with 10.
		int[] lives = { 0, 1, 2, 3, 4, 2, 3, 4, 2, 3, 4, 2, 3, 4, 10 };
		for (int c = 1; c <= 14; c++)
		{
			Assert.Equal(lives[c], Brick(c).GetLife());
			Assert.Equal(c == 14, Brick(c).isGray);
		}
		// Colour 7 has life 4, and its sprite steps block6, block5, then block1. Each hit that
		// leaves the brick alive adds one point, so three hits add 3. The fourth hit removes it
		// within 0.05 s.
		Blocks b = Brick(7);
		int score = G.miScore;
		b.ReduceLife(1);
		Assert.Equal("block6", Sprite(b));
		b.ReduceLife(1);
		Assert.Equal("block5", Sprite(b));
		b.ReduceLife(1);
		Assert.Equal("block1", Sprite(b));
		Assert.Equal(score + 3, G.miScore);
		b.ReduceLife(1);
		Do("wait 0.05");
		Assert.True(b == null);
		Blocks gray = Brick(14);
		score = G.miScore;
		// Nine single hits take the gray brick from 10 to 1 without changing its sprite or score,
		// and play BRICK_GRAY. A single 100-damage hit removes a second gray brick.
		for (int i = 0; i < 9; i++) gray.ReduceLife(1);
		Assert.Equal(1, gray.GetLife());
		Assert.Equal("block14", Sprite(gray));
		Assert.Equal(score, G.miScore);
		Assert.Contains("PlayOneShot: BRICK_GRAY", Log);
		Blocks gray2 = Brick(14);
		gray2.ReduceLife(100);
		Do("wait 0.05");
		Assert.True(gray2 == null);
		Assert.False(gray == null);
	}

	[Fact]
	public void Score_ComboAddsTenTwentyThirty_PaddleHitResets()
	{
		Play(0, 0);
		GameObject[] bricks = G.listBrick.Cast<GameObject>().Take(4).ToArray();
		// Destroying bricks in a row adds 10, 20, 30 points, so the totals are 10, 30 and 60.
		// InitHitCount resets the combo, so the fourth brick adds 10 again, for 70.
		int[] expected = { 10, 30, 60 };
		for (int i = 0; i < 3; i++)
		{
			bricks[i].GetComponent<Blocks>().ReduceLife(1);
			Assert.Equal(expected[i], G.miScore);
		}
		G.InitHitCount();
		bricks[3].GetComponent<Blocks>().ReduceLife(1);
		Assert.Equal(70, G.miScore);
	}

	[Fact]
	public void SpawnItem_RollBands_OnlyOneNuclearAtATime()
	{
		Play(0, 0);
		// Each tuple holds a roll and the item it should spawn (null for none). The bands are 1–3
		// Super, 21–24 Shield, 41–44 Multi, 61–64 Missile, 71 Nuclear and 81–84 Magnet, and the
		// values just outside each band spawn nothing.
		var bands = new (int roll, string item)[] {
			(0, null), (1, "ItemSuper"), (3, "ItemSuper"), (4, null), (20, null), (21, "ItemShield"), (24, "ItemShield"), (25, null),
			(40, null), (41, "ItemMulti"), (44, "ItemMulti"), (45, null), (60, null), (61, "ItemMissile"), (64, "ItemMissile"), (65, null),
			(70, null), (71, "ItemNuclear"), (79, null), (80, null), (81, "ItemMagnet"), (84, "ItemMagnet"), (85, null), (99, null) };
		foreach (var band in bands)
		{
			// Searches seeds 0–99999 for the first whose opening Next(0, 100) equals the roll.
			int seed = Enumerable.Range(0, 100000).First(s => new System.Random(s).Next(0, 100) == band.roll);
			UnityEngine.Random.InitState(seed);
			Call(G, "SpawnItem", Vector3.zero);
			GameObject[] items = GameObject.FindGameObjectsWithTag("Item");
			Assert.Equal(band.item == null ? "" : band.item + "(Clone)", string.Join(",", items.Select(o => o.name)));
			// DestroyImmediate clears the item at once, so the next search by tag sees only the
			// new spawn.
			foreach (GameObject o in items) UnityEngine.Object.DestroyImmediate(o);
		}
		// A Nuclear already spawned at roll 71, so roll 75 spawns nothing until ResetNuclear.
		// After the reset, the same roll spawns one item.
		UnityEngine.Random.InitState(Enumerable.Range(0, 100000).First(s => new System.Random(s).Next(0, 100) == 75));
		Call(G, "SpawnItem", Vector3.zero);
		Assert.Empty(GameObject.FindGameObjectsWithTag("Item"));
		G.ResetNuclear();
		UnityEngine.Random.InitState(Enumerable.Range(0, 100000).First(s => new System.Random(s).Next(0, 100) == 75));
		Call(G, "SpawnItem", Vector3.zero);
		Assert.Single(GameObject.FindGameObjectsWithTag("Item"));
	}

	[Fact]
	public void Paddle_BounceBands_ShootBands_Clamp_MagnetCatch()
	{
		Play(0, 0);
		Paddle p = Paddle;
		Transform t = new GameObject("t").transform;
		// Each tuple holds t's x, then the expected direction. The x component follows the sign of
		// dx and stops at ±0.7, while y falls from 1 to 0.7 as |x| grows.
		var bounce = new (float dx, float x, float y)[] { (-0.04f, 0f, 1f), (-0.1f, -0.1f, 1f), (0.2f, 0.2f, 1f), (0.3f, 0.3f, 1f), (0.4f, 0.3f, 0.9f),
			(-0.5f, -0.4f, 0.9f), (0.6f, 0.5f, 0.9f), (0.7f, 0.6f, 0.8f), (0.8f, 0.7f, 0.7f), (-1f, -0.7f, 0.7f) };
		foreach (var c in bounce)
		{
			t.position = new Vector3(c.dx, -3.8f, 0f);
			Assert.Equal(new Vector2(c.x, c.y), Call(p, "GetDirection", t));
		}
		// Each tuple holds the paddle's x, then the launch direction. The direction leans the same
		// way and reaches (±0.7, 0.7) at x=2.5.
		var shoot = new (float px, float x, float y)[] { (0.2f, 0f, 1f), (-0.5f, -0.1f, 1f), (0.8f, 0.2f, 1f), (-1f, -0.3f, 1f), (1.3f, 0.3f, 0.9f),
			(1.5f, 0.4f, 0.9f), (1.8f, 0.5f, 0.9f), (-2.1f, -0.6f, 0.8f), (2.5f, 0.7f, 0.7f) };
		foreach (var c in shoot)
		{
			p.transform.position = new Vector3(c.px, -4f, 0f);
			Assert.Equal(new Vector2(c.x, c.y), Call(p, "GetShootVector"));
		}
		p.transform.position = new Vector3(0f, -4f, 0f);
		// Dragging keeps the paddle's x within [-2.6, 2.6]. From -2.6, a drag of 2 brings it back
		// to 0.
		Do("touch began 0", "touch moved 5");
		Assert.Equal(new Vector3(2.6f, -4f, 0f), p.transform.position);
		Do("touch began 0", "touch moved -10");
		Assert.Equal(-2.6f, p.transform.position.x);
		Do("touch began 0", "touch moved 2");
		Assert.Equal(0f, p.transform.position.x, 3);
		// With the magnet on, the freed ball is caught within 1.2 s. It turns kinematic at y=-3.8
		// and follows the paddle to x=1.3. On release it goes straight up at (0, 5), not along the
		// shoot table's slant for x=1.3.
		p.SetMagnetic();
		GameObject ball = Ball;
		Do("touch ended 0", "wait 1.2");
		Assert.True(ball.GetComponent<Rigidbody2D>().isKinematic);
		Assert.Equal(-3.8f, ball.transform.position.y, 3);
		Do("touch began 0", "touch moved 1");
		Assert.Equal(1.3f, ball.transform.position.x, 3);
		Do("touch ended 1", "wait 0.1");
		Assert.Equal(new Vector2(0f, 5f), ball.GetComponent<Rigidbody2D>().velocity);
	}

	[Fact]
	public void Wall_ThirdHitSpeedsUp_BrickHitRestoresSpeed()
	{
		Play(0, 0);
		Do("touch ended 0", "wait 0.1");
		Rigidbody2D rb = Ball.GetComponent<Rigidbody2D>();
		// The ball starts at speed 5 heading into the left wall. After each hit it moves right;
		// the first two hits keep speed 5 and the third raises it to 6.
		for (int hit = 1; hit <= 3; hit++)
		{
			Ball.transform.position = new Vector3(-2.6f, -2.5f, 0f);
			rb.velocity = new Vector2(-4f, -3f);
			Do("wait 0.1");
			Assert.True(rb.velocity.x > 0f);
			Assert.Equal(hit < 3 ? 5f : 6f, rb.velocity.magnitude, 3);
		}
		Assert.True(G.NeedSpeedUp());
		// A brick collision brings the speed back to 5 and clears the speed-up flag.
		G.listBrick.Cast<GameObject>().First().SendMessage("OnCollisionEnter2D", new Collision2D { collider = Ball.GetComponent<Collider2D>() });
		Do("wait 0.05");
		Assert.Equal(5f, rb.velocity.magnitude, 3);
		Assert.False(G.NeedSpeedUp());
	}

	[Fact]
	public void Walls_BallOnThePaddlesEndBesideTheWallStaysInTheField()
	{
		Play(0, 0);
		Do("touch ended 0", "touch began 0", "touch moved -10");
		// The paddle is at its left end, and the ball goes down-left beside it. After 2 s the ball
		// must still be within |x|<3 and below y=3.8.
		Ball.transform.position = new Vector3(-2.7f, -3.7f, 0f);
		Ball.GetComponent<Rigidbody2D>().velocity = new Vector2(-1f, -5f);
		Do("wait 2");
		Vector3 p = Ball.transform.position;
		Assert.True(Math.Abs(p.x) < 3f && p.y < 3.8f, p.ToString());
	}

	[Fact]
	public void CheckClear_OnlyGrayBricksLeftClearsTheLevel()
	{
		Play(0, 1);
		foreach (GameObject b in G.listBrick.ToArray())
			if (!b.GetComponent<Blocks>().isGray) b.GetComponent<Blocks>().ReduceLife(100);
		Assert.Contains("PlayOneShot: NEXT", Log);
		Assert.Contains("BtnPlayNext", Do("wait 3", "look"));
		Assert.Contains("txtLevel: NEXT : NUMBER - 2", Do("look"));
	}

	[Fact]
	public void BallLoss_OnlyTheLastCountedBallEndsTheGame()
	{
		Play(0, 0);
		Do("touch ended 0");
		G.AddBall(new Vector3(0f, -2f, 0f));
		G.AddBall(new Vector3(0f, -2f, 0f));
		Assert.Equal(2, GameObject.FindGameObjectsWithTag("Ball").Length);
		GameObject[] balls = GameObject.FindGameObjectsWithTag("Ball");
		// Losing one of two balls shows no replay button within 1.5 s. Losing the last plays
		// GAMEOVER and shows BtnReplay within 1.1 s more.
		G.ReduceBall(balls[1]);
		Assert.DoesNotContain("BtnReplay", Do("wait 1.5", "look"));
		G.ReduceBall(balls[0]);
		Assert.Contains("PlayOneShot: GAMEOVER", Log);
		Assert.Contains("BtnReplay", Do("wait 1.1", "look"));
	}

	[Fact]
	public void RecordTimer_CapsAtOneHour_RedOnlyPastANonZeroBest()
	{
		DataManager.playerData.stage[0, 0] = 0;
		DataManager.playerData.stage[0, 1] = 600;
		Play(0, 0);
		// Level 0 has best 0, and the timer starts 10 ms short of an hour. After 0.5 s the time
		// shows 60:00:000, and GetRecord returns 3600000, so it stops at one hour. The text stays
		// white because that best is 0. Level 1's best is 600 ms: the text is white at start and
		// red after 0.2 s.
		SetField(G.scriptTimer, "miElapsedTime", 3599990);
		Do("wait 0.5");
		Assert.Equal("60:00:000", Txt("txtCurrent"));
		Assert.Equal(3600000, G.GetRecord());
		Assert.Equal(Color.white, Find<Text>("txtCurrent").color);
		Play(0, 1);
		Assert.Equal(Color.white, Find<Text>("txtCurrent").color);
		Do("wait 0.2");
		Assert.Equal(Color.red, Find<Text>("txtCurrent").color);
	}

	// Clears at once with the given record.
	void ClearWith(int stage, int level, int record)
	{
		Play(stage, level);
		SetField(G.scriptTimer, "miElapsedTime", record);
		// Hits every brick, gray ones too, with 100, and the 3 s wait lets the clear popup appear.
		foreach (GameObject b in G.listBrick.ToArray()) b.GetComponent<Blocks>().ReduceLife(100);
		Do("wait 3");
	}

	[Fact]
	public void PopClear_RecordTextBestBadge_NextGoesToStageReviewOrGame()
	{
		// 83456 ms shows as 1:23.456. A record equal to the best shows no badge; 83455 beats it,
		// so the badge shows and the new best is saved.
		DataManager.playerData.stage[0, 2] = 83456;
		ClearWith(0, 2, 83456);
		Assert.Equal("1:23.456", Txt("txtRecord"));
		Assert.False(G.popClear.GetComponent<PopClear>().objBest.activeSelf);
		Do("click BtnRetry");
		Assert.Equal(2, DataManager.miCurrentLevel);
		ClearWith(0, 2, 83455);
		Assert.True(G.popClear.GetComponent<PopClear>().objBest.activeSelf);
		Assert.Equal(83455, DataManager.playerData.stage[0, 2]);
		// With mbReviewed unset, Next goes to Review from stage 0 level 2 and stage 1 level 9, and
		// to Stage from stage 0 level 9. With mbReviewed set, stage 1 level 9 goes on to Game at
		// level 10, and level 3 also goes to Game.
		Do("click BtnPlayNext");
		Assert.Equal("Review", Scene);
		ClearWith(0, 9, 1000);
		Assert.Equal("NEXT : NUMBER - 9", Txt("txtLevel"));
		Do("click BtnPlayNext");
		Assert.Equal("Stage", Scene);
		ClearWith(1, 9, 1000);
		Do("click BtnPlayNext");
		Assert.Equal("Review", Scene);
		DataManager.mbReviewed = true;
		ClearWith(1, 9, 1000);
		Do("click BtnPlayNext");
		Assert.Equal("Game", Scene);
		Assert.Equal(10, DataManager.miCurrentLevel);
		ClearWith(1, 3, 1000);
		Do("click BtnPlayNext");
		Assert.Equal("Game", Scene);
	}

	[Fact]
	public void Ads_ShowOnEveryFrequencyThPlay()
	{
		// With a frequency of 2, the second play shows an interstitial on replay; the first and
		// third plays end without one. The finally block puts the frequency back to 3 for later
		// tests.
		ADInfo.Instance.miFrequency = 2;
		try
		{
			Play(0, 0);
			Do("click ShowPause", "click BtnMain");
			Assert.DoesNotContain("ADInfo.Show", Log);
			Play(0, 0);
			Do("touch ended 0", "touch began 0", "touch moved 3", "wait 2.5", "click BtnReplay");
			Assert.Contains("ADInfo.Show: interstitial ad", Log);
			Host.Log.Clear();
			Do("wait 1", "touch ended 0", "touch began 0", "touch moved 3", "wait 2.5", "click BtnMain");
			Assert.DoesNotContain("ADInfo.Show", Log);
			Assert.Equal("Stage", Scene);
		}
		finally { ADInfo.Instance.miFrequency = 3; }
	}

	[Fact]
	public void MenuLevel_OnePagePerTwentyFiveLevels_LockedUntilThePreviousHasARecord()
	{
		// A 1000 ms record on level 2 shows as 00:01:000. Levels 0, 2 and 3 are unlocked and level
		// 1 is locked. Clicking BtnLevel1 still loads the Level scene.
		DataManager.playerData.stage[2, 2] = 1000;
		string look = Do("click BtnPlay", "click SelectStage2", "wait 0.1", "look");
		Assert.Contains("buttons: SetPage0 ButtonBack BtnLevel0 BtnLevel1 BtnLevel2 BtnLevel3\n", look);
		Assert.Equal(120f, Find<Button>("SetPage0").transform.localPosition.x);
		bool[] locked = { false, true, false, false };
		for (int i = 0; i < 4; i++)
			Assert.Equal(locked[i], Find<ButtonLevel>("BtnLevel" + i).objLock.activeSelf);
		Assert.Contains("txtRecord: 00:01:000", look);
		Do("click BtnLevel1");
		Assert.Equal("Level", Scene);
	}

	[Fact]
	public void MapGenerator_LevelClamps_ExitWindowIsFiveSeconds()
	{
		DataManager.miCurrentLevel = 8;
		// Two presses of ButtonRight from level 8 stop at index 9. ButtonLeft from 0 stays at 0
		// and builds 150 bricks.
		Do("load MapGenerator", "wait 0.1", "click ButtonRight", "click ButtonRight");
		Assert.Contains("Map Index : 0, 9", Txt("txtDebug"));
		DataManager.miCurrentLevel = 0;
		Do("click ButtonLeft");
		Assert.Contains("Map Index : 0, 0\nTotal Block : 150", Txt("txtDebug"));
		Assert.Equal(150, GameObject.FindGameObjectsWithTag("Brick").Length);
		// Two exit presses 5.1 s apart each show the toast and stay in MapGenerator. A press 4.8 s
		// after the last one leaves for Stage.
		Do("click ButtonExit", "wait 5.1", "click ButtonExit");
		Assert.Equal("MapGenerator", Scene);
		Assert.Equal(2, Host.Log.Count(l => l.Contains("ShowToast: Press Back")));
		Do("wait 4.8", "click ButtonExit");
		Assert.Equal("Stage", Scene);
	}

	[Fact]
	public void ItemInfo_ShieldCountNeverBelowZero_LifeBarStacks()
	{
		Play(0, 0);
		ItemInfo hud = ItemInfo.instance;
		// ReduceItem stops the shield count at x0. HideItem only blanks the text, since the next
		// ShowItem goes from 1 to x2. Two ShowLifeBar calls give a life of 2.
		hud.ShowItem(enumItem.SHIELD);
		for (int i = 0; i < 3; i++) hud.ReduceItem(enumItem.SHIELD);
		Assert.Equal("x0", hud.txtShield.text);
		hud.ShowItem(enumItem.SHIELD);
		Assert.Equal("x1", hud.txtShield.text);
		hud.HideItem(enumItem.SHIELD);
		Assert.Equal("", hud.txtShield.text);
		hud.ShowItem(enumItem.SHIELD);
		Assert.Equal("x2", hud.txtShield.text);
		G.ShowLifeBar();
		G.ShowLifeBar();
		Assert.Equal(2, G.objLifeBar.GetComponent<LifeZone>().life);
	}

	[Fact]
	public void CooltimeCircle_FillFallsOverTheTotal_StacksAndEndsExactly()
	{
		Play(0, 0);
		CooltimeCircle c = ItemInfo.instance.scriptMagnetic;
		c.gameObject.SetActive(true);
		// A 4 s cooldown reads 0.75 after 1 s. A second call with 3 s left makes a 7 s total, so
		// 3.5 s later it reads 0.5. It then ends at exactly 0. With isIncrease the fill runs from
		// 0 up to 1 instead.
		c.SetCoolTime(4f);
		Assert.Equal(1f, c.progressBar.fillAmount);
		Do("wait 1");
		Assert.Equal(0.75f, c.progressBar.fillAmount, 2);
		c.SetCoolTime(4f);
		Assert.Equal(1f, c.progressBar.fillAmount);
		Do("wait 3.5");
		Assert.Equal(0.5f, c.progressBar.fillAmount, 2);
		Do("wait 4");
		Assert.Equal(0f, c.progressBar.fillAmount);
		c.isIncrease = true;
		c.SetCoolTime(2f);
		Assert.Equal(0f, c.progressBar.fillAmount);
		Do("wait 2.5");
		Assert.Equal(1f, c.progressBar.fillAmount);
	}

	[Fact]
	public void DataManager_SavedAndLoadedAfterRestart()
	{
		DataManager d = DataManager.Instance;
		DataManager.miBGMIndex = 2;
		DataManager.miSpeedIndex = 0;
		DataManager.mbReviewed = true;
		DataManager.miCurrentStage = 1;
		DataManager.miCurrentLevel = 4;
		// UpdateRecord keeps the lower time (7000 over 9000) and raises miUserLevel to 5 after
		// level 4. SetBestScore keeps the higher score, 500.
		d.UpdateRecord(7000);
		d.UpdateRecord(9000);
		Assert.Equal(7000, DataManager.playerData.stage[1, 4]);
		Assert.Equal(5, DataManager.miUserLevel);
		d.SetBestScore(500);
		d.SetBestScore(100);
		DataManager.playerData.stage[1, 0] = 1000;
		d.SavePref();
		// After the reset the values are overwritten on purpose, so only LoadPref can bring back
		// the saved ones. GetTotalTime(1) sums stage 1's records, 7000 + 1000 = 8000.
		Host.Reset();
		DataManager.miBGMIndex = DataManager.miSpeedIndex = 1;
		DataManager.mbReviewed = false;
		DataManager.playerData.stage[1, 4] = DataManager.playerData.stage[1, 0] = 540000;
		d.LoadPref();
		Assert.Equal(2, DataManager.miBGMIndex);
		Assert.Equal(0, DataManager.miSpeedIndex);
		Assert.True(DataManager.mbReviewed && DataManager.mbLoaded);
		Assert.Equal(500, PlayerPrefs.GetInt("BEST_SCORE", 0));
		Assert.Equal(8000, d.GetTotalTime(1));
		Assert.Equal(0, d.GetTotalTime(0));
		// Levels 0 and 4 of stage 1 have records and are listed as A and E. Every other letter
		// through Z is listed as unused.
		Assert.Equal("Record : A, E", d.GetMapList());
		Assert.StartsWith("No Record : B, C, D, F, G", d.GetUnUsedList());
		Assert.EndsWith("Y, Z", d.GetUnUsedList());
	}

	[Fact]
	public void PatternLoader_460Cells_KnownCellsAndMissingLevels()
	{
		PatternLoader pl = PatternLoader.Instance();
		pl.Load(0, 1);
		int[] map = pl.GetMapData();
		// 460 cells form 20 rows of 23. Level 1 of stage 0 has 82 filled cells, and both ends of
		// row 19 are gray (14).
		Assert.Equal(460, map.Length);
		Assert.Equal(0, map[0]);
		Assert.Equal(3, map[1 * 23 + 10]);
		Assert.Equal(14, map[19 * 23 + 0]);
		Assert.Equal(14, map[19 * 23 + 22]);
		Assert.Equal(82, map.Count(c => c != 0));
		pl.Load(1, 25);
		Assert.Contains(pl.GetMapData(), c => c != 0);
		pl.Load(2, 3);
		Assert.Contains(pl.GetMapData(), c => c != 0);
		// A missing level gives an all-zero map and an error line. A missing stage logs its own
		// error.
		pl.Load(0, 10);
		Assert.All(pl.GetMapData(), c => Assert.Equal(0, c));
		Assert.Contains("Error: PatternLoader: no level 10 in stage 0", Log);
		pl.Load(3, 0);
		Assert.Contains("Error: PatternLoader: no map for stage 3", Log);
	}
}
