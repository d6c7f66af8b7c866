/*
 * Runs the main play scene from PlayScene.Build. Frames advances time, s.Next returns the box now
 * in play, and s.Play finishes its drop, pressing a turn key if one is given. Drop pairs those two
 * calls. Results are read from PlayerPrefs, the gauge, publicThing and loadedLevelName. Random is
 * seeded before the build so the expected values below repeat from run to run.
 */
using UnityEngine;
using Xunit;

public class PlaySceneTests : SceneTest
{
	readonly PlayScene s;
	readonly monster_up m;

	public PlaySceneTests()
	{
		Random.InitState(1);
		s = PlayScene.Build();
		// Kept for the monster speed and distance checks.
		m = s.monster.GetComponent<monster_up>();
	}

	GameObject Drop(string turn = null)
	{
		GameObject b = s.Next();
		s.Play(b, turn);
		return b;
	}

	/// <summary>
	/// Box 1 falls first, from height 10, turned to 90, 180 or 270, and releasing down turns
	/// gravity on. Landing scores 895 and adds 0.05 to the gauge. The next box then appears 10
	/// above the control.
	/// </summary>
	[Fact]
	public void LandingScoresTheDrop()
	{
		Frames(1);
		GameObject b = s.Next();
		boxdrops d = b.GetComponent<boxdrops>();
		Assert.Same(s.boxes.box[1], b);
		Assert.Equal(10, b.transform.position.y, 3);
		Assert.Contains(d.rotation, new float[] { 90, 180, 270 });
		Assert.Single(s.boxes.stage[1].GetComponent<stageRand>().stage, p => p.activeSelf);
		Input.ReleaseKey("down");
		Frames(1);
		Assert.True(b.GetComponent<Rigidbody>().useGravity);
		s.Play(b, null);
		Assert.Equal(895, PlayerPrefs.GetInt("NewScore"));
		Assert.Equal(0.05f, s.gauge.value, 4);
		Assert.Equal(6.72f, b.transform.position.y, 3);
		Assert.Equal(12.39f, s.control.transform.position.y, 3);
		Assert.Equal(22.39f, s.Next().transform.position.y, 3);
	}

	/// <summary>
	/// Left adds 90 and right adds 270, wrapped at 360. The sound plays 3 times with EffectAudioOff
	/// at 0 and once with it at 1.
	/// </summary>
	[Theory]
	[InlineData("left", 90, 0, 3)]
	[InlineData("right", 270, 1, 1)]
	public void KeysTurnAQuarterAndSound(string key, float step, int effectOff, int plays)
	{
		s.control.transform.position = new Vector3(20, 0, 0);
		Frames(1);
		PlayerPrefs.SetInt("EffectAudioOff", effectOff);
		GameObject b = s.Next();
		float r = b.GetComponent<boxdrops>().rotation;
		s.Play(b, key);
		Assert.Equal((r + step) % 360, b.GetComponent<boxdrops>().rotation);
		Assert.Equal(0, Quaternion.Angle(Quaternion.Euler(0, r + step, 0), b.transform.rotation), 1);
		Assert.Equal(plays, b.GetComponent<AudioSource>().plays);
	}

	[Fact]
	public void SpecialBoxWaitsLyingFlat()
	{
		s.boxes.spritebox[0].transform.position = new Vector3(0, 30, 0);
		Frames(2);
		Assert.Equal(0, Quaternion.Angle(Quaternion.Euler(270, 0, 0), s.boxes.spritebox[0].transform.rotation), 1);
	}

	/// <summary>
	/// With this seed the fifth drop rolls mode 2, so only title 2 is shown.
	/// </summary>
	[Fact]
	public void LastBoxOfASetRollsTheMode()
	{
		Frames(1);
		for (int i = 0; i < 5; i++) Drop();
		Frames(1);
		Assert.Equal(2, s.boxes.mode);
		for (int i = 0; i < 4; i++) Assert.Equal(i == 2, s.boxes.titles[i].activeSelf);
		GameObject b = s.Next();
		Assert.NotEqual(180, b.GetComponent<boxdrops>().rotation);
	}

	/// <summary>
	/// One drop must leave NewScore capped at 9999999 and Money at 999999. Money starts above its
	/// cap here and is pulled down.
	/// </summary>
	[Theory]
	[InlineData("NewScore", 9999990, 9999999)]
	[InlineData("Money", 1000000, 999999)]
	public void ScoreAndMoneyAreCapped(string key, int value, int cap)
	{
		Frames(1);
		PlayerPrefs.SetInt(key, value);
		Drop();
		Assert.Equal(cap, PlayerPrefs.GetInt(key));
	}

	/// <summary>
	/// After the given number of regular drops, the four special boxes come in order. Each is
	/// turned left until its rotation is a, or a quarter further for the index miss, and is then
	/// landed. Afterwards, box 6 follows five regular drops, and box 0 follows longer runs.
	/// </summary>
	void Special(float a, int miss = -1, int boxes = 5)
	{
		Frames(1);
		PlayerPrefs.SetFloat("addTime", 1);
		PlayerPrefs.SetFloat("addMoney", 0.5f);
		PlayerPrefs.SetFloat("addAttack", 0.2f);
		PlayerPrefs.SetFloat("addDrops", 0.1f);
		for (int i = 0; i < boxes; i++) Drop();
		for (int i = 0; i < 4; i++)
		{
			GameObject b = s.Next();
			Assert.Same(s.boxes.spritebox[i], b);
			while (b.GetComponent<boxdrops>().rotation != (i == miss ? (a + 90) % 360 : a))
			{
				Input.ReleaseKey("left");
				Frames(1);
			}
			s.Play(b, null);
		}
		Assert.Same(s.boxes.box[boxes > 5 ? 0 : 6], s.Next());
	}

	[Fact]
	public void MatchedTurnsAt0AddTime()
	{
		Special(0);
		Frames(1);
		Assert.Equal(150 - Time.time, s.timer.GetComponent<PlayTime>().temp, 2);
	}

	[Fact]
	public void MatchedTurnsAt90PayAndFreezeTheMonster()
	{
		Special(90);
		int score = PlayerPrefs.GetInt("NewScore");
		Frames(2);
		Assert.Equal(100, PlayerPrefs.GetInt("Money"));
		Assert.Equal(score + 600, PlayerPrefs.GetInt("NewScore"));
		Assert.Equal(0, m.standardSpeed);
		Assert.Same(s.boxes.FaceSprite[7], s.boxes.Faceimage[1].sprite);
	}

	/// <summary>
	/// Box 0, set to -55, becomes -60, and every other box falls at -41.
	/// </summary>
	[Fact]
	public void MatchedTurnsAt180SpeedEveryBox()
	{
		Special(180);
		s.boxes.box[0].GetComponent<boxdrops>().Dropspeeds = -55;
		Frames(1);
		Assert.Equal(-60, s.boxes.box[0].GetComponent<boxdrops>().Dropspeeds);
		foreach (GameObject b in s.boxes.box[1..]) Assert.Equal(-41, b.GetComponent<boxdrops>().Dropspeeds, 3);
		foreach (GameObject b in s.boxes.spritebox) Assert.Equal(-41, b.GetComponent<boxdrops>().Dropspeeds, 3);
	}

	[Fact]
	public void MatchedTurnsAt270PayMoney()
	{
		Special(270);
		Frames(2);
		Assert.Equal(150, PlayerPrefs.GetInt("Money"));
		Assert.Same(s.boxes.FaceSprite[3], s.boxes.Faceimage[0].sprite);
	}

	/// <summary>
	/// A single special box a quarter off cancels the money bonus.
	/// </summary>
	[Theory]
	[InlineData(1)]
	[InlineData(2)]
	[InlineData(3)]
	public void OneMissedTurnGivesNoBonus(int miss)
	{
		Special(270, miss);
		Frames(2);
		Assert.Equal(0, PlayerPrefs.GetInt("Money"));
	}

	[Fact]
	public void SpecialBoxesComeAgainAfterBox12()
	{
		Special(270, -1, 15);
		Frames(2);
		Assert.Equal(150, PlayerPrefs.GetInt("Money"));
	}

	/// <summary>
	/// A full gauge at the fifth drop skips the specials, so box 6 comes next.
	/// </summary>
	[Fact]
	public void FullGaugeSkipsTheSpecialBoxes()
	{
		Frames(1);
		for (int i = 0; i < 4; i++) Drop();
		s.gauge.value = 1;
		Drop();
		Assert.Same(s.boxes.box[6], s.Next());
	}

	/// <summary>
	/// Concatenates the flags S1GetImage00 to S1GetImage11 in order, one digit each.
	/// </summary>
	static string Pictures()
	{
		string p = "";
		for (int i = 0; i < 12; i++) p += PlayerPrefs.GetInt("S1GetImage" + i.ToString("00"));
		return p;
	}

	/// <summary>
	/// Stage 0, 1 or 2 unlocks picture 0, 4 or 8 at the start. The fifth drop then unlocks the
	/// picture after it.
	/// </summary>
	[Theory]
	[InlineData(0, "100000000000", "110000000000")]
	[InlineData(1, "000010000000", "000011000000")]
	[InlineData(2, "000000001000", "000000001100")]
	public void StartAndBox6UnlockPictures(int stage, string first, string then)
	{
		Random.InitState(3);
		s.boxes.stages = stage;
		Frames(1);
		Assert.Equal(first, Pictures());
		for (int i = 0; i < 5; i++) Drop();
		Assert.Equal(then, Pictures());
		Assert.Same(s.boxes.boxtex[1], s.boxes.box[6].GetComponent<Renderer>().material.mainTexture);
	}

	/// <summary>
	/// Sprite 0 shows for an empty gauge with a far monster, 2 for a full gauge, and 5 for a near
	/// monster. The shine shows only when the gauge is full.
	/// </summary>
	[Theory]
	[InlineData(0, -30, 0)]
	[InlineData(1, -30, 2)]
	[InlineData(0, -5, 5)]
	public void FacesShowTheMood(float gauge, float monsterX, int sprite)
	{
		Frames(1);
		s.gauge.value = gauge;
		s.monster.transform.position = new Vector3(monsterX, 0, 0);
		Frames(31);
		Assert.True(s.boxes.face[0].activeSelf);
		Assert.Same(s.boxes.FaceSprite[sprite], s.boxes.Faceimage[0].sprite);
		Assert.Equal(gauge == 1, s.boxes.shine[0].activeSelf);
	}

	[Fact]
	public void RunnerStartsAfterTwoSeconds()
	{
		Frames(19);
		Assert.Equal(0, s.runner.transform.position.x);
		Frames(11);
		Assert.Equal(2.2f, s.runner.transform.position.x, 3);
		Assert.True(s.runner.GetComponent<Animator>().GetBool("run"));
	}

	/// <summary>
	/// stage01 adds 100 to the score each time, boxcre arms the boxes, and stage03 adds 0.02 to the
	/// gauge. goodBox raises Floor and adds 1000. NextBox adds 1000 more, resets Floor, sets Load
	/// to -2 and loads Loading.
	/// </summary>
	[Fact]
	public void RunnerContactsScoreAndArm()
	{
		Frames(1);
		PlayScene.Contact(s.runner, "stage01");
		Assert.Equal(100, PlayerPrefs.GetInt("NewScore"));
		PlayScene.Contact(s.runner, "boxcre");
		Assert.True(s.boxes.boxon);
		PlayScene.Contact(s.runner, "stage01");
		Assert.Equal(200, PlayerPrefs.GetInt("NewScore"));
		PlayScene.Contact(s.runner, "stage03");
		Assert.Equal(0.02f, s.gauge.value, 4);
		PlayScene.Contact(s.runner, "goodBox");
		Assert.Equal(1, publicThing.Floor);
		Assert.Equal(1000, publicThing.Score);
		PlayScene.Contact(s.runner, "NextBox");
		Assert.Equal(2000, publicThing.Score);
		Assert.Equal(0, publicThing.Floor);
		Assert.Equal(-2, publicThing.Load);
		Assert.Equal("Loading", Application.loadedLevelName);
	}

	/// <summary>
	/// way is the distance covered in the ten frames after the contact. A top tag after stop or
	/// SpStop sets the runner moving again.
	/// </summary>
	[Theory]
	[InlineData("stage02", null, 10)]
	[InlineData("box", null, 1)]
	[InlineData("stop", null, 0)]
	[InlineData("SpStop", null, 0)]
	[InlineData("stop", "top01", 1.8f)]
	[InlineData("SpStop", "top02", 1.8f)]
	[InlineData("stop", "top03", 1.8f)]
	[InlineData("SpStop", "top04", 1.8f)]
	public void RunnerContactsSetThePace(string tag, string then, float way)
	{
		Frames(25);
		PlayScene.Contact(s.runner, tag);
		if (then != null) PlayScene.Contact(s.runner, then);
		Vector3 p = s.runner.transform.position;
		Frames(10);
		Assert.Equal(way, (s.runner.transform.position - p).magnitude, 3);
	}

	[Fact]
	public void RunnerStage04StopsTheMonster()
	{
		Frames(35);
		PlayScene.Contact(s.runner, "stage04");
		Frames(1);
		float y = s.monster.transform.position.y;
		Frames(15);
		Assert.Equal(y, s.monster.transform.position.y);
		Frames(10);
		Assert.True(s.monster.transform.position.y > y);
	}

	/// <summary>
	/// The gauge stays full for 95 frames and is empty within 10 more.
	/// </summary>
	[Fact]
	public void FullGaugeRunsFeverForItsTime()
	{
		Frames(1);
		s.gauge.value = 1;
		PlayScene.Contact(s.runner, "stage03");
		Assert.Equal(10, s.runner.GetComponent<Player>().standardSpeed);
		Frames(95);
		Assert.Equal(1, s.gauge.value);
		Frames(10);
		Assert.Equal(0, s.gauge.value);
	}

	[Fact]
	public void MonsterClimbsAfterItsStartTime()
	{
		Frames(29);
		Assert.Equal(0, s.monster.transform.position.y);
		Frames(4);
		Assert.True(s.monster.transform.position.y > 0);
	}

	/// <summary>
	/// Only at distance 10 do shine and monsterCome turn on. At distance 30 the speed is 150.
	/// </summary>
	[Theory]
	[InlineData(30, 150, false)]
	[InlineData(20, 2.5f, false)]
	[InlineData(10, 2.5f, true)]
	public void MonsterSpeedAndGlowByDistance(float d, float speed, bool near)
	{
		s.monster.transform.position = new Vector3(-d, 0, 0);
		Frames(1);
		Assert.Equal(d, m.distance, 3);
		Assert.Equal(speed, m.standardSpeed);
		Assert.Equal(near, m.shine.activeSelf);
		Assert.Equal(near, s.boxes.monsterCome);
	}

	/// <summary>
	/// Speed up alone gives 3, speed down alone gives 1, and both together give 3. One frame should
	/// raise the monster by the speed times 0.1.
	/// </summary>
	[Theory]
	[InlineData(5, 0, 3)]
	[InlineData(0, 5, 1)]
	[InlineData(5, 5, 3)]
	public void MonsterTimersSetItsSpeed(float up, float down, float speed)
	{
		Frames(35);
		monster_up.speedUpTime = up;
		monster_up.speedDownTime = down;
		float y = s.monster.transform.position.y;
		Frames(1);
		Assert.Equal(speed * 0.1f, s.monster.transform.position.y - y, 3);
	}

	/// <summary>
	/// gameover is set on contact, but the load waits for the next frame.
	/// </summary>
	[Fact]
	public void MonsterTouchingThePlayerEndsTheRound()
	{
		Frames(1);
		PlayScene.Contact(s.monster, "Player");
		Assert.True(s.timer.GetComponent<PlayTime>().gameover);
		Frames(1);
		Assert.Equal("Loading", Application.loadedLevelName);
	}

	/// <summary>
	/// With half-second frames the round ends on frame 240. Nothing has loaded after 239 frames;
	/// frame 240 loads Loading and sets loading to 1. A few frames later, Money 70 is added to
	/// MoneyAll 30, giving 100.
	/// </summary>
	[Fact]
	public void TimerCountsDownThenBanksTheMoney()
	{
		Frames(50, 0.5f);
		Assert.Equal("1:35", s.timer.GetComponent<PlayTime>().timerLabel.GetComponent<UnityEngine.UI.Text>().text);
		PlayerPrefs.SetInt("Money", 70);
		PlayerPrefs.SetInt("MoneyAll", 30);
		Frames(189, 0.5f);
		Assert.Null(Application.loadedLevelName);
		Frames(1, 0.5f);
		Assert.Equal("Loading", Application.loadedLevelName);
		Assert.Equal(1, PlayerPrefs.GetInt("loading"));
		Frames(5, 0.5f);
		Assert.Equal(100, PlayerPrefs.GetInt("MoneyAll"));
	}

	/// <summary>
	/// After one drop, the money text shows 123 and the score text shows 910.
	/// </summary>
	[Fact]
	public void HudShowsMoneyAndScore()
	{
		Frames(1);
		PlayerPrefs.SetInt("Money", 123);
		Drop();
		Assert.Equal("123", s.hud.GetComponent<UnityEngine.UI.Text>().text);
		Assert.Equal("910", s.hudScore.text);
	}
}
