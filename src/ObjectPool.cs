/*
 * Holds scene-wide lists of GameObjects, grouped by kind of minion, hero, label, pickup and
 * effect, for other code to reuse instead of creating new objects. Every list is static, so each
 * one is shared by every ObjectPool instance and by any class that reads it. Start empties every
 * list when the component starts. That clears references carried over from an earlier scene,
 * because static data outlives scene loads.
 */
using System.Collections.Generic;
using UnityEngine;

public class ObjectPool : MonoBehaviour {

	public Transform Parent;
	public int MinionMax;
	public int HeroMax;
	public int DamageLabelMax;
	public int ManaLabelMax;
	public int LightningMax;
	private int GoldLabelMax;

	/// <summary>
	/// Static lists belong to the type rather than to a scene object, so their contents survive
	/// scene changes until Start clears them.
	/// </summary>
	public static List<GameObject> Minions = new List<GameObject> ();
	public static List<GameObject> GoldLabel = new List<GameObject> ();
	public static List<GameObject> DamageLabel = new List<GameObject> ();
	public static List<GameObject> ManaLabel = new List<GameObject> ();
	public static List<GameObject> Lightnings = new List<GameObject> ();

	public static List<GameObject> ThreshMelee = new List<GameObject> ();
	public static List<GameObject> NautilMelee = new List<GameObject> ();

	public static List<GameObject> GoldParticles = new List<GameObject> ();

	public static List<GameObject> GetRestoreHP = new List<GameObject> ();
	public static List<GameObject> GetCooldown = new List<GameObject> ();

	public static List<GameObject> Evade_HPPack = new List<GameObject> ();
	public static List<GameObject> Evade_CooltimePack = new List<GameObject> ();
	public static List<GameObject> Evade_GoldPack = new List<GameObject> ();

	public static List<GameObject> Annie = new List<GameObject> ();
	public static List<GameObject> Ash = new List<GameObject> ();
	public static List<GameObject> Soraka = new List<GameObject> ();
	public static List<GameObject> Morgana = new List<GameObject> ();
	public static List<GameObject> Caitlyn = new List<GameObject> ();
	public static List<GameObject> Lucian = new List<GameObject> ();
	public static List<GameObject> Vayne = new List<GameObject> ();
	public static List<GameObject> Ezreal = new List<GameObject> ();
	public static List<GameObject> Kassadin = new List<GameObject> ();
	public static List<GameObject> Syndra = new List<GameObject> ();
	public static List<GameObject> Darius = new List<GameObject> ();
	public static List<GameObject> Leblanc = new List<GameObject> ();
	public static List<GameObject> Yasuo = new List<GameObject> ();
	public static List<GameObject> Zed = new List<GameObject> ();

	public static List<GameObject> ZedShadow = new List<GameObject> ();
	public static List<GameObject> ZedShadowEffect = new List<GameObject> ();



	/// <summary>
	/// Unity calls this once, before the component's first Update. Without these Clear calls, a
	/// reloaded scene would inherit entries for GameObjects already destroyed with the previous
	/// scene, and those entries compare equal to null in Unity. Every list declared above is
	/// cleared here, though not in declaration order.
	/// </summary>
	void Start () {
		Minions.Clear ();
		GoldLabel.Clear ();
		DamageLabel.Clear ();
		ManaLabel.Clear ();
		Lightnings.Clear ();
		ThreshMelee.Clear ();
		NautilMelee.Clear ();
		GoldParticles.Clear ();
		Annie.Clear ();
		Ash.Clear ();
		Soraka.Clear ();
		Morgana.Clear ();
		Caitlyn.Clear ();
		Lucian.Clear ();
		Vayne.Clear ();
		Ezreal.Clear ();
		Kassadin.Clear ();
		Syndra.Clear ();
		Darius.Clear ();
		Yasuo.Clear ();
		Leblanc.Clear ();
		Zed.Clear ();
		ZedShadow.Clear ();
		Evade_HPPack.Clear ();
		Evade_CooltimePack.Clear ();
		Evade_GoldPack.Clear ();
		GetRestoreHP.Clear ();
		GetCooldown.Clear ();
		ZedShadowEffect.Clear ();
	}
}
