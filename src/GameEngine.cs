using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Runs a round on the "GameEngine" object: reads the saved progress and the chosen character's
/// upgrades, keeps the clock, mana and spawner, counts score, gold, combo, Fever and the ultimate,
/// and ends the round once. In the evade round it hands the dodger to the AI grabber and lays packs.
/// </summary>
public class GameEngine : MonoBehaviour {

	public static AudioSource SFX;

	public static bool bGameStart;
	public static bool bGameOver;
	public static bool bPause;
	public static bool Fever;

	public static CharacterType character;
	public static GameType gameType;
	public static Controller controller;

	public static int Score;
	public static int Combo;
	public static int grade;
	public static int Gold;
	public static int Mana;
	public static int GrabCost = 1;
	public static int AttackCost = 1;
	public static int HP_Max;
	public static float Mana_RegenTimer;
	public static int Mana_Regen = 1;
	public static float GameTimer;

	public static int nCurrentMinion;
	public static int nCurrentHero;

	public static int getHPPack;
	public static int HpPackLimit;
	public static int GoldPackLimit;
	public static int CoolTimePackLimit;

	// Player objects by skin, one array per character.
	public GameObject[] Character;
	public GameObject[] Thresh;
	public GameObject[] Nautilus;
	public int skinNum;
	public PlayerController Dodger;

	public GameObject InGame_UI;
	public GameObject txt_NotEnoughMana;
	public GameObject FeverZone;
	public UILabel txt_Score, txt_Gold, txt_HP, txt_Mana, txt_Combo, txt_Time, txt_Result;

	// Combo needed for each grade; the top grade brings Fever for FeverTime seconds.
	const int ComboPerGrade = 3;
	const int TopGrade = 3;
	const float FeverTime = 5f;
	const int UltMax = 10;
	const float SpawnDelay = 1f;
	const float PackDelay = 3f;
	const int PackMax = 1;

	// The hero pools, in the order of Global.Heroes.
	static List<GameObject>[] HeroPools = { ObjectPool.Annie, ObjectPool.Ash, ObjectPool.Soraka, ObjectPool.Morgana, ObjectPool.Caitlyn,
		ObjectPool.Lucian, ObjectPool.Vayne, ObjectPool.Ezreal, ObjectPool.Kassadin, ObjectPool.Syndra, ObjectPool.Darius,
		ObjectPool.Leblanc, ObjectPool.Yasuo, ObjectPool.Zed };

	static GameEngine engine;
	Player player;
	ObjectPool pool;
	int HP;
	int ManaMax;
	int UltGauge;
	float regenTimer;
	float spawnTimer;

	void Awake () {
		PlayerData.Load();
		engine = this;
		SFX = GetComponent<AudioSource>();

		// Statics outlive the scene, so the previous round's values are cleared here.
		bGameStart = false;
		bGameOver = false;
		bPause = false;
		Fever = false;
		Score = Combo = grade = Gold = 0;
		nCurrentMinion = nCurrentHero = 0;
		getHPPack = HpPackLimit = GoldPackLimit = CoolTimePackLimit = 0;
		GameTimer = 0;

		if (gameType == GameType.GRABvsEVADE)
			character = (CharacterType)(Global.bSelectedDodgeEnemy - 1);
		else
			character = (CharacterType)PlayerData.SelectedCharacter;
		controller = (Controller)PlayerData.DodgeController;
		skinNum = PlayerData.bSelectedSkin;

		// The shop's formulas, from the chosen character's levels.
		int[] levels = { Upgrade.HP_Level, Upgrade.Mana_Level, Upgrade.ManaRegen_Level };
		if (character == CharacterType.Thresh)
			levels = new int[] { Upgrade.Thresh_HP_Level, Upgrade.Thresh_Mana_Level, Upgrade.Thresh_ManaRegen_Level };
		else if (character == CharacterType.Nautilus)
			levels = new int[] { Upgrade.Nautil_HP_Level, Upgrade.Nautil_Mana_Level, Upgrade.Nautil_ManaRegen_Level };
		HP_Max = 3 + UpgradeManager.HP_Increase * levels[0];
		Mana = 3 + UpgradeManager.Mana_Increase * levels[1];
		Mana_RegenTimer = 3f - UpgradeManager.ManaRegen_Increase * levels[2];
		HP = HP_Max;
		ManaMax = Mana;
	}

	void Start () {
		pool = GameObject.Find("ObjectPool").GetComponent<ObjectPool>();

		GameObject[][] players = { Character, Thresh, Nautilus };
		for (int i = 0; i < players.Length; i++)
			for (int j = 0; j < players[i].Length; j++)
				players[i][j].SetActive(i == (int)character && j == skinNum);
		player = players[(int)character][skinNum].GetComponent<Player>();
		player.SettingGrabSpeed();
		GoldStatus();
		bGameStart = true;

		if (gameType == GameType.GRABvsEVADE)
		{
			Player.player = Dodger;
			player.StartCoroutine(player.GrabTimer());
			StartCoroutine(GenerateHPPack());
			StartCoroutine(GenerateGold());
			StartCoroutine(GenerateCoolTime());
		}
	}

	void Update () {
		if (bGameStart && !bGameOver)
		{
			GameTimer += Time.deltaTime;
			if (gameType != GameType.GRABvsEVADE)
			{
				RegenMana();
				SpawnEnemies();
			}
		}

		txt_Time.text = ((int)GameTimer).ToString();
		txt_Score.text = Score.ToString();
		txt_HP.text = HP + "/" + HP_Max;
		txt_Mana.text = Mana + "/" + ManaMax;
		txt_Combo.text = Combo + " combo, grade " + grade;
	}

	void RegenMana () {
		regenTimer += Time.deltaTime;
		if (regenTimer >= Mana_RegenTimer)
		{
			regenTimer = 0;
			Mana = Mathf.Min(Mana + Mana_Regen, ManaMax);
		}
	}

	// One minion and one hero at most each SpawnDelay, up to the pool's limits.
	void SpawnEnemies () {
		spawnTimer += Time.deltaTime;
		if (spawnTimer < SpawnDelay)
			return;
		spawnTimer = 0;

		if (nCurrentMinion < pool.MinionMax)
		{
			Spawn(ObjectPool.Minions, Global.Minion);
			nCurrentMinion++;
		}
		if (nCurrentHero < pool.HeroMax)
		{
			int i = Random.Range(0, Global.Heroes.Length);
			Spawn(HeroPools[i], Global.Heroes[i]);
			nCurrentHero++;
		}
	}

	// Reuses an inactive object of the pool, or adds a new one to it.
	static GameObject Spawn (List<GameObject> list, GameObject prefab) {
		GameObject obj = list.Find(o => !o.activeInHierarchy);
		if (obj != null)
		{
			obj.SetActive(true);
			return obj;
		}
		obj = Instantiate(prefab);
		list.Add(obj);
		return obj;
	}

	public void Scoring (int score) {
		// Practice rounds, and a round that is over, keep no score.
		if ((gameType == GameType.ARCADE || gameType == GameType.GRAB) && !bGameOver)
			Score += score;
	}

	public void GoldStatus () {
		txt_Gold.text = Gold.ToString();
	}

	// Fever spends no mana.
	public void MinusMana (int mana) {
		if (Fever)
			return;
		Mana -= mana;
		if (Mana < 0)
			Mana = 0;
	}

	public void Damaged (int damage) {
		HP -= damage;
		if (HP <= 0)
		{
			HP = 0;
			GameOver();
		}
	}

	// A full gauge fires the player's ultimate for a moment.
	public void UltStatus (int gauge) {
		UltGauge += gauge;
		if (UltGauge >= UltMax)
		{
			UltGauge = 0;
			StartCoroutine(FireUlt());
		}
	}

	IEnumerator FireUlt () {
		player.Ult.SetActive(true);
		yield return new WaitForSeconds(1f);
		player.Ult.SetActive(false);
	}

	public static void ComboSystem () {
		grade = Mathf.Min(Combo / ComboPerGrade, TopGrade);
		if (grade == TopGrade && !Fever)
			engine.StartCoroutine(engine.FeverMode());
	}

	IEnumerator FeverMode () {
		Fever = true;
		FeverZone.SetActive(true);
		yield return new WaitForSeconds(FeverTime);
		Fever = false;
		FeverZone.SetActive(false);
		Combo = 0;
		grade = 0;
	}

	public void GameOver () {
		if (bGameOver)
			return;
		bGameOver = true;

		PlayerData.Gold += Gold;
		PlayerPrefs.SetInt("Gold", PlayerData.Gold);

		int time = (int)GameTimer;
		if (gameType == GameType.ARCADE)
			PlayerData.ArcadeBestScore = Best("ArcadeBestScore", PlayerData.ArcadeBestScore, Score);
		else if (gameType == GameType.GRAB)
			PlayerData.GrabBestScore = Best("GrabBestScore", PlayerData.GrabBestScore, Score);
		else if (gameType == GameType.GRABvsEVADE && character == CharacterType.Blitz)
			PlayerData.Evade_BestTime_Blitz = Best("Evade_BestTime_Blitz", PlayerData.Evade_BestTime_Blitz, time);
		else if (gameType == GameType.GRABvsEVADE && character == CharacterType.Thresh)
			PlayerData.Evade_BestTime_Thresh = Best("Evade_BestTime_Thresh", PlayerData.Evade_BestTime_Thresh, time);
		else if (gameType == GameType.GRABvsEVADE)
			PlayerData.Evade_BestTime_Nautil = Best("Evade_BestTime_Nautil", PlayerData.Evade_BestTime_Nautil, time);

		txt_Result.gameObject.SetActive(true);
		txt_Result.text = "Game over: score " + Score + ", gold " + Gold + ", time " + time;
	}

	// Keeps and saves a beaten record.
	static int Best (string key, int best, int value) {
		if (value <= best)
			return best;
		PlayerPrefs.SetInt(key, value);
		return value;
	}

	public IEnumerator GenerateHPPack () {
		yield return new WaitForSeconds(PackDelay);
		if (HpPackLimit < PackMax)
		{
			HpPackLimit++;
			PlacePack(ObjectPool.Evade_HPPack, Global.Evade_HP);
		}
	}

	public IEnumerator GenerateGold () {
		yield return new WaitForSeconds(PackDelay);
		if (GoldPackLimit < PackMax)
		{
			GoldPackLimit++;
			PlacePack(ObjectPool.Evade_GoldPack, Global.Evade_Gold);
		}
	}

	public IEnumerator GenerateCoolTime () {
		yield return new WaitForSeconds(PackDelay);
		if (CoolTimePackLimit < PackMax)
		{
			CoolTimePackLimit++;
			PlacePack(ObjectPool.Evade_CooltimePack, Global.Evade_CoolTime);
		}
	}

	// At a random spot of the play area.
	static void PlacePack (List<GameObject> list, GameObject prefab) {
		Spawn(list, prefab).transform.position = new Vector3(Random.Range(-7f, 7f), Random.Range(-5f, 15f), 0);
	}
}
