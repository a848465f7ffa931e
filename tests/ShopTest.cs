/*
 * Checks the upgrade shop: prices, levels, buttons and gold on the character tabs and the Dodge
 * tab, and how purchases are saved. Each test loads the shop over a prefs file seeded with saved
 * lines, clicks buttons by name with host commands, then checks the dump, the statics and the file
 * itself. The last test reloads over the same file to show that purchases carry into a new shop
 * and into the arcade round.
 */
using System.IO;
using UnityEngine;
using Xunit;

// The upgrade shop, and the progress it keeps across runs.
public class ShopTest
{
	/// <summary>
	/// Loads the shop over the saved lines and gives it 0.1 s before the dump.
	/// </summary>
	static string OpenShop(string saved)
	{
		Play.Load("shop", saved: saved);
		return Play.Input("wait 0.1; show");
	}

	/// <summary>
	/// An upgrade counts as buyable when its UIButton is enabled.
	/// </summary>
	static bool Buyable(string name) => GameObject.Find(name).GetComponent<UIButton>().enabled;

	[Fact]
	public void ShopOpensOnBlitzWithLevelZeroPricesAndGold()
	{
		string screen = OpenShop("Gold=1000");
		foreach (string stat in new[] { "HP", "Mana", "ManaRegen", "GrabSpeed" })
		{
			Assert.Contains("Page_Blitz/" + stat + "_Level: Lv.0", screen);
			Assert.Contains(stat + "_Upgrade/Label_Cost: 100", screen);
			Assert.True(Buyable(stat + "_Upgrade"));
		}
		// The leading newline stops DodgeGold from matching.
		Assert.Contains("\nGold: 1000", screen);
	}

	[Fact]
	public void BuyingSpendsGoldRaisesTheLevelAndSavesBoth()
	{
		// The first command comes before any frame: loading has already read the saved gold and set the prices.
		Play.Load("shop", saved: "Gold=1000\nThresh_HP_Level=4");
		string screen = Play.Input("click HP_Upgrade; show");
		Assert.Contains("\nGold: 900", screen);
		Assert.Contains("Page_Blitz/HP_Level: Lv.1", screen);
		// Prices follow level + 1 times 100: level 0 costs 100, level 1 costs 200 and Thresh's
		// level 4 below costs 500.
		Assert.Contains("HP_Upgrade/Label_Cost: 200", screen);
		// The saved lines keep their order, and the new level is added after them.
		Assert.Equal(new[] { "Gold=900", "Thresh_HP_Level=4", "HP_Level=1" }, File.ReadAllLines(Play.Prefs));

		screen = Play.Input("click ThreshTab; show");
		Assert.Contains("Page_Thresh/HP_Level: Lv.4", screen);
		Assert.Contains("HP_Upgrade/Label_Cost: 500", screen);
		// Opening a tab hides the other character pages.
		Assert.DoesNotContain("Page_Blitz", screen);
		Assert.Contains("Page_Nautilus/HP_Level: Lv.0", Play.Input("click NautilusTab; show"));
	}

	[Fact]
	public void ShortGoldDisablesAButtonAndLevelTenShowsMax()
	{
		string screen = OpenShop("Gold=150\nMana_Level=10");
		// At level 10 the price label shows entry 46 of the first string table.
		Assert.Contains("Mana_Upgrade/Label_Cost: " + Global.Strings[0][46], screen);
		Assert.False(Buyable("Mana_Upgrade"));
		// The first HP click leaves 50 of the 150 gold, short of the next 200, and the maxed Mana
		// click changes nothing.
		Play.Input("click HP_Upgrade; click HP_Upgrade; click Mana_Upgrade");
		Assert.False(Buyable("HP_Upgrade"));
		Assert.Equal(50, PlayerData.Gold);
		Assert.Equal(1, Upgrade.HP_Level);
		Assert.Equal(10, Upgrade.Mana_Level);
	}

	[Fact]
	public void DodgeTabShowsAndBuysTheDodgeUpgrades()
	{
		OpenShop("Gold=1000");
		string screen = Play.Input("click DodgeTab; show");
		Assert.Contains("DodgeHP_Upgrade/Label_Buy: 300", screen);
		Assert.Contains("DodgeSpeed_Upgrade/Label_Buy: 500", screen);
		Assert.Contains("DodgeCooltime_Upgrade/Label_Buy: 700", screen);
		Assert.Contains("Page_Dodge/DodgeSpeed_Level: Lv.0", screen);
		Assert.Contains("Page_Dodge/DodgeHP_Stat: " + Global.Strings[0][51] + "0[-]", screen);
		Assert.Contains("DodgeGold: 1000", screen);

		screen = Play.Input("click DodgeSpeed_Upgrade; show");
		Assert.Contains("Page_Dodge/DodgeSpeed_Level: Lv.1", screen);
		Assert.Contains("DodgeSpeed_Upgrade/Label_Buy: 1000", screen);
		// One level of dodge speed shows as 3%.
		Assert.Contains("Page_Dodge/DodgeSpeed_Stat: " + Global.Strings[0][52] + "3%[-]", screen);
		Assert.Contains("DodgeGold: 500", screen);
		// The 500 gold left is short of the 700 cooltime price.
		Assert.False(Buyable("DodgeCooltime_Upgrade"));
	}

	[Fact]
	public void ProgressOutlivesARestartAndReachesTheRound()
	{
		OpenShop("Gold=1000");
		Play.Input("click HP_Upgrade; click GrabSpeed_Upgrade; click GrabSpeed_Upgrade");
		// keepPrefs reuses the same file while Load zeroes the statics, so the levels and gold
		// shown next are read back from the file.
		Play.Load("shop", keepPrefs: true);
		string screen = Play.Input("wait 0.1; show");
		// 100 for HP, then 100 and 200 for two grab speed levels, leave 600 of 1000.
		Assert.Contains("\nGold: 600", screen);
		Assert.Contains("Page_Blitz/GrabSpeed_Level: Lv.2", screen);

		Play.Load("arcade", keepPrefs: true);
		// One HP level raises the round's HP from 3 to 4.
		Assert.Contains("HP: 4/4", Play.Input("wait 0.1; show"));
		Assert.Equal(46, Player.GrabSpeed);
	}
}
