/*
 * Drives the menu, routing and inventory components through the scripted engine. Each test wires
 * GameObjects and the static publicThing fields, then fires frames with Engine.Frame or clicks
 * with SendMessage("OnClick"). It then checks loadedLevelName, active flags, labels or equipped
 * items. Hosts built with Off are wired while inactive and activated last, so their fields are set
 * before the component's activation code runs. The inventory tests share helpers for base items,
 * databases and slots.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;
using S = InvBaseItem.Slot;

public class NguiTests : SceneTest
{
	/// <summary>
	/// Clears static state that outlives a single test: the item held by the cursor and the
	/// registered databases. Without this, one test's leftovers could reach the next.
	/// </summary>
	public NguiTests()
	{
		UIItemSlot.mDraggedItem = null;
		InvDatabase.list.Clear();
	}

	static GameObject Off(string name) { var go = new GameObject(name); go.SetActive(false); return go; }

	/// <summary>
	/// Every base item gets levels 3 to 5, the range EquipItemsEquipsAndAttaches checks for. The
	/// prefab is what gets cloned under a matching attachment point.
	/// </summary>
	static InvBaseItem Base(string name, S slot, GameObject prefab = null)
	{
		return new InvBaseItem { name = name, slot = slot, minItemLevel = 3, maxItemLevel = 5, attachment = prefab };
	}

	/// <summary>
	/// Makes one database per call and appends the items in argument order, so an item id such as 0
	/// or 1 matches its index here.
	/// </summary>
	static void Db(params InvBaseItem[] items) { Make<InvDatabase>("db").items.AddRange(items); }

	/// <summary>
	/// Load 5 has no scene, so nothing loads and the name stays null.
	/// </summary>
	[Theory]
	[InlineData(0, "start_02")]
	[InlineData(1, "S1")]
	[InlineData(2, "S2")]
	[InlineData(3, "S3")]
	[InlineData(-1, "GameOver")]
	[InlineData(-2, "WIN")]
	[InlineData(5, null)]
	public void ChanceLevelLoadsByLoad(int load, string scene)
	{
		publicThing.Load = load;
		Make<chanceLevel>("router");
		Engine.Frame(0.1f);
		Assert.Equal(scene, Application.loadedLevelName);
	}

	/// <summary>
	/// A click opens a level only once publicThing.Level has reached it. Level_02 at Level 1 leaves
	/// Load at 0 and loads nothing; at Level 2 it sets Load to 2 and loads Loading.
	/// </summary>
	[Theory]
	[InlineData("Level_01", 0, 1)]
	[InlineData("Level_02", 1, 0)]
	[InlineData("Level_02", 2, 2)]
	[InlineData("Level_03", 2, 0)]
	[InlineData("Level_03", 3, 3)]
	public void ChooseOpensReachedLevels(string name, int level, int load)
	{
		publicThing.Level = level;
		var b = new GameObject(name);
		var go = Off("choose");
		go.AddComponent<choose>().btn = new[] { b };
		go.SetActive(true);
		b.SendMessage("OnClick");
		Assert.Equal(load, publicThing.Load);
		Assert.Equal(load == 0 ? null : "Loading", Application.loadedLevelName);
	}

	[Fact]
	public void GameInNguiButtons()
	{
		// The order is stop, play, home, on, off, restart, and the clicks below go by index.
		var bs = new[] { "stopBtn", "play", "home", "on", "off", "restart" }.Select(n => new GameObject(n)).ToArray();
		var mask = Off("mask");
		var go = Off("ui");
		var g = go.AddComponent<gameInNgui>();
		g.btn = bs;
		g.mask = mask;
		g.FloorLabel = Make<UILabel>("floor");
		go.SetActive(true);
		publicThing.Floor = 7;
		Engine.Frame(0.1f);
		Assert.Equal("7", g.FloorLabel.text);
		bs[0].SendMessage("OnClick");
		Assert.Equal(0f, Time.timeScale);
		Assert.True(mask.activeSelf);
		bs[1].SendMessage("OnClick");
		Assert.Equal(1f, Time.timeScale);
		Assert.False(mask.activeSelf);
		publicThing.Score = 5;
		publicThing.Load = 3;
		bs[2].SendMessage("OnClick");
		Assert.Equal(0, publicThing.Floor + publicThing.Score + publicThing.Load);
		Assert.Equal("Loading", Application.loadedLevelName);
		bs[3].SendMessage("OnClick");
		Assert.True(publicThing.EnableVibrate);
		bs[4].SendMessage("OnClick");
		Assert.False(publicThing.EnableVibrate);
		// Forced to 0 first, so the restart click is shown to reset it to 1 as well as loading S1.
		Time.timeScale = 0;
		bs[5].SendMessage("OnClick");
		Assert.Equal("S1", Application.loadedLevelName);
		Assert.Equal(1f, Time.timeScale);
	}

	/// <summary>
	/// Sprites stay unnamed until Level reaches their stage. Level 2 names the stage 2 sprite and
	/// shows A; Level 3 names the stage 3 sprite.
	/// </summary>
	[Fact]
	public void ScoreAndStageSpritesFollowState()
	{
		publicThing.Level = 1;
		publicThing.Score = 42;
		var sc = Make<Score>("score");
		sc.ScoreLabel = Make<UILabel>("label");
		var a = Off("A");
		var up = Make<level02Up>("stage2");
		up.A = a;
		var s2 = up.gameObject.AddComponent<UISprite>();
		var s3 = Make<S3>("stage3").gameObject.AddComponent<UISprite>();
		Engine.Frame(0.1f);
		Assert.Equal("42", sc.ScoreLabel.text);
		Assert.Null(s2.spriteName);
		Assert.False(a.activeSelf);
		publicThing.Level = 2;
		Engine.Frame(0.1f);
		Assert.Equal("First_Land_Stage02_M", s2.spriteName);
		Assert.True(a.activeSelf);
		Assert.Null(s3.spriteName);
		publicThing.Level = 3;
		Engine.Frame(0.1f);
		Assert.Equal("First_Land_Stage03", s3.spriteName);
	}

	[Fact]
	public void OptionsSwapPanels()
	{
		var set = new GameObject("setting");
		var back = new GameObject("back");
		var go = Off("options");
		var o = go.AddComponent<Options>();
		o.btn = new[] { set, back };
		o.settingPanel = Off("settings");
		o.startPanel = new GameObject("start");
		go.SetActive(true);
		set.SendMessage("OnClick");
		Assert.True(o.settingPanel.activeSelf);
		Assert.False(o.startPanel.activeSelf);
		back.SendMessage("OnClick");
		Assert.False(o.settingPanel.activeSelf);
		Assert.True(o.startPanel.activeSelf);
	}

	/// <summary>
	/// Level 0 shows A and any other level shows B. A click on the object named Button then leaves
	/// B shown in either case.
	/// </summary>
	[Theory]
	[InlineData(0)]
	[InlineData(1)]
	public void StartShowsAAtLevelZero(int level)
	{
		publicThing.Level = level;
		var btn = new GameObject("Button");
		var go = Off("start");
		var s = go.AddComponent<start>();
		s.A = new GameObject("A");
		s.B = new GameObject("B");
		go.SetActive(true);
		Engine.Frame(0.1f);
		Assert.Equal(level == 0, s.A.activeSelf);
		Assert.Equal(level != 0, s.B.activeSelf);
		btn.SendMessage("OnClick");
		Assert.False(s.A.activeSelf);
		Assert.True(s.B.activeSelf);
	}

	[Fact]
	public void GameOverAgainClearsScoreAndLoad()
	{
		var btn = new GameObject("gameover_again");
		publicThing.Level = 2;
		publicThing.Score = 9;
		publicThing.Load = -1;
		Make<gameOver>("over");
		btn.SendMessage("OnClick");
		Assert.Equal(0, publicThing.Score + publicThing.Load);
		Assert.Equal(2, publicThing.Level);
		Assert.Equal("Loading", Application.loadedLevelName);
	}

	/// <summary>
	/// Score is cleared at every level. The scene depends on Level, and Level 0 loads none.
	/// </summary>
	[Theory]
	[InlineData(0, null)]
	[InlineData(1, "S2")]
	[InlineData(2, "start_02")]
	public void NextLevelByLevel(int level, string scene)
	{
		var btn = new GameObject("Next");
		publicThing.Level = level;
		publicThing.Score = 9;
		Make<nextLevel>("next");
		btn.SendMessage("OnClick");
		Assert.Equal(0, publicThing.Score);
		Assert.Equal(scene, Application.loadedLevelName);
	}

	/// <summary>
	/// Types 0 and 1 load only when clicked, while type 3 loads S4 on its first frame.
	/// </summary>
	[Theory]
	[InlineData(0, null, "Loading")]
	[InlineData(1, null, "001")]
	[InlineData(3, "S4", "S4")]
	public void ButtenLoadsByType(int type, string atStart, string onClick)
	{
		var b = Make<butten>("b");
		b.type = type;
		Engine.Frame(0.1f);
		Assert.Equal(atStart, Application.loadedLevelName);
		b.SendMessage("OnClick");
		Assert.Equal(onClick, Application.loadedLevelName);
	}

	/// <summary>
	/// Id 7 has no database entry, so a message naming it is expected on Console.Error. EquipItems
	/// removes itself after equipping. The sword's clone sits under the hand at the hand's
	/// position, not the prefab's (5,5,5).
	/// </summary>
	[Fact]
	public void EquipItemsEquipsAndAttaches()
	{
		UnityEngine.Random.InitState(1);
		var prefab = Engine.Prefab("Sword");
		prefab.transform.position = new Vector3(5, 5, 5);
		InvBaseItem sword = Base("Sword", S.Weapon, prefab), shield = Base("Shield", S.Shield);
		Db(sword, shield);
		var hero = Off("hero");
		var hand = new GameObject("hand");
		hand.transform.parent = hero.transform;
		hand.transform.position = new Vector3(1, 2, 3);
		hand.AddComponent<InvAttachmentPoint>().slot = S.Weapon;
		hero.AddComponent<EquipItems>().itemIDs = new[] { 0, 1, 7 };
		// Error output is captured only around activation and the frame. It is restored before any
		// assertion can throw.
		var err = Console.Error;
		var log = new StringWriter();
		Console.SetError(log);
		hero.SetActive(true);
		Engine.Frame(0.1f);
		Console.SetError(err);
		var eq = hero.GetComponent<InvEquipment>();
		var w = eq.GetItem(S.Weapon);
		Assert.Same(sword, w.baseItem);
		Assert.Same(shield, eq.GetItem(S.Shield).baseItem);
		Assert.InRange(w.itemLevel, 3, 5);
		Assert.InRange((int)w.quality, 0, 11);
		Assert.Contains("7", log.ToString());
		Assert.Null(hero.GetComponent<EquipItems>());
		var c = hand.transform.GetChild(0);
		Assert.Equal("Sword(Clone)", c.name);
		Assert.Equal(new Vector3(1, 2, 3), c.position);
	}

	/// <summary>
	/// Re-equipping the same prefab keeps the existing clone, while a different prefab replaces it.
	/// The frame is needed because the old clone reads as destroyed only after it, leaving exactly
	/// one child.
	/// </summary>
	[Fact]
	public void AttachmentKeepsSamePrefabAndReplacesNewOne()
	{
		var eq = Make<InvEquipment>("hero");
		var p = Make<InvAttachmentPoint>("hand");
		p.slot = S.Weapon;
		p.transform.parent = eq.transform;
		InvBaseItem a = Base("A", S.Weapon, Engine.Prefab("A")), b = Base("B", S.Weapon, Engine.Prefab("B"));
		eq.Equip(new InvGameItem(0, a));
		var c = p.transform.GetChild(0);
		eq.Equip(new InvGameItem(0, a));
		Assert.Same(c, p.transform.GetChild(0));
		eq.Equip(new InvGameItem(1, b));
		Engine.Frame(0.1f);
		Assert.True(c == null);
		Assert.Equal(1, p.transform.childCount);
		Assert.Equal("B(Clone)", p.transform.GetChild(0).name);
	}

	/// <summary>
	/// Twenty clicks fill weapon and shield but never boots, which only the second database holds.
	/// </summary>
	[Fact]
	public void EquipRandomItemDrawsFromFirstDatabase()
	{
		UnityEngine.Random.InitState(3);
		Db(Base("A", S.Weapon), Base("B", S.Shield));
		Db(Base("C", S.Boots));
		var r = Make<EquipRandomItem>("btn");
		r.equipment = Make<InvEquipment>("hero");
		for (int i = 0; i < 20; i++) r.SendMessage("OnClick");
		Assert.NotNull(r.equipment.GetItem(S.Weapon));
		Assert.NotNull(r.equipment.GetItem(S.Shield));
		Assert.Null(r.equipment.GetItem(S.Boots));
	}

	static T Slot<T>() where T : UIItemSlot
	{
		var s = Make<T>("slot");
		s.label = Make<UILabel>("label");
		return s;
	}

	/// <summary>
	/// Shared by both slot kinds; inSlot reads the slot's current item, which is expected to be
	/// Axe. Clicking while holding Sword swaps the two: Axe goes to the cursor and Sword into the
	/// slot. The label follows on the next frame.
	/// </summary>
	static void Swaps(UIItemSlot s, Func<InvGameItem> inSlot)
	{
		var worn = inSlot();
		Engine.Frame(0.1f);
		Assert.Equal("Axe", s.label.text);
		var held = new InvGameItem(0, Base("Sword", S.Weapon));
		UIItemSlot.mDraggedItem = held;
		s.SendMessage("OnClick");
		Assert.Same(worn, UIItemSlot.mDraggedItem);
		Assert.Same(held, inSlot());
		Engine.Frame(0.1f);
		Assert.Equal("Sword", s.label.text);
	}

	[Fact]
	public void EquipmentSlotSwapsHeldItem()
	{
		var s = Slot<UIEquipmentSlot>();
		s.equipment = Make<InvEquipment>("hero");
		s.slot = S.Weapon;
		s.equipment.Equip(new InvGameItem(1, Base("Axe", S.Weapon)));
		Swaps(s, () => s.equipment.GetItem(S.Weapon));
	}

	[Fact]
	public void StorageSlotSwapsHeldItem()
	{
		var s = Slot<UIStorageSlot>();
		s.storage = Make<UIItemStorage>("bag");
		s.slot = 2;
		s.storage.Replace(2, new InvGameItem(1, Base("Axe", S.Weapon)));
		Swaps(s, () => s.storage.GetItem(2));
	}

	/// <summary>
	/// With neither equipment nor storage wired, the click must leave the held item on the cursor.
	/// </summary>
	[Theory]
	[InlineData(typeof(UIEquipmentSlot))]
	[InlineData(typeof(UIStorageSlot))]
	public void SlotWithoutSourceHandsItemBack(Type type)
	{
		var held = new InvGameItem(0, Base("Sword", S.Weapon));
		UIItemSlot.mDraggedItem = held;
		new GameObject("slot").AddComponent(type).SendMessage("OnClick");
		Assert.Same(held, UIItemSlot.mDraggedItem);
	}
}
