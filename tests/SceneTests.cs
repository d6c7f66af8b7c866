/*
 * Checks the smaller scene components one at a time. These cover camera follow and scale, mouse
 * look, the viewport, the item pool and its items, and the runner player_Up. They also cover the
 * swipe-driven block, the box and floor spawners, and a few one-purpose scripts. Private fields go
 * through reflection with Set and Get. Contacts are OnTriggerEnter messages carrying a collider
 * tagged by Hit, and prefabs come from Engine.Prefab through Pre.
 */
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using Xunit;

public class SceneTests : SceneTest
{
	/// <summary>
	/// Set and Get look up non-public instance fields. A misspelled name makes GetField return
	/// null, and the call then throws.
	/// </summary>
	const BindingFlags Own = BindingFlags.NonPublic | BindingFlags.Instance;
	static void Set(object o, string f, object v) => o.GetType().GetField(f, Own).SetValue(o, v);
	static object Get(object o, string f) => o.GetType().GetField(f, Own).GetValue(o);
	static void Near(Vector3 e, Vector3 a) => Assert.True((e - a).magnitude < 1e-3f, a.ToString());
	static int Count(string tag) => GameObject.FindGameObjectsWithTag(tag).Length;
	/// <summary>
	/// Rounds to whole degrees and wraps, so a yaw of 359.7 reads as 0, not 360.
	/// </summary>
	static int Yaw(Component c) => Mathf.RoundToInt(c.transform.eulerAngles.y) % 360;

	static Collider Hit(string tag)
	{
		Collider c = Make<Collider>(tag);
		c.tag = tag;
		return c;
	}

	static GameObject Pre(string name, string tag = "Untagged")
	{
		GameObject p = Engine.Prefab(name);
		p.tag = tag;
		return p;
	}

	/// <summary>
	/// The camera ignores the player until the player enters the trigger. After entry at x 1 and a
	/// move to x 4, the unsmoothed camera jumps to x 3 and the smoothed one goes only part way.
	/// Both settle at (3,5,-10), facing forward.
	/// </summary>
	[Theory, InlineData(true), InlineData(false)]
	public void CameraFollowsPlayerOnceItEnters(bool smooth)
	{
		CameraFollow f = Make<CameraFollow>("Camera");
		Collider t = Make<Collider>("Trigger");
		Set(f, "trigger", t);
		Set(f, "moveSmooth", smooth);
		f.transform.position = new Vector3(0, 5, -10);
		Engine.Frame(0.1f);
		Collider p = Hit("Player");
		p.transform.position = new Vector3(1, 0, 0);
		t.SendMessage("OnTriggerEnter", p);
		p.transform.position = new Vector3(4, 0, 0);
		Engine.Frame(0.1f);
		float x = f.transform.position.x;
		Assert.True(smooth ? x > 0 && x < 3 : x == 3, x.ToString());
		Frames(30);
		Near(new Vector3(3, 5, -10), f.transform.position);
		Near(Vector3.forward, f.transform.forward);
	}

	/// <summary>
	/// A 1080x2160 screen gives a field of view of 150, and 1280x800 gives 120.
	/// </summary>
	[Theory, InlineData(1080, 2160, 150), InlineData(1280, 800, 120)]
	public void CameraScaleWidensFieldOfView(int w, int h, float fov)
	{
		Screen.width = w;
		Screen.height = h;
		Camera c = Make<Camera>("Camera");
		c.gameObject.AddComponent<CameraScale>();
		Engine.Frame(0.1f);
		Assert.Equal(fov, c.fieldOfView, 3);
	}

	/// <summary>
	/// Mouse X 1 turns the yaw to 15 in both cases. Mouse Y 10 pitches to 300, that is -60, only
	/// when both axes are used. The rigidbody's rotation is frozen either way.
	/// </summary>
	[Theory]
	[InlineData(MouseLook.RotationAxes.MouseXAndY, 300)]
	[InlineData(MouseLook.RotationAxes.MouseX, 0)]
	public void MouseLookTurnsYawAndClampedPitch(MouseLook.RotationAxes axes, float pitch)
	{
		MouseLook m = Make<MouseLook>("Look");
		m.axes = axes;
		Rigidbody r = m.gameObject.AddComponent<Rigidbody>();
		Input.SetAxis("Mouse X", 1);
		Input.SetAxis("Mouse Y", 10);
		Engine.Frame(0.1f);
		Assert.Equal(pitch, m.transform.localEulerAngles.x, 3);
		Assert.Equal(15, m.transform.localEulerAngles.y, 3);
		Assert.True(r.freezeRotation);
	}

	/// <summary>
	/// These corners give the rect (0, 0.5, 0.5, 0.5), and fullSize 2 gives an orthographic size of
	/// 1. An inactive corner disables the camera.
	/// </summary>
	[Fact]
	public void ViewportFollowsItsCorners()
	{
		Camera s = Make<Camera>("Main");
		s.tag = "MainCamera";
		s.orthographic = true;
		GameObject tl = new GameObject("TL"), br = new GameObject("BR");
		tl.transform.position = new Vector3(-2.8125f, 5, 1);
		br.transform.position = new Vector3(0, 0, 1);
		UIViewport v = Make<UIViewport>("View");
		v.topLeft = tl.transform;
		v.bottomRight = br.transform;
		v.fullSize = 2;
		Camera c = v.GetComponent<Camera>();
		Engine.Frame(0.1f);
		Assert.Equal(new Rect(0, .5f, .5f, .5f), c.rect);
		Assert.Equal(1f, c.orthographicSize);
		tl.SetActive(false);
		Engine.Frame(0.1f);
		Assert.False(c.enabled);
	}

	/// <summary>
	/// Seeds Random and puts a tagged Item prefab in ItemCreate's private item field.
	/// </summary>
	static ItemCreate Pool(int seed)
	{
		Random.InitState(seed);
		GameObject p = Pre("Item", "item");
		p.AddComponent<Item>();
		ItemCreate ic = Make<ItemCreate>("Items");
		Set(ic, "item", p);
		return ic;
	}

	/// <summary>
	/// There are three items after the first frame, at most one more per frame, and more over time.
	/// After 100 one-second frames, all lie between -9 and 12.5, and at least one is above -7.5.
	/// </summary>
	[Fact]
	public void ItemPoolFallsMoreOverTimeAndRecycles()
	{
		Pool(3);
		Engine.Frame(0.1f);
		int n = 3;
		Assert.Equal(n, Count("item"));
		for (int i = 0; i < 100; i++)
		{
			Engine.Frame(0.1f);
			Assert.InRange(Count("item"), n, n + 1);
			n = Count("item");
		}
		Assert.True(n > 3);
		Frames(100, 1);
		GameObject[] all = GameObject.FindGameObjectsWithTag("item");
		Assert.All(all, g => Assert.InRange(g.transform.position.y, -9f, 12.5f));
		Assert.Contains(all, g => g.transform.position.y > -7.5f);
	}

	/// <summary>
	/// A clicked item hides and is back within 50 frames, between 7.5 and 12.5. Every entry in
	/// speeds stays at 0 or within 4 to 6.
	/// </summary>
	[Fact]
	public void ClickedPickupFallsAgainAndSpeedsStayInRange()
	{
		ItemCreate ic = Pool(5);
		Set(ic, "maxCount", 5);
		Set(ic, "speedMin", 4f);
		Set(ic, "speedMax", 6f);
		var items = (List<GameObject>)Get(ic, "items");
		var speeds = (List<float>)Get(ic, "speeds");
		Frames(60);
		GameObject clicked = items[4];
		Assert.True(clicked.activeSelf);
		clicked.SendMessage("OnMouseUpAsButton");
		int n = 0;
		while (!clicked.activeSelf && n++ < 50) Engine.Frame(0.1f);
		Assert.True(clicked.activeSelf);
		Assert.InRange(clicked.transform.position.y, 7.5f, 12.5f);
		for (int i = 0; i < 200; i++)
		{
			Engine.Frame(0.1f);
			Assert.All(speeds, v => Assert.True(v == 0 || v >= 4 && v <= 6, v.ToString()));
		}
	}

	/// <summary>
	/// Item fields are named from ItemType in lower camel case plus GameObject. Toggling active
	/// rerolls the type until the wanted one comes up. GameObject.Find sees only active objects, so
	/// only that type's look is shown. A click sets the item's own timer to 5 and the opposite one
	/// to -1, hides the item and lowers Item.count by one.
	/// </summary>
	[Theory]
	[InlineData(ItemType.Coin, 100, 0, 0, 0, 0)]
	[InlineData(ItemType.MonsterSpeedUp, 0, 5, -1, 0, 0)]
	[InlineData(ItemType.MonsterSpeedDown, 0, -1, 5, 0, 0)]
	[InlineData(ItemType.PlayerSpeedUp, 0, 0, 0, 5, -1)]
	[InlineData(ItemType.PlayerSpeedDown, 0, 0, 0, -1, 5)]
	[InlineData(ItemType.BlockKill, 0, 0, 0, 0, 0)]
	public void ItemShowsItsLookAndClickGivesItsEffect(ItemType type, int coin, float mu, float md, float pu, float pd)
	{
		Random.InitState(1);
		Item it = Make<Item>("Item");
		string[] names = System.Enum.GetNames(typeof(ItemType));
		foreach (string n in names) Set(it, char.ToLower(n[0]) + n.Substring(1) + "GameObject", new GameObject(n));
		do
		{
			it.gameObject.SetActive(false);
			it.gameObject.SetActive(true);
		} while ((ItemType)Get(it, "itemType") != type);
		foreach (string n in names) Assert.Equal(n == type.ToString(), GameObject.Find(n) != null);
		int c0 = publicThing.Coin, n0 = Item.count;
		it.SendMessage("OnMouseUpAsButton");
		Assert.Equal(c0 + coin, publicThing.Coin);
		Assert.Equal(new[] { mu, md, pu, pd }, new[] { monster_up.speedUpTime, monster_up.speedDownTime, player_Up.speedUpTime, player_Up.speedDownTime });
		Assert.False(it.gameObject.activeSelf);
		Assert.Equal(n0 - 1, Item.count);
	}

	/// <summary>
	/// The runner does not move during five half-second frames, then moves 1 per frame. A box
	/// contact gives 0.5 for one frame before it resumes at 1. getUp stops x and lifts y to 1.
	/// </summary>
	[Fact]
	public void OldRunnerWaitsRunsSlowsAndClimbs()
	{
		player_Up p = Make<Animator>("Runner").gameObject.AddComponent<player_Up>();
		Frames(5, 0.5f);
		Assert.Equal(0f, p.transform.position.x);
		Engine.Frame(0.5f);
		Assert.Equal(1f, p.transform.position.x, 4);
		p.SendMessage("OnTriggerEnter", Hit("box"));
		Engine.Frame(0.5f);
		Assert.Equal(1.5f, p.transform.position.x, 4);
		Frames(6, 0.5f);
		float x = p.transform.position.x;
		Engine.Frame(0.5f);
		Assert.Equal(x + 1, p.transform.position.x, 4);
		p.SendMessage("OnTriggerEnter", Hit("getUp"));
		Engine.Frame(0.5f);
		Assert.Equal(x + 1, p.transform.position.x, 4);
		Assert.Equal(1f, p.transform.position.y, 4);
	}

	/// <summary>
	/// monster sets Load to -1 and loads Loading, leaving Floor at 3. goodBox adds 1000 and a floor
	/// without loading anything. NextBox adds 1000, resets Floor, sets Load to -2 and loads
	/// Loading.
	/// </summary>
	[Theory]
	[InlineData("monster", 0, 3, -1, "Loading")]
	[InlineData("goodBox", 1000, 4, 0, null)]
	[InlineData("NextBox", 1000, 0, -2, "Loading")]
	public void OldRunnerContacts(string tag, int score, int floor, int load, string level)
	{
		player_Up p = Make<player_Up>("Runner");
		publicThing.Floor = 3;
		p.SendMessage("OnTriggerEnter", Hit(tag));
		Assert.Equal((score, floor, load, level), (publicThing.Score, publicThing.Floor, publicThing.Load, Application.loadedLevelName));
	}

	/// <summary>
	/// Builds the block with gravity off, two sounds and a seeded Random. One short frame lets the
	/// block set itself up before a test reads its yaw.
	/// </summary>
	static buildingMain Block()
	{
		Rigidbody r = Make<Rigidbody>("Block");
		r.useGravity = false;
		r.gameObject.AddComponent<AudioSource>();
		buildingMain m = r.gameObject.AddComponent<buildingMain>();
		m.sound = new[] { new AudioClip(), new AudioClip() };
		Random.InitState(1);
		Engine.Frame(0.05f);
		return m;
	}

	/// <summary>
	/// Begins a touch at (500,500), ends it offset by dx and dy, then runs ten short frames.
	/// </summary>
	static void Swipe(float dx, float dy)
	{
		Input.SetTouches(new Touch(TouchPhase.Began, new Vector2(500, 500)));
		Engine.Frame(0.01f);
		Input.SetTouches(new Touch(TouchPhase.Ended, new Vector2(500 + dx, 500 + dy)));
		Frames(10, 0.03f);
	}

	/// <summary>
	/// Four left swipes add 90 each, and four right swipes undo them. A zero swipe turns nothing,
	/// and the eight turns play eight sounds. Gravity comes on only after 16 more frames.
	/// </summary>
	[Fact]
	public void BlockStartsOnAStepTurnsBySwipesAndFallsAfterThreeSeconds()
	{
		buildingMain m = Block();
		Rigidbody r = m.GetComponent<Rigidbody>();
		int y0 = Yaw(m);
		Assert.Contains(y0, new[] { 90, 180, 270 });
		Assert.Equal(2, publicThing.Level);
		for (int k = 1; k <= 8; k++)
		{
			Swipe(k <= 4 ? -200 : 200, 30);
			Assert.Equal((y0 + 90 * (k <= 4 ? k : 8 - k)) % 360, Yaw(m));
		}
		Swipe(0, 0);
		Assert.Equal(y0, Yaw(m));
		Assert.Equal(8, m.GetComponent<AudioSource>().plays);
		Assert.False(r.useGravity);
		Frames(16);
		Assert.True(r.useGravity);
	}

	/// <summary>
	/// An upward swipe drops the block without turning it. A stop contact then freezes it, turns
	/// gravity off and selects sound 0. After a frame, swipes no longer turn it.
	/// </summary>
	[Fact]
	public void BlockDropsOnSwipeUpAndStopFreezesItOnItsStep()
	{
		buildingMain m = Block();
		Rigidbody r = m.GetComponent<Rigidbody>();
		AudioSource a = m.GetComponent<AudioSource>();
		int y0 = Yaw(m);
		Swipe(30, 200);
		Assert.True(r.useGravity);
		Assert.Equal(y0, Yaw(m));
		Swipe(-200, 0);
		m.SendMessage("OnTriggerEnter", Hit("stop"));
		Assert.Equal(RigidbodyConstraints.FreezeAll, r.constraints);
		Assert.False(r.useGravity);
		Assert.Equal(m.sound[0], a.clip);
		Assert.Equal((y0 + 90) % 360, Yaw(m));
		Engine.Frame(0.1f);
		Swipe(-200, 0);
		Assert.Equal((y0 + 90) % 360, Yaw(r));
	}

	/// <summary>
	/// Supplies the eleven prefabs Box0 to Box10 and runs one frame so the first boxes are placed.
	/// </summary>
	static goxcreate Spawner()
	{
		goxcreate g = Make<goxcreate>("Spawner");
		g.box = new GameObject[11];
		for (int i = 0; i < 11; i++) g.box[i] = Pre("Box" + i);
		Engine.Frame(0.1f);
		return g;
	}

	/// <summary>
	/// Box 2 lands at 0, then the spawner rises to 5.7 and box 2 sits 10 above it. angerDrop puts
	/// box 3's clone at 16.925.
	/// </summary>
	[Fact]
	public void SpawnerPlacesBoxes()
	{
		goxcreate g = Spawner();
		Assert.Equal(10f, GameObject.Find("Box1(Clone)").transform.position.y);
		g.SendMessage("OnTriggerEnter", Hit("drop"));
		Frames(2);
		Assert.Equal(0f, g.box[2].transform.position.y);
		Engine.Frame(0.1f);
		Assert.Equal(5.7f, g.transform.position.y, 4);
		Assert.Equal(15.7f, g.box[2].transform.position.y, 4);
		g.SendMessage("OnTriggerEnter", Hit("angerDrop"));
		Assert.Equal(16.925f, GameObject.Find("Box3(Clone)").transform.position.y, 4);
	}

	/// <summary>
	/// Without faver, four drops wrap A back to 0 and set no flags. With faver 1, eight drops also
	/// end at A 0 but set SkillPlay and New2 and clear faver.
	/// </summary>
	[Theory, InlineData(0, 4, 0, 0), InlineData(1, 8, 1, 1)]
	public void SpawnerOrderWrapsOrJumpsOnFaver(int faver, int drops, int skill, int new2)
	{
		goxcreate g = Spawner();
		PlayerPrefs.SetInt("faver", faver);
		for (int i = 0; i < drops; i++)
		{
			g.SendMessage("OnTriggerEnter", Hit("drop"));
			Frames(3);
		}
		Assert.Equal((0, skill, new2, 0), (g.A, PlayerPrefs.GetInt("SkillPlay"), PlayerPrefs.GetInt("New2"), PlayerPrefs.GetInt("faver")));
	}

	/// <summary>
	/// 32 contacts make 30 random floors, using all three kinds, followed by two end floors.
	/// </summary>
	[Fact]
	public void FloorSpawnerMakesThirtyRandomFloorsThenEnds()
	{
		Random.InitState(2);
		createFloor f = Make<createFloor>("Floors");
		f.floor01 = Pre("F1", "f1");
		f.floor02 = Pre("F2", "f2");
		f.floor03 = Pre("F3", "f3");
		f.endFloor = Pre("End", "end");
		for (int i = 0; i < 32; i++) f.SendMessage("OnTriggerEnter", Hit("top"));
		int[] n = { Count("f1"), Count("f2"), Count("f3") };
		Assert.Equal(30, n[0] + n[1] + n[2]);
		Assert.All(n, c => Assert.True(c > 0));
		Assert.Equal(2, Count("end"));
	}

	/// <summary>
	/// Floors 1 to 5 stack at heights 0 to 4 in order, followed by two end floors.
	/// </summary>
	[Fact]
	public void FloorSpawnerOneStacksInOrderAsItRises()
	{
		createFloor_1 f = Make<createFloor_1>("Floors");
		f.floor01 = Pre("F1");
		f.floor02 = Pre("F2");
		f.floor03 = Pre("F3");
		f.floor04 = Pre("F4");
		f.floor05 = Pre("F5");
		f.endFloor = Pre("End", "end");
		for (int i = 0; i < 7; i++)
		{
			f.SendMessage("OnTriggerEnter", Hit("top"));
			Engine.Frame(1);
		}
		for (int i = 1; i <= 5; i++) Assert.Equal(i - 1, GameObject.Find("F" + i + "(Clone)").transform.position.y, 3);
		Assert.Equal(2, Count("end"));
	}

	/// <summary>
	/// Type 0 keeps Z0 on after two 1.4 frames and switches to Z1 after 0.4 more. Type 1 instead
	/// moves to (1,27,2).
	/// </summary>
	[Fact]
	public void StopAnimationSwitchesCameraOrTracksIt()
	{
		GameObject[] z = { new GameObject("Z0"), new GameObject("Z1"), new GameObject("Z2") };
		z[1].SetActive(false);
		z[2].transform.position = new Vector3(0, 7, 0);
		stopanimation s0 = Make<stopanimation>("S0"), s1 = Make<stopanimation>("S1");
		s0.cameraZ = s1.cameraZ = z;
		s1.types = 1;
		s1.transform.position = new Vector3(1, 0, 2);
		Frames(2, 1.4f);
		Assert.True(z[0].activeSelf && !z[1].activeSelf);
		Engine.Frame(0.4f);
		Assert.True(!z[0].activeSelf && z[1].activeSelf);
		Near(new Vector3(1, 27, 2), s1.transform.position);
	}

	/// <summary>
	/// no_stop scales x and z to 3. Ypoint reads 7.7, and destorypoint removes its object on the
	/// first frame. The particle object is still there after 2.5 but gone by 3.
	/// </summary>
	[Fact]
	public void SceneBitsDoTheirPart()
	{
		no_stop n = Make<no_stop>("NoStop");
		n.SendMessage("OnTriggerEnter", Hit("no_stop"));
		Near(new Vector3(3, 0, 3), n.transform.localScale);
		Make<firstprf>("First").transform.position = new Vector3(0, 2, 0);
		Make<destorypoint>("Point");
		Make<particleCreatenomal>("Particle");
		Engine.Frame(1);
		Assert.Equal(7.7f, PlayerPrefs.GetFloat("Ypoint"), 4);
		Assert.Null(GameObject.Find("Point"));
		Engine.Frame(1.5f);
		Assert.NotNull(GameObject.Find("Particle"));
		Engine.Frame(0.5f);
		Assert.Null(GameObject.Find("Particle"));
	}
}
