/*
 * Plays the arcade, grab and practice rounds through Play's helpers, one case per rule of the
 * round. Drags catch enemies and taps strike low ones, and each test checks the sounds, HP, mana,
 * combo, score and gold in the dump. Enemies are placed by setting positions after spawning, and
 * round state is seeded through engine and PlayerData statics.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// The arcade, grab and practice rounds, played through the host's scenes.
public class GrabRoundTest
{
	[Theory]
	[InlineData("blitz", "sfx GrabStart")]
	[InlineData("thresh", "sfx Thresh_GrabStart")]
	[InlineData("nautilus", "sfx Nautil_GrabStart")]
	public void DragOnAnEnemyCatchesAndKillsIt(string character, string sound)
	{
		// The drag from (0,-3) to (0,6) ends right on the minion.
		GameObject minion = Play.OneEnemy("arcade", 0, 6, character: character);
		string screen = Play.Input("drag 0 -3 0 6; wait 1.5; show");
		Assert.Contains(sound, screen);
		Assert.False(minion.activeSelf);
		// A catch on a minion gives 4 score, 1 gold and one combo, and costs no mana.
		Assert.Contains("Score: 4", screen);
		Assert.Contains("Gold: 1", screen);
		Assert.Contains("Label_Gold(Clone): +1", screen);
		Assert.Contains("Combo: 1 combo", screen);
		Assert.Contains("Mana: 3/3", screen);
	}

	[Theory]
	[InlineData("arcade", "Mana: 2/3")]
	[InlineData("arcade_practice", "Mana: 3/3")]
	public void MissResetsComboAndCostsManaOutsidePractice(string scene, string mana)
	{
		// The enemy sits at (6,20), well off the drag's line, so the drag misses.
		Play.OneEnemy(scene, 6, 20);
		// Combo and grade are preset so that their reset to zero is visible.
		GameEngine.Combo = 2;
		GameEngine.grade = 1;
		string screen = Play.Input("drag 0 -3 -6 8; wait 1.5; show");
		Assert.Contains("Combo: 0 combo, grade 0", screen);
		Assert.Contains(mana, screen);
	}

	[Fact]
	public void WithoutManaTheDragShowsTheWarning()
	{
		Play.OneEnemy("arcade", 6, 20);
		GameEngine.Mana = 0;
		string screen = Play.Input("drag 0 -3 -6 8; wait 0.5; show");
		Assert.Contains("sfx Warning", screen);
		// The warning label shows entry 28 of the first string table.
		Assert.Contains("NotEnoughMana: " + Global.Strings[0][28], screen);
		Assert.DoesNotContain("sfx GrabStart", screen);
	}

	[Theory]
	[InlineData("blitz", "sfx LightningSound")]
	[InlineData("thresh", "sfx Thresh_Attack")]
	[InlineData("nautilus", "sfx Nautil_Attack")]
	public void TapLowOnTheFieldStrikesAndKillsAMinion(string character, string sound)
	{
		GameObject minion = Play.OneEnemy("arcade", 2, -6, character: character);
		// The tap lands 0.5 below the minion and still hits it.
		string screen = Play.Input("tap 2 -6.5; wait 0.3; show");
		Assert.Contains(sound, screen);
		Assert.False(minion.activeSelf);
		Assert.Contains("Mana: 3/3", screen);
		// A tap on empty ground costs one mana.
		Assert.Contains("Mana: 2/3", Play.Input("tap -6 -6; wait 0.3; show"));
	}

	[Fact]
	public void HeroTakesThreeStrikesAndThreshKnocksBack()
	{
		GameObject hero = Play.OneEnemy("arcade", 2, -6, "Annie");
		for (int hit = 1; hit <= 3; hit++)
		{
			Assert.True(hero.activeSelf);
			// The hero is put back under the tap before each strike, so all three land on it.
			hero.transform.position = new Vector3(2, -6, -6);
			Play.Input("tap 2 -6; wait 0.3");
		}
		Assert.False(hero.activeSelf);

		hero = Play.OneEnemy("arcade", 2, -6, "Annie", "thresh");
		Play.Input("tap 2 -6; wait 0.05");
		// Within 0.05 s, Thresh's strike pushes the hero up past y -5.
		Assert.True(hero.transform.position.y > -5);
	}

	[Fact]
	public void EnemiesAtTheLineCostHpUntilTheRoundEndsOnce()
	{
		// A minion at y -9 reaches the line and costs one HP in half a second.
		Play.OneEnemy("arcade", 0, -9);
		PlayerData.Gold = 50;
		PlayerData.ArcadeBestScore = 1;
		GameEngine.Score = 7;
		GameEngine.Gold = 5;
		Assert.Contains("HP: 2/3", Play.Input("wait 0.5; show"));
		GameObject engine = GameObject.Find("GameEngine");
		// The two calls that follow empty the HP and end the round; after that a drag starts no
		// grab.
		engine.GetComponent<GameEngine>().Damaged(3);
		engine.GetComponent<GameEngine>().Damaged(3);
		string screen = Play.Input("drag 0 -3 0 8; wait 0.5; show");
		Assert.DoesNotContain("sfx GrabStart", screen);
		Assert.Contains("Result: Game over: score 7, gold 5", screen);
		// The stored 50 gold plus the round's 5 gives 55, so the gold is added once, and the score
		// of 7 beats the best of 1.
		Assert.Equal(55, PlayerData.Gold);
		// The prefs file holds exactly these two lines.
		Assert.Equal(new[] { "Gold=55", "ArcadeBestScore=7" }, System.IO.File.ReadAllLines(Play.Prefs));
	}

	[Fact]
	public void PracticeKeepsNoHpGoldOrScoreButCountsTheField()
	{
		Play.OneEnemy("arcade_practice", 0, 6);
		// In practice a catch gives no score or gold, but the minion still leaves the count.
		string screen = Play.Input("drag 0 -3 0 6; wait 1.5; show");
		Assert.Contains("Score: 0", screen);
		Assert.Contains("Gold: 0", screen);
		Assert.Equal(0, GameEngine.nCurrentMinion);
		// A minion at the line costs no HP in practice.
		Play.OneEnemy("arcade_practice", 0, -9);
		Assert.Contains("HP: 3/3", Play.Input("wait 0.5; show"));
		Assert.Equal(0, GameEngine.nCurrentMinion);
	}

	[Fact]
	public void GrabModePlaysHeroesThatCostOneHp()
	{
		// Loaded without OneEnemy, so the pool spawns freely.
		Play.Load("grab");
		string screen = Play.Input("wait 1.1; show");
		Assert.DoesNotContain("Minion", screen);
		// After 1.1 s the dump lists no Minion but a clone on layer 9.
		Assert.Contains("(Clone) 9 ", screen);
		// That hero, moved onto the line, costs one HP.
		Engine.Active.First(o => o.layer == 9 && o.name.EndsWith("(Clone)")).transform.position = new Vector3(0, -9, -9);
		Assert.Contains("HP: 2/3", Play.Input("wait 0.3; show"));
	}
}
