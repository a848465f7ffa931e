using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

// The jobs of the build issue: the scenes start, and the small scripts do their part in them.
public class EngineJobsTest
{
	[Theory]
	[InlineData("arcade", "Score: 0")]
	[InlineData("grab", "Mana: 3/3")]
	[InlineData("arcade_practice", "HP: 3/3")]
	[InlineData("grab_practice", "Combo: 0 combo, grade 0")]
	[InlineData("evade", "Hero 9 (0.00, 16.50)")]
	[InlineData("shop", "HP_Upgrade/Label_Cost: 100")]
	public void EachSceneStartsAndShowsItsScreen(string scene, string expected)
	{
		string screen = Play.Run(scene, "wait 2; show; quit");
		Assert.StartsWith("time 2.00", screen);
		Assert.Contains(expected, screen);
	}

	[Fact]
	public void AnOptionValueNotInItsListGetsTheUsageLine()
	{
		Assert.Equal(2, Host.Main(new[] { "arcade", "--char", "blitzz" }));
		Assert.Equal(2, Host.Main(new[] { "evade", "--hero", "vayn" }));
	}

	[Fact]
	public void ButtonSoundPlaysOnlyWhileSoundIsOn()
	{
		Play.Load("evade");
		Assert.Contains("sfx Button", Play.Input("wait 0.1; click Skill"));
		Global.isBGM = false;
		Assert.DoesNotContain("sfx Button", Play.Input("wait 0.1; click Skill"));
	}

	[Fact]
	public void FloatingLabelFadesEachTimeItIsShownAndHidesAtTheEnd()
	{
		Play.Load("arcade");
		Play.Input("wait 0.1");
		GameObject gold = Object.Instantiate(Global.GoldUI);
		gold.transform.localPosition = new Vector3(10, 20, 0);
		GameObject warning = GameObject.Find("InGameUI").transform.Find("NotEnoughMana").gameObject;
		warning.SetActive(true);
		Play.Input("wait 0.5");
		Assert.True(gold.activeSelf);
		Assert.InRange(gold.GetComponent<TweenAlpha>().value, 0.4f, 0.6f);
		Assert.Equal(new Vector3(10, 20, 0), gold.transform.localPosition);
		Assert.NotEqual(Vector3.zero, warning.transform.localPosition);
		Play.Input("wait 0.6");
		Assert.False(gold.activeSelf);
		Assert.False(warning.activeSelf);
		gold.SetActive(true);
		Play.Input("wait 0.5");
		Assert.True(gold.activeSelf);
		Assert.InRange(gold.GetComponent<TweenAlpha>().value, 0.4f, 0.6f);
	}

	[Fact]
	public void EffectHidesOneSecondAfterEachActivation()
	{
		Play.Load("arcade");
		Play.Input("wait 0.1");
		GameObject effect = Object.Instantiate(Global.CoinParticle);
		Play.Input("wait 0.6");
		effect.SetActive(false);
		effect.SetActive(true);
		Play.Input("wait 0.6");
		Assert.True(effect.activeSelf);
		Play.Input("wait 0.5");
		Assert.False(effect.activeSelf);
	}

	[Fact]
	public void ObjectPoolListsStartEmptyInEachScene()
	{
		Play.Run("arcade", "wait 3");
		Assert.NotEmpty(ObjectPool.Minions);
		Play.Run("evade", "wait 0.1");
		var lists = typeof(ObjectPool).GetFields().Where(f => f.IsStatic).Select(f => (List<GameObject>)f.GetValue(null));
		Assert.All(lists, Assert.Empty);
	}
}
