/*
 * Builds a throwaway "Parts" scene through Host.AddScene, loads it, then steps it with Do commands
 * and checks component state, texts and the host Log. The second test starts a real level with
 * Play(0, 0) and adds bricks, a remove zone and balls by hand. It also exercises the sort
 * comparers and MyUtil helpers. Unity's overloaded == makes a destroyed object compare equal to
 * null, and the tests use that to check destruction.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// Job 15: the components that no built scene holds, each built in a small scene of its own.
public class PartsTests : GameTest
{
	/// <summary>
	/// Each call makes its own GameObject at pos and returns only the added component; callers
	/// reach the object through .gameObject.
	/// </summary>
	static T Add<T>(string name, Vector3 pos) where T : Component, new()
	{
		GameObject go = new GameObject(name);
		go.transform.position = pos;
		return go.AddComponent<T>();
	}

	[Fact]
	public void Job15_TestSceneParts_CheckerBallWallLinerTimersBackKeyPopInfo()
	{
		// These locals are set inside the scene builder, which runs only when Host.Load("Parts")
		// loads the scene, so they are null before that.
		PaddleChecker pc = null; WallTest wall = null; DotLiner liner = null; PopInfo info = null;
		GameObject ball = null, timed = null, particle = null, bits = null;
		Host.AddScene("Parts", () =>
		{
			// The ten arrow_ objects exist so that the Log can later hold a line for arrow_9.
			for (int i = 0; i < 10; i++) new GameObject("arrow_" + i);
			pc = Add<PaddleChecker>("Checker", new Vector3(1f, -4f, 0f));
			pc.txtDist = Add<Text>("txtDist", Vector3.zero);
			pc.txtVal = Add<Text>("txtVal", Vector3.zero);
			pc.txtAngle = Add<Text>("txtAngle", Vector3.zero);
			pc.txtVal.text = "0";
			ball = new GameObject("Ball");
			ball.tag = "Ball";
			ball.AddComponent<SpriteRenderer>();
			ball.AddComponent<Rigidbody2D>().gravityScale = 0f;
			ball.AddComponent<CircleCollider2D>().radius = 0.08f;
			// The ball starts at the origin with no gravity, heading right toward the wall, whose
			// 0.4-wide box at x=1 has its left face at x=0.8.
			ball.AddComponent<Ball2DTest>().dir = new Vector2(1f, 0f);
			pc.objBall = ball;
			wall = Add<WallTest>("Wall", new Vector3(1f, 0f, 0f));
			wall.gameObject.AddComponent<SpriteRenderer>();
			wall.gameObject.AddComponent<BoxCollider2D>().size = new Vector2(0.4f, 4f);
			wall.hitColor = Color.red;
			liner = Add<DotLiner>("Liner", Vector3.zero);
			Add<BackKeyManager>("Back", Vector3.zero);
			info = Add<PopInfo>("PopInfo", Vector3.zero);
			timed = Add<TimedDestroy>("Timed", Vector3.zero).gameObject;
			timed.GetComponent<TimedDestroy>().destroyTime = 0.5f;
			particle = Add<TimedParticle>("Particle", Vector3.zero).gameObject;
			bits = Add<BrickParticles>("Bits", Vector3.zero).gameObject;
		});
		Host.Load("Parts");
		Do("wait 0.2");
		Assert.Contains("arrow_9 : (0.0, 1.0, 0.0)", Log);
		// The angle text shows the ball's starting dir (1, 0).
		Assert.Equal("Angle : (1.0, 0.0)", pc.txtAngle.text);
		Transform t = new GameObject("t").transform;
		// Each tuple holds the probe's x, then the expected x and y. With the checker at x=1, the
		// probe offsets are -0.4, -0.1 and 0.7.
		foreach (var c in new[] { (0.6f, -2f, 4f), (0.9f, 0f, 3f), (1.7f, 3f, 3f) })
		{
			t.position = new Vector3(c.Item1, 0f, 0f);
			Assert.Equal(new Vector2(c.Item2, c.Item3), Call(pc, "CheckDistance", t));
		}
		// At 0.2 s the wall shows hitColor; by 0.8 s (below) it is back to white.
		Assert.Equal(Color.red, (Color)wall.GetComponent<SpriteRenderer>().color);
		// After hitting the wall the ball comes back left and down at speed 8.
		Vector2 v = ball.GetComponent<Rigidbody2D>().velocity;
		Assert.Equal(8f, v.magnitude, 3);
		Assert.True(v.x < 0f && v.y < -0.2f);
		Assert.Contains("Velocity : ", Log);
		Assert.False(bits == null);
		// At 0.8 s the TimedDestroy object (0.5 s) and the brick bits are gone, but the particle
		// lasts until some time before 5.3 s.
		Do("wait 0.6");
		Assert.True(timed == null && bits == null);
		Assert.False(particle == null);
		Assert.Equal(Color.white, (Color)wall.GetComponent<SpriteRenderer>().color);
		Do("wait 4.5");
		Assert.True(particle == null);
		LineRenderer line = liner.GetComponent<LineRenderer>();
		Assert.False(line.enabled);
		// For this 3-4-5 segment the texture scale's x equals the length 5, and Repeat wrap tiles
		// the pattern along it.
		liner.StartDraw(Vector2.zero, new Vector2(3f, 4f));
		Assert.True(line.enabled);
		Assert.Equal(new Vector3(3f, 4f, 0f), line.GetPosition(1));
		Assert.Equal(new Vector2(5f, 1f), line.material.mainTextureScale);
		Assert.Equal(TextureWrapMode.Repeat, line.material.mainTexture.wrapMode);
		liner.StopDraw();
		Assert.False(line.enabled);
		info.ButtonClose();
		Assert.False(info.gameObject.activeSelf);
		// The back command ends in ADInfo.FastExit and a quit request.
		Do("back");
		Assert.Contains("ADInfo.FastExit", Log);
		Assert.True(Host.QuitRequested);
	}

	[Fact]
	public void Job15_BricksMoveDownShake_BallSort_MyUtil()
	{
		Play(0, 0);
		GameObject go = new GameObject("B");
		go.AddComponent<SpriteRenderer>();
		go.AddComponent<Animator>();
		Bricks b = go.AddComponent<Bricks>();
		// For Bricks, Init(5) gives life 10 and the gray flag, while Init(2) shows block1 and one
		// hit steps it to block0 and adds one point.
		b.Init(5);
		Assert.Equal(10, b.GetLife());
		Assert.True(b.isGray);
		b.Init(2);
		Assert.Equal("block1", go.GetComponent<SpriteRenderer>().sprite.name);
		int score = Game.instance.miScore;
		b.ReduceLife(1);
		Assert.Equal("block0", go.GetComponent<SpriteRenderer>().sprite.name);
		Assert.Equal(score + 1, Game.instance.miScore);
		go.transform.position = new Vector3(0f, 1f, 0f);
		// MoveDown lowers the brick from y=1 to 0.75 within 0.5 s.
		b.MoveDown();
		Do("wait 0.5");
		Assert.Equal(0.75f, go.transform.position.y, 3);
		// A 0.2 s shake moves the brick mid-way and puts it back exactly at (0, 0.75, 0) once it
		// ends.
		b.StartShake(0.2f);
		Do("wait 0.1");
		Assert.NotEqual(0.75f, go.transform.position.y);
		Do("wait 0.2");
		Assert.Equal(new Vector3(0f, 0.75f, 0f), go.transform.position);
		// The brick is in listBrick, so the killing hit removes it from the list at once; the
		// GameObject survives 0.1 s and is gone by 0.3 s.
		Game.instance.listBrick.Add(go);
		b.ReduceLife(1);
		Assert.False(Game.instance.listBrick.Contains(go));
		Do("wait 0.1");
		Assert.False(go == null);
		Do("wait 0.2");
		Assert.True(go == null);

		// A ball in a RemoveZone leaves the game's balls; the game goes on with the other.
		GameObject zone = new GameObject("RemoveZone");
		zone.transform.position = new Vector3(2f, 0f, 0f);
		zone.AddComponent<BoxCollider2D>().isTrigger = true;
		zone.AddComponent<RemoveZone>();
		// This releases the held ball so that AddBall gives a second one to send into the zone.
		Do("touch ended 0");
		Game.instance.AddBall(new Vector3(0f, -2f, 0f));
		GameObject[] two = GameObject.FindGameObjectsWithTag("Ball");
		two[1].transform.position = zone.transform.position;
		Do("wait 0.7");
		Assert.Single((ArrayList)Field(Game.instance, "listBall"));
		Assert.True(two[1] == null && two[0] != null);
		// After the removal miBallCount still reads 2 and the state stays PLAY.
		Assert.Equal(2, Field(Game.instance, "miBallCount"));
		Assert.Equal(enumState.PLAY, Field(Game.instance, "state"));

		// Balls by damage
		var balls = new ArrayList();
		foreach (int d in new[] { 5, 1, 100 })
		{
			GameObject o = new GameObject("ball" + d);
			o.AddComponent<Rigidbody2D>();
			o.AddComponent<Ball2D>().miDamage = d;
			balls.Add(o);
		}
		// BallSort orders by miDamage ascending and BallSortDesc descending. A non-GameObject
		// argument (the int 1 below) makes Compare throw UnityException.
		balls.Sort(new BallSort());
		Assert.Equal("ball1 ball5 ball100", string.Join(" ", balls.ToArray()));
		balls.Sort(new BallSortDesc());
		Assert.Equal("ball100 ball5 ball1", string.Join(" ", balls.ToArray()));
		Assert.Throws<UnityException>(() => new BallSort().Compare(1, balls[0]));

		MyUtil u = UModule.instance.GetComponent<MyUtil>();
		var src = new ArrayList { 1, 2, 3, 4 };
		// ShuffleArrayList empties the source and returns a new list with the same items. Sorting
		// it confirms that no item was lost or duplicated.
		ArrayList mixed = u.ShuffleArrayList(src);
		Assert.Empty(src);
		mixed.Sort();
		Assert.Equal(new object[] { 1, 2, 3, 4 }, mixed.ToArray());
		// Only counts and contents are checked after these shuffles, never order.
		u.shuffle(mixed);
		u.ShuffleList(balls);
		var list = new System.Collections.Generic.List<int> { 1, 2, 3 };
		u.Shuffle(list);
		list.Sort();
		Assert.Equal(new[] { 1, 2, 3 }, list);
		Assert.Equal(4, mixed.Count);
		Assert.Equal(3, balls.Count);
		// ConvertToBytes writes two bytes per character, low byte first ("ab" becomes 97,0,98,0),
		// and the append puts the second array after the first.
		Assert.Equal(new byte[] { 97, 0, 98, 0, 1 }, u.AppendTwoByteArrays(u.ConvertToBytes("ab"), new byte[] { 1 }));
		// CheckInternet is false under the host's default reachability and true once reachability
		// is set to the carrier network.
		Assert.False(u.CheckInternet());
		Application.internetReachability = NetworkReachability.ReachableViaCarrierDataNetwork;
		Assert.True(u.CheckInternet());
	}
}
