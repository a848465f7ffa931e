using System.IO;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

// The evade round: the user steers a dodging hero while the AI grabber throws at it.
public class EvadeRoundTest
{
	static GameObject Hero => GameObject.Find("Hero");
	static readonly Regex Packs = new Regex(@"Evade_\w+\(Clone\) ");
	static float Hp => Play.Spawned("Evade_Player_HPBar").GetComponent<UIProgressBar>().value;

	// Lets the AI's throws pass through the hero.
	static void Untouchable() => Hero.GetComponent<PlayerController>().Invincibility = true;

	[Fact]
	public void HeroStartsOnTopDrainsHpAndWalksByStickInAnyDirection()
	{
		Play.Load("evade");
		string screen = Play.Input("wait 1; show");
		Assert.Contains("Hero 9 (0.00, 16.50)", screen);
		Assert.Contains("Evade_Player_HPBar(Clone): 0.90", screen);
		Play.Input("stick 0 -1; wait 1");
		Assert.Equal(0, Hero.transform.position.x);
		Assert.Equal(11.6f, Hero.transform.position.y, 3);
		Play.Input("stick -1 0; wait 1");
		Assert.Equal(-4.9f, Hero.transform.position.x, 3);
	}

	[Fact]
	public void ByPressATapSetsTheTargetAndTheHeroWalksThere()
	{
		Play.Load("evade", press: true);
		Assert.Contains("MoveArrow(Clone) 0 (3.00, 10.00)", Play.Input("wait 0.1; tap 3 10; show"));
		Play.Input("wait 1.5");
		Assert.Equal(new Vector3(3, 10, 0), Hero.transform.position);
	}

	[Theory]
	[InlineData("blitz", "sfx GrabStart", "Evade_BestTime_Blitz=")]
	[InlineData("thresh", "sfx Thresh_GrabStart", "Evade_BestTime_Thresh=")]
	[InlineData("nautilus", "sfx Nautil_GrabStart", "Evade_BestTime_Nautil=")]
	public void AGrabberThrowsAfterThreeSecondsAndACatchEndsTheRound(string character, string sound, string record)
	{
		Play.Load("evade", character);
		Assert.DoesNotContain(sound, Play.Input("stick 0 -1; wait 1; stick off; wait 1.9"));
		string screen = Play.Input("wait 4; show");
		Assert.Contains(sound, screen);
		Assert.Contains("Result: Game over", screen);
		Assert.InRange(Hero.transform.position.y, -11, -9);
		Assert.Contains(File.ReadAllLines(Play.Prefs), line => line.StartsWith(record));
	}

	[Fact]
	public void MissedThrowsComeBackAndFollowEachOther()
	{
		Play.Load("evade", saved: "Evade_HP_Level=10");
		Play.Input("wait 0.1");
		Untouchable();
		string screen = Play.Input("wait 20; show");
		Assert.InRange(screen.Split("sfx GrabStart").Length - 1, 4, 10);
		Assert.DoesNotContain("Result", screen);

		// A throw that follows a return within a few frames still leaves the hand.
		Player grabber = GameObject.Find("Blitzcrank").GetComponent<Player>();
		Assert.True(Play.Until(() => grabber.playerPos.Count < 5, 5));
		grabber.StartGrab();
		Play.Input("wait 0.2");
		Assert.True(grabber.bGrabStart);
	}

	[Fact]
	public void EachThrowAimsAtTheHerosLatestSteps()
	{
		Play.Load("evade");
		Assert.DoesNotContain("Result", Play.Input("wait 2.3; stick 1 0; wait 0.9; stick off; wait 1; show"));
		Assert.Contains("Result", Play.Input("wait 5; show"));
	}

	[Fact]
	public void ThrowDownAndLeftPointsTheHandThatWay()
	{
		Play.Load("evade");
		Play.Input("wait 2");
		Hero.transform.position = new Vector3(-5, -12, 0);
		Play.Input("wait 1.2");
		Assert.Equal(90, GameObject.Find("Blitzcrank").GetComponent<Player>().GrabWeapon.transform.eulerAngles.z, 3);
	}

	[Fact]
	public void HpAtZeroOrTheBottomLineEndsTheRoundAndKeepsTheBestTime()
	{
		Play.Load("evade");
		Play.Input("wait 0.1");
		Untouchable();
		Assert.Contains("Result: Game over", Play.Input("wait 11; show"));
		Assert.InRange(PlayerData.Evade_BestTime_Blitz, 9, 10);

		Play.Load("evade", keepPrefs: true);
		Play.Input("wait 1.5");
		Hero.transform.position = new Vector3(0, -9.5f, 0);
		Assert.Contains("Result: Game over: score 0, gold 0, time 1", Play.Input("wait 0.1; show"));
		Assert.Contains("Evade_BestTime_Blitz=" + PlayerData.Evade_BestTime_Blitz, File.ReadAllLines(Play.Prefs));
	}

	[Fact]
	public void PacksHealPayAndCutCooldownsThenComeBack()
	{
		Play.Load("evade", saved: "bSpirit=1\nSpiritLevel=5");
		Play.Input("wait 0.1");
		Untouchable();
		Play.Input("stick 1 0; key D; stick off; wait 2.9");
		string screen = Play.Input("show");
		Assert.Contains("Label_Cooltime: 3", screen);
		Assert.Single(screen.Split('\n'), l => l.StartsWith("Evade_HP(Clone)"));

		foreach (string pack in new[] { "Evade_HP", "Evade_Gold", "Evade_CoolTime" })
		{
			Hero.transform.position = Play.Spawned(pack).transform.position;
			Play.Input("wait 0.04");
		}
		screen = Play.Input("show");
		Assert.Equal((3.0f + 7) / 10, Hp, 1);
		Assert.Contains("Gold: 15", screen);
		Assert.Contains("Label_Gold(Clone): +15", screen);
		Assert.DoesNotContain("Label_Cooltime", screen);
		Assert.Empty(Packs.Matches(screen));
		Assert.Equal(3, Packs.Matches(Play.Input("wait 3; show")).Count);

		Hero.transform.position = new Vector3(0, -9.5f, 0);
		Play.Input("wait 0.1");
		Assert.Equal(15, PlayerData.Gold);
		Assert.Contains("Gold=15", File.ReadAllLines(Play.Prefs));
	}

	[Theory]
	[InlineData("vayne")]
	[InlineData("ezreal")]
	public void SkillDashesOrBlinksThenCoolsDown(string hero)
	{
		Play.Load("evade", hero: hero);
		Play.Input("wait 0.1; stick 1 0; wait 0.04; stick off; click Skill; wait 0.7");
		Assert.Equal(new Vector3(5.1f, 16.5f, 0), Hero.transform.position);
		Assert.Contains("Label_Cooltime: 5", Play.Input("show"));
		Play.Input("stick -1 0; wait 0.04; click Skill; key D; wait 0.3; stick off");
		Assert.InRange(Hero.transform.position.x, 2, 5);
	}

	[Theory]
	[InlineData("leblanc", "Leblanc_Sigil(Clone)")]
	[InlineData("zed", "Zed_Shadow(Clone)")]
	public void SkillLeavesAMarkThenASecondPressGoesBackOrSwaps(string hero, string mark)
	{
		Play.Load("evade", hero: hero);
		Play.Input("wait 0.1; stick 1 0; wait 0.04; stick off; click Skill");
		Assert.Contains(mark, Play.Input("wait 0.5; show"));
		Play.Input("click Skill; wait 0.1");
		Assert.Equal(new Vector3(hero == "zed" ? 5.1f : 0.1f, 16.5f, 0), Hero.transform.position);
		Assert.Contains("Label_Cooltime", Play.Input("wait 0.1; show"));

		// The key held past the first move makes no second one.
		Play.Load("evade", hero: hero);
		Play.Input("wait 0.1; stick 1 0; wait 0.04; stick off");
		for (int i = 0; i < 25; i++)
		{
			UnityEngine.Input.Keys.Add(KeyCode.D);
			Play.Input("wait 0.02");
		}
		Assert.Contains(mark, Play.Input("show"));
	}

	[Fact]
	public void FlashJumpsFiveUnitsWithAThirtySecondCooldown()
	{
		Play.Load("evade");
		Play.Input("wait 0.1; stick 0 -1; wait 0.04; stick off; click Flash; wait 0.04");
		Assert.Equal(16.5f - 0.2f - 5, Hero.transform.position.y, 3);
		Assert.Contains("Label_FlashCooltime: 30", Play.Input("show"));
		Play.Input("stick 0 -1; key F; stick off");
		Assert.Equal(16.5f - 0.2f - 5, Hero.transform.position.y, 3);
	}

	[Fact]
	public void ZhonyaFreezesTheHeroAndPausesTheThrows()
	{
		Play.Load("evade", saved: "bZhonya=1");
		string screen = Play.Input("wait 2; click Zhonya; stick 1 0; wait 2");
		Assert.Equal(new Vector3(0, 16.5f, 0), Hero.transform.position);
		Assert.DoesNotContain("sfx GrabStart", screen);
		Assert.Contains("sfx Zhonya_Sound", screen);
		Assert.False(Hero.GetComponent<BoxCollider2D>().enabled);
		Play.Input("stick off; wait 0.6");
		Assert.True(Hero.GetComponent<BoxCollider2D>().enabled);
	}

	[Fact]
	public void BansheeShieldTakesOneCatch()
	{
		Play.Load("evade", saved: "bVansh=1");
		Assert.Contains("Banshee(Clone) 0 (0.00, 16.50)", Play.Input("wait 2; show"));
		string screen = Play.Input("wait 2.5; show");
		Assert.Contains("sfx GrabStart", screen);
		Assert.DoesNotContain("Banshee", screen);
		Assert.DoesNotContain("Result", screen);
		Assert.Contains("Result", Play.Input("wait 4; show"));
	}
}
