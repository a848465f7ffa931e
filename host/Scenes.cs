// The Unity player's scene loading, played by the host: each scene gets only the objects the scripts
// find, are handed or collide with, and the prefabs and clips of Global, with blank art.
using System;
using System.Linq;
using UnityEngine;

public static class Scenes
{
	/// <summary>
	/// Indexes 0 to 4 follow GameType: ARCADE, GRAB, ARCADE_PRACTICE, GRAB_PRACTICE, GRABvsEVADE.
	/// "shop" at 5 has no member and is cast to GameType 5.
	/// </summary>
	public static readonly string[] Names = { "arcade", "grab", "arcade_practice", "grab_practice", "evade", "shop" };
	/// <summary>
	/// The order of Characters matches CharacterType, and the order of Heroes matches Dodge_Hero,
	/// so an array index is the enum value.
	/// </summary>
	public static readonly string[] Characters = { "blitz", "thresh", "nautilus" };
	public static readonly string[] Heroes = { "vayne", "lucian", "ezreal", "kassadin", "zed", "leblanc" };

	// Sets what the menus would, then builds the scene.
	public static void Load(string scene, string character = "blitz", string hero = "vayne", bool press = false, int seed = 1)
	{
		Engine.Reset(seed);
		// For example, "grab_practice" has index 3, which becomes GameType.GRAB_PRACTICE.
		GameEngine.gameType = (GameType)Array.IndexOf(Names, scene);
		if (GameEngine.gameType == GameType.GRABvsEVADE)
			Global.bSelectedDodgeEnemy = Array.IndexOf(Characters, character) + 1;
		else
			PlayerData.SelectedCharacter = Array.IndexOf(Characters, character);
		PlayerData.bSelectedDodgeHero = Array.IndexOf(Heroes, hero);
		// 1 is Controller.OnPress and 0 is Controller.OnPad.
		PlayerData.DodgeController = press ? 1 : 0;

		// Make's arguments are name, layer, x and y, so the camera sits at y 5. An orthographic
		// size of 17 shows y from -12 to 22.
		Make("Main Camera", 0, 0, 5).AddComponent<Camera>().orthographicSize = 17;
		if (scene == "shop")
			BuildShop();
		else
			BuildRound();
		Engine.Begin();
	}

	static void BuildRound()
	{
		bool evade = GameEngine.gameType == GameType.GRABvsEVADE;
		bool grab = GameEngine.gameType == GameType.GRAB || GameEngine.gameType == GameType.GRAB_PRACTICE;
		GameObject engineObject = Make("GameEngine", 0, 0, 0);
		// GameEngine.Awake fetches its AudioSource with GetComponent, so the source is added
		// before the engine.
		engineObject.AddComponent<AudioSource>();
		GameEngine engine = engineObject.AddComponent<GameEngine>();
		GameObject ui = Make("InGameUI", 5, 0, 0);
		ObjectPool pool = Make("ObjectPool", 0, 0, 0).AddComponent<ObjectPool>();
		pool.Parent = ui.transform;
		// Arcade rounds allow 5 minions and 1 hero. Grab rounds allow 3 heroes and no minions. The
		// evade round allows none. GameEngine.SpawnEnemies stops at these counts.
		pool.MinionMax = grab || evade ? 0 : 5;
		pool.HeroMax = evade ? 0 : grab ? 3 : 1;

		engine.InGame_UI = ui;
		// In the evade round the score, HP, mana and combo labels start inactive. Gold and time
		// are always shown. Result stays hidden until GameOver activates it.
		engine.txt_Score = Label("Score", ui, !evade);
		engine.txt_HP = Label("HP", ui, !evade);
		engine.txt_Mana = Label("Mana", ui, !evade);
		engine.txt_Combo = Label("Combo", ui, !evade);
		engine.txt_Gold = Label("Gold", ui, true);
		engine.txt_Time = Label("Time", ui, true);
		engine.txt_Result = Label("Result", ui, false);
		engine.txt_NotEnoughMana = FloatingLabel(Make("NotEnoughMana", 5, 0, 0, ui));
		engine.txt_NotEnoughMana.SetActive(false);
		// Each character has a single skin. GameEngine.Start indexes players[character][skinNum],
		// so only skin 0 can be chosen here.
		engine.Character = new[] { Grabber("Blitzcrank") };
		engine.Thresh = new[] { Grabber("Thresh") };
		engine.Nautilus = new[] { Grabber("Nautilus") };
		Box(Make("BottomLine", 10, 0, -9.5f), 20, 1, true);
		// BottomLine and FeverZone are trigger strips 20 wide near the bottom of the view.
		// FeverZone stays hidden until FeverMode shows it.
		engine.FeverZone = Box(Make("FeverZone", 13, 0, -7), 20, 2, true);
		engine.FeverZone.SetActive(false);

		// Every static AudioClip field of Global gets a blank clip named after the field, so none
		// of them is null.
		foreach (var field in typeof(Global).GetFields().Where(f => f.FieldType == typeof(AudioClip)))
			field.SetValue(null, new AudioClip { name = field.Name });
		Global.Enemy_HpBar = Prefab("HpBar", 5, typeof(UIProgressBar));
		Global.Evade_Player_HPBar = Prefab("Evade_Player_HPBar", 5, typeof(UIProgressBar));
		Global.GoldUI = FloatingLabel(Prefab("Label_Gold", 5));
		Global.CoinParticle = Prefab("CoinParticle", 0, typeof(ParticleDestroy));
		Global.Get_HPEffect = Prefab("Get_HPEffect", 0, typeof(ParticleDestroy));
		Global.Get_CooltimeEffect = Prefab("Get_CooltimeEffect", 0, typeof(ParticleDestroy));
		Global.Zed_ShadowEffect = Prefab("Zed_ShadowEffect", 0, typeof(ParticleDestroy));
		Global.Leblanc_ReturnEffect = Prefab("Leblanc_ReturnEffect", 0, typeof(ParticleDestroy));
		Global.Flash = Prefab("FlashEffect", 0, typeof(ParticleDestroy));
		// MoveArrow carries a small non-trigger box. It and Flash start inactive.
		Global.MoveArrow = Box(Prefab("MoveArrow", 0, typeof(ParticleDestroy)), 0.5f, 0.5f, false);
		Global.Flash.SetActive(false);
		Global.MoveArrow.SetActive(false);
		// The three strikes are GrabHand objects on layer 12 with 2 by 2 triggers.
		Global.Lightning = Box(Prefab("Lightning", 12, typeof(GrabHand)), 2, 2, true);
		Global.ThreshAttack = Box(Prefab("ThreshAttack", 12, typeof(GrabHand)), 2, 2, true);
		Global.NautilAttack = Box(Prefab("NautilAttack", 12, typeof(GrabHand)), 2, 2, true);
		Global.Leblanc_Sigil = Box(Prefab("Leblanc_Sigil", 0), 1, 1, false);
		Global.WindWall = Box(Prefab("WindWall", 0), 4, 0.5f, false);
		Global.Banshee = Box(Prefab("Banshee", 0), 1.5f, 1.5f, false);
		Global.Zed_Shadow = Box(Prefab("Zed_Shadow", 0, typeof(Animator)), 1, 1.5f, false);
		// Zed_Body is made as a child of the Zed_Shadow prefab.
		Make("Zed_Body", 0, 0, 0, Global.Zed_Shadow);
		Global.Evade_HP = Box(Prefab("Evade_HP", 0), 1, 1, true);
		Global.Evade_Gold = Box(Prefab("Evade_Gold", 0), 1, 1, true);
		Global.Evade_CoolTime = Box(Prefab("Evade_CoolTime", 0), 1, 1, true);
		Global.Minion = Enemy("Minion", 8);
		// These names must stay in the same order as GameEngine.HeroPools, because SpawnEnemies
		// uses one random index into both. Heroes go on layer 9 and the minion on layer 8.
		Global.Heroes = new[] { "Annie", "Ash", "Soraka", "Morgana", "Caitlyn", "Lucian", "Vayne", "Ezreal", "Kassadin", "Syndra_1", "Darius_1", "Leblanc", "Yasuo", "Zed" }
			.Select(name => Enemy(name, 9)).ToArray();

		if (evade)
			BuildDodger(engine);
	}

	// A grabbing champion: the grab animation's event is what calls Player.GrabStart.
	static GameObject Grabber(string name)
	{
		// Grabbers stand at y -11, one unit above the bottom of the view. Their Hand, GrabWeapon
		// and DirectionArrow are placed one unit higher, at -10.
		GameObject go = Make(name, 0, 0, -11);
		var clip = new AnimationClip { name = name + "_Grab" };
		clip.AddEvent(new AnimationEvent { functionName = "GrabStart", time = 0.1f });
		go.AddComponent<Animator>().Bind("isGrab", clip);
		Player player = go.AddComponent<Player>();
		player.Hand = Make("Hand", 0, 0, -10, go);
		player.GrabWeapon = Box(Make("GrabWeapon", 11, 0, -10, go), 1, 1, true);
		player.trail = player.GrabWeapon.AddComponent<TrailRenderer>();
		player.DirectionArrow = Make("DirectionArrow", 0, 0, -10, go);
		// The Ult trigger is centred at y 5 and is 34 tall, so it spans -12 to 22, exactly the
		// camera's view, and is 20 wide.
		player.Ult = Box(Make("Ult", 15, 0, 5, go), 20, 34, true);
		player.Ult.SetActive(false);
		return go;
	}

	static GameObject Enemy(string name, int layer)
	{
		// Each hero and the minion is a prefab with an Animator, an Enemy script and a 1.5 square
		// trigger.
		GameObject go = Box(Prefab(name, layer, typeof(Animator), typeof(Enemy)), 1.5f, 1.5f, true);
		global::Enemy enemy = go.GetComponent<global::Enemy>();
		enemy.Slow_Effect = Make("Slow_Effect", 0, 0, 0, go);
		enemy.Restrict_Effect = Make("Restrict_Effect", 0, 0, 0, go);
		if (name == "Morgana")
			enemy.BlackShield = Box(Make("BlackShield", 0, 0, 0, go), 2, 2, false);
		if (name == "Leblanc")
			enemy.Leblanc_ReturnEffect = Make("Leblanc_ReturnEffect", 0, 0, 0, go).AddComponent<ParticleDestroy>().gameObject;
		// Every child made above starts inactive: the slow and restrict effects, and where present
		// the black shield and return effect.
		for (int i = 0; i < go.transform.childCount; i++)
			go.transform.GetChild(i).gameObject.SetActive(false);
		return go;
	}

	static void BuildDodger(GameEngine engine)
	{
		// The dodger starts near the top of the view, on the heroes' layer 9. It has a Rigidbody2D
		// and a solid box.
		GameObject hero = Make("Hero", 9, 0, 16.5f);
		hero.AddComponent<Animator>();
		hero.AddComponent<Rigidbody2D>();
		Box(hero, 1, 1.5f, false);
		// GameEngine.Start hands this controller to the grabber as Player.player.
		engine.Dodger = hero.AddComponent<PlayerController>();

		var click = new AudioClip { name = "Button" };
		// The skill and flash buttons share one click clip. Zhonya gets no ButtonSound.
		Button("Skill", 6, -9).AddComponent<ButtonSound>().sound = click;
		Make("CoolTime", 5, 6, -9).AddComponent<UISprite>();
		// The cooldown labels have no parent, so Show prints their names without a prefix.
		Label("Label_Cooltime", null, true);
		Make("SkillButton_Circle", 5, 6, -9);
		Button("Flash", 3.5f, -9).AddComponent<ButtonSound>().sound = click;
		Make("Flash_CoolTime", 5, 3.5f, -9).AddComponent<UISprite>();
		Label("Label_FlashCooltime", null, true);
		Button("Zhonya", 6, -6.5f);
		Make("Zhonya_CoolTime", 5, 6, -6.5f).AddComponent<UISprite>();
		Label("Label_ZhonyaCooltime", null, true);
		// Host.Frame finds the pad by the name "Joystick". Only the evade round builds one, so
		// "stick" has no effect in other scenes.
		Make("Joystick", 5, -5, -9.5f).AddComponent<UIJoystick>();
	}

	static void BuildShop()
	{
		GameObject ui = Make("ShopUI", 5, 0, 0);
		UpgradeManager shop = Make("UpgradeManager", 0, 0, 0).AddComponent<UpgradeManager>();
		// The pages follow the order of CharacterType: Blitz, Thresh, Nautilus.
		shop.Rune_Scorll = new[] { "Blitz", "Thresh", "Nautilus" }.Select(name => ShopPage("Page_" + name, ui)).ToArray();
		shop.ShopTabButtons = new[] { "BlitzTab", "ThreshTab", "NautilusTab" }.Select(name => Button(name, 0, 0, ui).GetComponent<UIButton>()).ToArray();
		foreach (UIButton tab in shop.ShopTabButtons)
			EventDelegate.Add(tab.onClick, () => shop.ShopTab(tab.gameObject));
		Click(Button("DodgeTab", 0, 0, ui), shop.DodgeUpgradeStatus);
		GameObject dodge = Make("Page_Dodge", 5, 0, 0, ui);
		shop.DodgeUpgrade = new[] {
			Click(Button("DodgeHP_Upgrade", 0, 0, dodge), shop.DodgeHP_Upgrade),
			Click(Button("DodgeSpeed_Upgrade", 0, 0, dodge), shop.DodgeSpeed_Upgrade),
			Click(Button("DodgeCooltime_Upgrade", 0, 0, dodge), shop.DodgeCooltime_Upgrade) };
		foreach (UIButton button in shop.DodgeUpgrade)
			Label("Label_Buy", button.gameObject, true);
		// Levels and descriptions follow the same HP, speed, cooldown order as DodgeUpgrade.
		shop.Item_Level = new[] { "DodgeHP", "DodgeSpeed", "DodgeCooltime" }.Select(name => Label(name + "_Level", dodge, true)).ToArray();
		shop.Item_Description = new[] { "DodgeHP", "DodgeSpeed", "DodgeCooltime" }.Select(name => Label(name + "_Stat", dodge, true)).ToArray();
		shop.txt_Gold = Label("Gold", ui, true);
		shop.txt_DodgeUpgradeGold = Label("DodgeGold", ui, true);

		GameObject[] pages = shop.Rune_Scorll;
		foreach (GameObject page in pages)
		{
			UpgradTabButtons tab = page.GetComponent<UpgradTabButtons>();
			// Every page's buttons are bound to the same four shop handlers.
			Click(tab.Button_HP_Upgrade.gameObject, shop.HP_Upgrade);
			Click(tab.Button_Mana_Upgrade.gameObject, shop.Mana_Upgrade);
			Click(tab.Button_ManaRegen_Upgrade.gameObject, shop.ManaRegen_Upgrade);
			Click(tab.Button_GrabSpeed_Upgrade.gameObject, shop.GrabSpeed_Upgrade);
		}
	}

	static GameObject ShopPage(string name, GameObject ui)
	{
		GameObject page = Make(name, 5, 0, 0, ui);
		UpgradTabButtons tab = page.AddComponent<UpgradTabButtons>();
		tab.Button_HP_Upgrade = CostButton("HP_Upgrade", page);
		tab.Button_Mana_Upgrade = CostButton("Mana_Upgrade", page);
		tab.Button_ManaRegen_Upgrade = CostButton("ManaRegen_Upgrade", page);
		tab.Button_GrabSpeed_Upgrade = CostButton("GrabSpeed_Upgrade", page);
		tab.txt_HP_Level = Label("HP_Level", page, true);
		tab.txt_Mana_Level = Label("Mana_Level", page, true);
		tab.txt_ManaRegen_Level = Label("ManaRegen_Level", page, true);
		tab.txt_GrabSpeed_Level = Label("GrabSpeed_Level", page, true);
		tab.txt_HP_Stat = Label("HP_Stat", page, true);
		tab.txt_Mana_Stat = Label("Mana_Stat", page, true);
		tab.txt_ManaRegen_Stat = Label("ManaRegen_Stat", page, true);
		tab.txt_GrabSpeed_Stat = Label("GrabSpeed_Stat", page, true);
		return page;
	}

	static UIButton CostButton(string name, GameObject page)
	{
		GameObject button = Button(name, 0, 0, page);
		// Label_Cost is a child of a button that sits under a page, so Show prints it as
		// "HP_Upgrade/Label_Cost".
		Label("Label_Cost", button, true);
		return button.GetComponent<UIButton>();
	}

	static UIButton Click(GameObject button, EventDelegate.Callback callback)
	{
		// Click returns the button so that calls can fill the DodgeUpgrade array directly.
		UIButton b = button.GetComponent<UIButton>();
		EventDelegate.Add(b.onClick, callback);
		return b;
	}

	static GameObject Button(string name, float x, float y, GameObject parent = null)
	{
		// Buttons get solid 2 by 2 boxes on layer 5. Show therefore lists every button with its
		// position.
		GameObject go = Box(Make(name, 5, x, y, parent), 2, 2, false);
		go.AddComponent<UISprite>();
		go.AddComponent<UIButton>();
		return go;
	}

	static UILabel Label(string name, GameObject parent, bool active)
	{
		GameObject go = Make(name, 5, 0, 0, parent);
		// A label made inactive is still returned, so the engine can fill it in and activate it
		// later.
		go.SetActive(active);
		return go.AddComponent<UILabel>();
	}

	// A label that fades (and drifts, unless it is a gold label) and hides when the fade ends.
	static GameObject FloatingLabel(GameObject go)
	{
		go.AddComponent<UILabel>();
		TweenAlpha alpha = go.AddComponent<TweenAlpha>();
		TweenPosition drift = go.AddComponent<TweenPosition>();
		// Both tweens start disabled. An enabled UITweener advances on every Update, so this keeps
		// them from playing until something enables them.
		alpha.enabled = drift.enabled = false;
		// The drift runs from the default zero to 30 units up, in local space.
		drift.to = new Vector3(0, 30, 0);
		// When the fade ends, the named delegate runs Hide on this object's DestroyLabel.
		alpha.onFinished.Add(new EventDelegate(go.AddComponent<DestroyLabel>(), "Hide"));
		return go;
	}

	static GameObject Prefab(string name, int layer, params Type[] components)
	{
		// The object is made first and registered with Engine.Prefab. The listed components are
		// added afterwards.
		GameObject go = Engine.Prefab(Make(name, layer, 0, 0));
		foreach (Type type in components)
			go.AddComponent(type);
		return go;
	}

	static GameObject Box(GameObject go, float width, float height, bool trigger)
	{
		BoxCollider2D box = go.AddComponent<BoxCollider2D>();
		box.size = new Vector2(width, height);
		box.isTrigger = trigger;
		return go;
	}

	static GameObject Make(string name, int layer, float x, float y, GameObject parent = null)
	{
		var go = new GameObject(name) { layer = layer };
		go.transform.SetParent(parent?.transform);
		// The position is set after parenting, so x and y are world coordinates. A child given y
		// -10 under a grabber at -11 lands at world -10.
		go.transform.position = new Vector3(x, y, 0);
		return go;
	}
}
