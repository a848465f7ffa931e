using UnityEngine;

/// <summary>
/// Shared assets and settings. The clips and prefabs are assigned when the game loads its assets;
/// Strings[0] is the string table of the current language.
/// </summary>
public class Global {

	public static bool isBGM = true;

	// The evade round's grabber: 1 Blitz, 2 Thresh, 3 Nautilus.
	public static int bSelectedDodgeEnemy;

	public static AudioClip GrabStart, Thresh_GrabStart, Nautil_GrabStart, Warning, GetGold;
	public static AudioClip LightningSound, Thresh_Attack, Nautil_Attack;
	public static AudioClip SmallHit, HeroHit, Thresh_Damage, Thresh_HeroDamage, Nautil_Damage, Nautil_HeroDamage;
	public static AudioClip Blackshield_Sound, Leblanc_w_Start, Leblanc_w_Return, Zed_w_Start, Zed_w_Move, Zed_w_Disappear, Yasuo_w;
	public static AudioClip Zhonya_Sound, Flash_Sound, RestoreHP, CooldownSound;

	public static GameObject Enemy_HpBar, Evade_Player_HPBar, GoldUI, CoinParticle;
	public static GameObject Lightning, ThreshAttack, NautilAttack;
	public static GameObject Leblanc_Sigil, Leblanc_ReturnEffect, Zed_Shadow, Zed_ShadowEffect, WindWall;
	public static GameObject MoveArrow, Flash, Banshee, Get_HPEffect, Get_CooltimeEffect;
	public static GameObject Evade_HP, Evade_Gold, Evade_CoolTime;

	// The spawner's enemies; Heroes in the order of GameEngine.HeroPools.
	public static GameObject Minion;
	public static GameObject[] Heroes;

	public static string[][] Strings = { English() };

	static string[] English () {
		string[] table = new string[54];
		table[28] = "Not enough mana";
		table[46] = "MAX";
		table[47] = "HP [32FF00FF]+";
		table[48] = "Mana [32FF00FF]+";
		table[49] = "Mana regen [32FF00FF]+";
		table[50] = "Grab speed [32FF00FF]+";
		table[51] = "Dodge HP [32FF00FF]+";
		table[52] = "Move speed [32FF00FF]+";
		table[53] = "Cooldown [32FF00FF]-";
		return table;
	}
}
