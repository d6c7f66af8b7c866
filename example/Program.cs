/*
 * Builds a play scene from plain GameObjects, links its box controller, player, monster, timer and
 * money display, then plays ten boxes and prints scores, money and gauge after each. Build parents
 * everything under a root that is kept inactive until all fields are set, so Awake and OnEnable
 * run only after the wiring is complete. Physics never runs, so Contact delivers each
 * OnTriggerEnter by hand, and every step moves time forward through fixed Engine.Frame calls.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public class PlayScene
{
	public GameObject root, control, runner, monster, timer, hud;
	public boxControl boxes;
	public Slider gauge;
	public Text hudScore;

	static T Add<T>(GameObject go, string name, string tag = "Untagged") where T : Component
	{
		go.name = name;
		go.tag = tag;
		return go.AddComponent<T>();
	}

	/// <summary>
	/// Components added to a child are not woken while root is inactive; they wake when root is
	/// activated at the end of Build.
	/// </summary>
	GameObject Child(string name, string tag = "Untagged")
	{
		GameObject go = new GameObject(name);
		go.tag = tag;
		go.transform.parent = root.transform;
		return go;
	}

	static T[] Many<T>(int count) where T : new()
	{
		return Enumerable.Range(0, count).Select(i => new T()).ToArray();
	}

	public static PlayScene Build()
	{
		PlayScene s = new PlayScene();
		s.root = new GameObject("PlayScene");
		s.root.SetActive(false);
		s.gauge = s.Child("Gauge").AddComponent<Slider>();
		s.control = s.Child("BoxControl");
		s.runner = s.Child("Player", "Player");
		s.monster = s.Child("Monster", "monster");
		s.timer = s.Child("PlayTime");
		s.hud = s.Child("Money");
		s.boxes = s.control.AddComponent<boxControl>();

		// These effects are prefab assets outside the scene, so their particleCreatenomal
		// components never wake here.
		GameObject[] effects = { Engine.Prefab("LandEffect"), Engine.Prefab("LandEffectWide") };
		foreach (GameObject e in effects) e.AddComponent<particleCreatenomal>();
		AudioClip[] sounds = Many<AudioClip>(2);
		GameObject[] all = new GameObject[16];
		for (int i = 0; i < 16; i++)
		{
			// With i = 13 the name is SpecialBox1; Main tells plain boxes from special ones by the
			// Box prefix.
			all[i] = s.Child(i < 12 ? "Box" + i : "SpecialBox" + (i - 12), "box");
			all[i].AddComponent<Rigidbody>();
			all[i].AddComponent<AudioSource>();
			all[i].AddComponent<Renderer>();
			boxdrops drop = all[i].AddComponent<boxdrops>();
			drop.part = effects;
			drop.sound = sounds;
			drop.Slider = s.gauge;
			drop.boxcontrols = s.control;
			// Indices 0 and 6 start, and 5 and 11 end, two runs of six plain boxes.
			drop.last = i == 5 || i == 11;
			drop.firstBOx = i == 0 || i == 6;
			drop.spriteBOx = drop.spriteBOxH = i >= 12;
			drop.firstSpriteBox = i == 12;
			drop.spriteBO2 = i == 15;
		}
		boxControl b = s.boxes;
		b.box = all.Take(12).ToArray();
		b.spritebox = all.Skip(12).ToArray();
		b.boxtexCh = b.box;
		b.boxtex = Many<Texture>(4);
		b.angles = new float[] { 0, 90, 180, 270 };
		b.timecount = new float[5];
		b.TimeOver = new bool[2];
		b.Slider = s.gauge;
		b.Playtimes = s.timer;
		b.attackeffect = s.Child("AttackEffect");
		b.shine = new[] { s.Child("Shine") };
		b.titles = Enumerable.Range(0, 4).Select(i => s.Child("Title" + i)).ToArray();
		b.face = new[] { s.Child("Face0"), s.Child("Face1") };
		b.Faceimage = b.face.Select(f => f.AddComponent<Image>()).ToArray();
		b.FaceSprite = Many<Sprite>(8);
		b.player = new[] { s.runner, s.Child("Climber") };
		b.stage = new GameObject[12];
		for (int i = 0; i < 12; i++)
		{
			b.stage[i] = s.Child("Stage" + i);
			stageRand pieces = b.stage[i].AddComponent<stageRand>();
			// With i = 3 and k = 2 the piece is Stage3Piece2, tagged stage02; pieces are made
			// under root and then moved under their row.
			pieces.stage = Enumerable.Range(1, 4).Select(k => s.Child("Stage" + i + "Piece" + k, "stage0" + k)).ToArray();
			foreach (GameObject piece in pieces.stage) piece.transform.parent = b.stage[i].transform;
		}

		s.runner.AddComponent<Animator>();
		Player p = s.runner.AddComponent<Player>();
		p.Slider = s.gauge;
		p.boxcont = s.control;
		p.monsters = s.monster;
		s.monster.transform.position = new Vector3(-30, 0, 0);
		s.monster.AddComponent<Animator>();
		monster_up m = s.monster.AddComponent<monster_up>();
		m.boxon = s.control;
		m.overtime = s.timer;
		m.player = s.runner;
		m.shine = s.Child("MonsterGlow");
		m.rota = new[] { s.Child("MonsterOrbit") };
		m.MonsterStartTime = 3;

		GameObject label = s.Child("TimerLabel");
		label.AddComponent<Text>();
		s.timer.AddComponent<PlayTime>().timerLabel = label;
		s.hud.AddComponent<Text>();
		s.hudScore = s.Child("Score").AddComponent<Text>();
		s.hud.AddComponent<money>().texts = new[] { s.hudScore };

		s.root.SetActive(true);
		return s;
	}

	public static void Contact(GameObject target, string tag)
	{
		// The temporary object is removed only at the end of the next Frame, so it still exists
		// while the handlers run.
		GameObject other = new GameObject(tag);
		other.tag = tag;
		target.SendMessage("OnTriggerEnter", other.AddComponent<Collider>());
		UnityEngine.Object.Destroy(other);
	}

	public GameObject Next()
	{
		Contact(control, "angerDrop");
		// At most 50 frames of 0.1 s, five simulated seconds; the box is returned even if boxon
		// never clears.
		for (int i = 0; i < 50 && boxes.boxon; i++) Engine.Frame(0.1f);
		// A and Sp count from one: A = 3 returns box[2], and a count of zero throws
		// IndexOutOfRangeException.
		return boxes.spriteB ? boxes.spritebox[boxes.Sp - 1] : boxes.box[boxes.A - 1];
	}

	public void Play(GameObject box, string turn)
	{
		if (turn != null) Input.ReleaseKey(turn);
		// Each Play spans eight frames, 0.8 simulated seconds.
		for (int i = 0; i < 5; i++) Engine.Frame(0.1f);
		Input.ReleaseKey("down");
		Engine.Frame(0.1f);
		Contact(control, "drop");
		Engine.Frame(0.1f);
		Contact(box, "stop");
		Engine.Frame(0.1f);
	}
}

public static class Program
{
	public static void Main()
	{
		// A fixed seed makes the Random draws repeat from one run to the next.
		UnityEngine.Random.InitState(7);
		PlayScene scene = PlayScene.Build();
		Engine.Frame(0.1f);
		PlayScene.Contact(scene.runner, "boxcre");
		string[] turns = { "left", "right", null };
		// With n = 1 right is released, with n = 2 nothing, with n = 3 left, and so on.
		for (int n = 1; n <= 10; n++)
		{
			// A is read before Next, so floor is the count from before this drop.
			int floor = scene.boxes.A;
			GameObject box = scene.Next();
			// Only Box-named boxes get a piece, the first active one of that row; First throws if
			// none is active.
			GameObject piece = box.name.StartsWith("Box") ? scene.boxes.stage[floor].GetComponent<stageRand>().stage.First(g => g.activeSelf) : null;
			scene.Play(box, turns[n % 3]);
			if (piece != null) PlayScene.Contact(scene.runner, piece.tag);
			Console.WriteLine("box {0,2} {1,-12} angle {2,3} piece {3,-7} NewScore {4,6} Money {5,4} gauge {6:0.00}", n, box.name, box.GetComponent<boxdrops>().rotation, piece != null ? piece.tag : "-", PlayerPrefs.GetInt("NewScore"), PlayerPrefs.GetInt("Money"), scene.gauge.value);
		}
		while (Application.loadedLevelName != "Loading") Engine.Frame(0.5f);
		Console.WriteLine("time up: MoneyAll {0}, scene requested {1}", PlayerPrefs.GetInt("MoneyAll"), Application.loadedLevelName);
	}
}
