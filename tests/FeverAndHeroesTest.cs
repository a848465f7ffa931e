/*
 * Checks combo grades and Fever, the ultimate gauge and its effect for each character, and the
 * moving and field-leaving abilities of heroes. Each test builds a round with a single enemy
 * through Play.OneEnemy, then drives it with host commands and reads the text the "show" command
 * dumps. Some tests also set engine statics or call engine methods directly, to reach a state
 * without playing up to it.
 */
using UnityEngine;
using Xunit;

// Combo, grade, Fever and the ultimate, and the heroes' abilities, in the arcade round.
public class FeverAndHeroesTest
{
	[Fact]
	public void ComboRaisesGradeAndTheTopGradeBringsFever()
	{
		Play.OneEnemy("arcade", 0, 6);
		// Starting at 8 combo, one catch brings the count to 9, which the dump shows as grade 3
		// with the FeverZone up.
		GameEngine.Combo = 8;
		GameEngine.ComboSystem();
		string screen = Play.Input("drag 0 -3 0 6; wait 1.5; show");
		// One kill pays +3 gold here at grade 3, against +1 at combo 1 in GrabRoundTest.
		Assert.Contains("Label_Gold(Clone): +3", screen);
		Assert.Contains("Combo: 9 combo, grade 3", screen);
		Assert.Contains("FeverZone 13", screen);

		// The drag aims away from the field, so it misses; during Fever the miss keeps both the 9
		// combo and all the mana.
		screen = Play.Input("drag 0 -3 -6 8; wait 1.5; show");
		Assert.Contains("Mana: 3/3", screen);
		Assert.Contains("Combo: 9 combo, grade 3", screen);
		// A pooled minion is reactivated by hand, because OneEnemy left the pool maxima at zero.
		GameObject minion = ObjectPool.Minions[0];
		minion.SetActive(true);
		minion.transform.position = new Vector3(0, 5, 5);
		Play.Input("wait 0.5");
		// In half a second it may drift down by at most 0.5 units from y 5.
		Assert.InRange(minion.transform.position.y, 4.5f, 5f);
		// Put on the line at y -6, it goes away within 0.1 s and costs no HP while Fever lasts.
		minion.transform.position = new Vector3(0, -6, -6);
		screen = Play.Input("wait 0.1; show");
		Assert.False(minion.activeSelf);
		Assert.Contains("HP: 3/3", screen);

		// Three more seconds end Fever, and the combo and grade drop back to zero.
		screen = Play.Input("wait 3; show");
		Assert.Contains("Combo: 0 combo, grade 0", screen);
		Assert.DoesNotContain("FeverZone", screen);
	}

	[Theory]
	[InlineData("blitz")]
	[InlineData("thresh")]
	public void CatchesFillTheGaugeThatFiresTheUltimate(string character)
	{
		Play.OneEnemy("arcade", 0, 6, character: character);
		// With the gauge preset to 9, the one catch below fills it and fires the ultimate.
		GameObject.Find("GameEngine").GetComponent<GameEngine>().UltStatus(9);
		Assert.Contains("Ult 15", Play.Input("drag 0 -3 0 6; wait 0.5; show"));
		// The caught minion dies once to the ultimate: one gold, one kill.
		Assert.Equal(1, GameEngine.Gold);
		Assert.Equal(0, GameEngine.nCurrentMinion);
		// A second later the ultimate is over.
		Assert.DoesNotContain("Ult 15", Play.Input("wait 1; show"));
	}

	[Fact]
	public void ThreshsSlowWearsOffAfterASecondHit()
	{
		GameObject hero = Play.OneEnemy("arcade", 2, 12, "Annie", "thresh");
		GameEngine engine = GameObject.Find("GameEngine").GetComponent<GameEngine>();
		// Two ultimates 1.5 s apart hit the hero twice; 7 s on it must again move 0.5 to 5 units
		// in half a second.
		engine.UltStatus(10);
		Play.Input("wait 1.5");
		engine.UltStatus(10);
		Play.Input("wait 7");
		Vector3 last = hero.transform.position;
		Play.Input("wait 0.5");
		Assert.InRange((hero.transform.position - last).magnitude, 0.5f, 5);
	}

	[Theory]
	[InlineData("blitz", null)]
	[InlineData("thresh", "Slow_Effect")]
	[InlineData("nautilus", "Restrict_Effect")]
	public void UltimateHurtsSlowsOrHoldsEnemies(string character, string effect)
	{
		GameObject hero = Play.OneEnemy("arcade", 2, 12, "Annie", character);
		GameObject.Find("GameEngine").GetComponent<GameEngine>().UltStatus(10);
		Play.Input("wait 0.1");
		// A hero takes three hits, so one ultimate leaves its bar at 2/3, checked to 3 decimals.
		Assert.Equal(2f / 3, Play.Spawned("HpBar").GetComponent<UIProgressBar>().value, 3);
		// Blitz's row passes null, so only the damage is checked for it.
		if (effect != null)
			Assert.True(hero.transform.Find(effect).gameObject.activeSelf);
	}

	[Theory]
	[InlineData("Caitlyn", 0.3f)]
	[InlineData("Vayne", 0.3f)]
	[InlineData("Ezreal", 5f)]
	public void DashersAndBlinkersMoveFarInAFrame(string name, float step)
	{
		GameObject hero = Play.OneEnemy("arcade", 0, 18, name);
		Vector3 last = hero.transform.position;
		// Polls every 0.02 s for up to 4 s, and passes once a single poll sees a jump over the
		// step: 0.3 for the dashers, 5 for Ezreal's blink.
		Assert.True(Play.Until(() =>
		{
			float moved = (hero.transform.position - last).magnitude;
			last = hero.transform.position;
			return moved > step;
		}, 4));
	}

	[Theory]
	[InlineData("Leblanc", "Leblanc_Sigil(Clone)")]
	[InlineData("Zed", "Zed_Shadow(Clone)")]
	[InlineData("Yasuo", "WindWall(Clone)")]
	public void HeroesLeaveTheirAbilityOnTheField(string name, string ability)
	{
		Play.OneEnemy("arcade", 0, 18, name);
		Assert.True(Play.Until(() => Play.Input("show").Contains(ability), 4));
	}

	[Fact]
	public void LeblancLeavesANewSigilOnEachCast()
	{
		Play.OneEnemy("arcade", 0, 18, "Leblanc");
		bool had = false;
		int sigils = 0;
		// Counts only the moments a sigil appears after none was found, so one sigil that stays is
		// counted once; three must appear within 12 s.
		Assert.True(Play.Until(() =>
		{
			bool has = GameObject.Find("Leblanc_Sigil(Clone)") != null;
			if (has && !had) sigils++;
			had = has;
			return sigils == 3;
		}, 12));
	}

	[Fact]
	public void MorganasShieldBreaksOneCatch()
	{
		GameObject morgana = Play.OneEnemy("grab", 0, 18, "Morgana");
		Assert.True(Play.Until(() => morgana.GetComponent<Enemy>().bShield, 5));
		Assert.Contains("BlackShield 0", Play.Input("show"));
		// Morgana is placed under the drag once her shield is up; the catch takes the shield
		// instead, so she stays active and nothing is scored.
		morgana.transform.position = new Vector3(0, 2, 2);
		Play.Input("drag 0 -3 0 2; wait 1");
		Assert.True(morgana.activeSelf);
		Assert.False(morgana.GetComponent<Enemy>().bShield);
		Assert.Equal(0, GameEngine.Score);
	}
}
