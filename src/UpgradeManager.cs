/*
 * Runs an in-game upgrade shop. It spends PlayerData.Gold to raise per-stat levels held in
 * Upgrade, reprices each item as base cost times (level + 1), pushes some new values into
 * GameEngine and writes gold and levels to PlayerPrefs. Start and ShopTab pick one of the panels
 * in Rune_Scorll by nShopTab, show only that panel, highlight the matching tab button and rebind
 * the private widget fields to that panel, so the four stat upgrade methods and UpgradeStatus act
 * on the visible panel. Each upgrade method ends by calling UpgradeStatus, or DodgeUpgradeStatus
 * for the evade upgrades, which enables or disables every buy button by gold and a level of 10 and
 * rewrites its labels. Prices live in static fields, and the panel prices are overwritten on each
 * tab switch.
 */
using UnityEngine;


/// <summary>
/// One MonoBehaviour drives both the per-tab stat shop and the separate evade shop. The evade part
/// reads only static fields and fixed array slots, so it behaves the same whichever tab is open.
/// </summary>
public class UpgradeManager : MonoBehaviour
{

	//-------------
	UIButton Button_HP_Upgrade;
	UIButton Button_Mana_Upgrade;
	UIButton Button_ManaRegen_Upgrade;
	UIButton Button_GrabSpeed_Upgrade;
	
	UILabel txt_HP_Level;
	UILabel txt_Mana_Level;
	UILabel txt_ManaRegen_Level;
	UILabel txt_GrabSpeed_Level;
	UILabel txt_HP_Stat;
	UILabel txt_Mana_Stat;
	UILabel txt_ManaRegen_Stat;
	UILabel txt_GrabSpeed_Stat;
	

	/// <summary>
	/// Shared gold readouts: UpgradeStatus refreshes txt_Gold and DodgeUpgradeStatus refreshes
	/// txt_DodgeUpgradeGold.
	/// </summary>
	public UILabel txt_Gold;
	public UILabel txt_DodgeUpgradeGold;

	/// <summary>
	/// Per-level gains for the four panel upgrades. ShopTab resets them to these same values on
	/// every recognised tab. The upgrade methods and the stat labels multiply them by the current
	/// level, so Mana_Increase 10 at level 3 shows a bonus of 30.
	/// </summary>
	public static int HP_Increase = 1;
	public static int Mana_Increase = 10;
	public static float ManaRegen_Increase = 0.2f;
	public static int GrabSpeed_Increase = 3;

	/// <summary>
	/// Per-level gains for the three evade upgrades, used only for the Item_Description texts.
	/// Speed and cooldown are fractions that DodgeUpgradeStatus scales by 100 to show as
	/// percentages, so 0.04 at level 5 shows about 20%.
	/// </summary>
	public static int Dodge_HP_Increase = 3;
	public static float Speed_Increase = 0.03f;
	public static float CoolTime_Decrease = 0.04f;
	
	/// <summary>
	/// Next prices of the evade upgrades, set in Start and after each purchase as base times (level
	/// + 1). They do not depend on nShopTab.
	/// </summary>
	public static int Dodge_HP_Cost;
	public static int Speed_Cost;
	public static int Cooltime_Cost;
	
	
	/// <summary>
	/// Next prices of the four panel upgrades for the current tab only. ShopTab recomputes them
	/// from that tab's level set, so after a switch they no longer describe the previous tab.
	/// </summary>
	public static int HP_Cost;
	public static int Mana_Cost;
	public static int ManaRegen_Cost;
	public static int GrabSpeed_Cost;
	

	/// <summary>
	/// Index of the active tab: 0 for BlitzTab, 1 for ThreshTab, 2 for NautilusTab. It selects the
	/// panel in Rune_Scorll, the highlighted entry in ShopTabButtons and which Upgrade level set
	/// every branch reads and writes. A value outside 0 to 2 matches no branch in the upgrade
	/// methods.
	/// </summary>
	int nShopTab = 0;

	/// <summary>
	/// Base prices, with a price of base * (level + 1). A stat at level 0 costs 100 and at level 4
	/// costs 500, so each purchase raises the price by one base.
	/// </summary>
	int HP_BaseCost = 100;
	int Mana_BaseCost = 100;
	int ManaRegen_BaseCost = 100;
	int GrabSpeed_BaseCost = 100;
	
	
	/// <summary>
	/// Evade base prices, priced the same way: Cooltime at level 2 costs 700 * 3 = 2100.
	/// </summary>
	int Dodge_HP_BaseCost = 300;
	int Speed_BaseCost = 500;
	int Cooltime_BaseCost = 700;
	
	
	/// <summary>
	/// One panel per tab, indexed by nShopTab, each carrying an UpgradTabButtons component that
	/// supplies the buttons and labels. The array needs at least three entries because ShopTab can
	/// select index 2.
	/// </summary>
	public GameObject[] Rune_Scorll;
	
	/// <summary>
	/// Tab buttons indexed like Rune_Scorll. The entry at nShopTab gets the selected sprite and all
	/// others the unselected one.
	/// </summary>
	public UIButton[] ShopTabButtons;
	
	/// <summary>
	/// Evade buy buttons and their texts sit at fixed indices: 0 for HP, 1 for speed, 2 for
	/// cooldown. Each of these three arrays needs at least three entries.
	/// </summary>
	public UIButton[] DodgeUpgrade;
	public UILabel[] Item_Description;
	public UILabel[] Item_Level;
	
	
	/// <summary>
	/// Brings the shop up on tab 0. It loads player data, prices every upgrade from the unprefixed
	/// and Evade_ levels, shows panel nShopTab, binds its widgets, marks its tab button and
	/// refreshes the panel. The evade rows are drawn separately by DodgeUpgradeStatus.
	/// </summary>
	void Start ()
	{
		// Load is called before any price is derived from Upgrade levels or compared with gold
		// below.
		PlayerData.Load();

		// Tab 0 prices use the unprefixed level set, matching the nShopTab 0 branches elsewhere;
		// HP_Level 2 gives 100 * 3 = 300.
		HP_Cost = HP_BaseCost * (Upgrade.HP_Level + 1);
		Mana_Cost = Mana_BaseCost * (Upgrade.Mana_Level + 1);
		ManaRegen_Cost = ManaRegen_BaseCost * (Upgrade.ManaRegen_Level + 1);
		GrabSpeed_Cost = GrabSpeed_BaseCost * (Upgrade.GrabSpeed_Level + 1);
		
		// Evade prices come from the Evade_ levels and do not change when the tab changes.
		Dodge_HP_Cost = Dodge_HP_BaseCost * (Upgrade.Evade_HP_Level + 1);
		Speed_Cost = Speed_BaseCost * (Upgrade.Evade_Speed_Level + 1);
		Cooltime_Cost = Cooltime_BaseCost * (Upgrade.Evade_Cooltime_Level + 1);
		
		
		
		// Hide every panel first, then show only the selected one; without the hide step, several
		// panels would be visible at once.
		for(int i = 0; i < Rune_Scorll.Length; ++i)
			Rune_Scorll[i].SetActive(false);
		
		Rune_Scorll[nShopTab].SetActive(true);
		
		
		// Copy the active panel's widgets into the private fields so UpgradeStatus writes to the
		// visible panel. GetComponent is looked up again for each field, and a panel lacking
		// UpgradTabButtons throws here.
		Button_HP_Upgrade = Rune_Scorll[nShopTab].GetComponent<UpgradTabButtons>().Button_HP_Upgrade;
		Button_Mana_Upgrade = Rune_Scorll[nShopTab].GetComponent<UpgradTabButtons>().Button_Mana_Upgrade;
		Button_ManaRegen_Upgrade = Rune_Scorll[nShopTab].GetComponent<UpgradTabButtons>().Button_ManaRegen_Upgrade;
		Button_GrabSpeed_Upgrade = Rune_Scorll[nShopTab].GetComponent<UpgradTabButtons>().Button_GrabSpeed_Upgrade;
		txt_HP_Level = Rune_Scorll[nShopTab].GetComponent<UpgradTabButtons>().txt_HP_Level;
		txt_Mana_Level = Rune_Scorll[nShopTab].GetComponent<UpgradTabButtons>().txt_Mana_Level;
		txt_ManaRegen_Level = Rune_Scorll[nShopTab].GetComponent<UpgradTabButtons>().txt_ManaRegen_Level;
		txt_GrabSpeed_Level = Rune_Scorll[nShopTab].GetComponent<UpgradTabButtons>().txt_GrabSpeed_Level;
		
		// The stat labels are rebound too, so the bonus texts in UpgradeStatus land on the same
		// panel as its buttons.
		txt_HP_Stat = Rune_Scorll[nShopTab].GetComponent<UpgradTabButtons>().txt_HP_Stat;
		txt_Mana_Stat = Rune_Scorll[nShopTab].GetComponent<UpgradTabButtons>().txt_Mana_Stat;
		txt_ManaRegen_Stat = Rune_Scorll[nShopTab].GetComponent<UpgradTabButtons>().txt_ManaRegen_Stat;
		txt_GrabSpeed_Stat = Rune_Scorll[nShopTab].GetComponent<UpgradTabButtons>().txt_GrabSpeed_Stat;
		
		
				// 버튼 스프라이트 변경
		for(int i = 0; i < ShopTabButtons.Length; ++i)
		{
			// Every tab button gets the unselected sprite for its current sprite and all four
			// UIButton states, so a hover or press cannot bring back an old look. The active
			// button is then overwritten below.
			ShopTabButtons[i].GetComponent<UISprite>().spriteName = "Tab_Unselect";			// default sprite
			ShopTabButtons[i].normalSprite = "Tab_Unselect";
			ShopTabButtons[i].hoverSprite = "Tab_Unselect";				// sprite when the mouse hovers over the button
			ShopTabButtons[i].pressedSprite = "Tab_Unselect";
			ShopTabButtons[i].disabledSprite  = "Tab_Unselect";
		}
		
		// Overwriting after the reset loop is what leaves exactly one tab highlighted.
		ShopTabButtons[nShopTab].GetComponent<UISprite>().spriteName = "SelectTab";			// default sprite
		ShopTabButtons[nShopTab].normalSprite = "SelectTab";
		ShopTabButtons[nShopTab].hoverSprite = "SelectTab";				// sprite when the mouse hovers over the button
		ShopTabButtons[nShopTab].pressedSprite = "SelectTab";
		ShopTabButtons[nShopTab].disabledSprite  = "SelectTab";
		
		
		// Refreshes enable state, cost labels, levels and stat texts of the panel just bound; it
		// needs the widget fields set above.
		UpgradeStatus();
	}
	
	//---------------
	
	public void ShopTab(GameObject pressed)
	{
		// Chooses the tab from the pressed object's name. Each case sets nShopTab, resets the four
		// Increase values and reprices the four panel upgrades from that tab's own level set. A
		// name matching no case changes nothing here, but the code below still redraws the current
		// panel.
		switch(pressed.gameObject.name)
		{
		case "BlitzTab":
				nShopTab = 0;
				
				HP_Increase = 1;
				Mana_Increase = 10;
				ManaRegen_Increase = 0.2f;
				GrabSpeed_Increase = 3;
		
				// Tab 0 prices come from the unprefixed levels; Mana_Level 4 gives 100 * 5 = 500.
				HP_Cost = HP_BaseCost * (Upgrade.HP_Level + 1);
				Mana_Cost = Mana_BaseCost * (Upgrade.Mana_Level + 1);
				ManaRegen_Cost = ManaRegen_BaseCost * (Upgrade.ManaRegen_Level + 1);
				GrabSpeed_Cost = GrabSpeed_BaseCost * (Upgrade.GrabSpeed_Level + 1);
			break;
			
		case "ThreshTab":
				nShopTab = 1;
				
				HP_Increase = 1;
				Mana_Increase = 10;
				ManaRegen_Increase = 0.2f;
				GrabSpeed_Increase = 3;
		
				// Tab 1 prices read the Thresh_ level set; Thresh_GrabSpeed_Level 0 gives 100.
				HP_Cost = HP_BaseCost * (Upgrade.Thresh_HP_Level + 1);
				Mana_Cost = Mana_BaseCost * (Upgrade.Thresh_Mana_Level + 1);
				ManaRegen_Cost = ManaRegen_BaseCost * (Upgrade.Thresh_ManaRegen_Level + 1);
				GrabSpeed_Cost = GrabSpeed_BaseCost * (Upgrade.Thresh_GrabSpeed_Level + 1);
			break;
			
		case "NautilusTab":
				nShopTab = 2;
			
				HP_Increase = 1;
				Mana_Increase = 10;
				ManaRegen_Increase = 0.2f;
				GrabSpeed_Increase = 3;
		
				// Tab 2 prices read the Nautil_ level set, with the same base prices as the other
				// tabs.
				HP_Cost = HP_BaseCost * (Upgrade.Nautil_HP_Level + 1);
				Mana_Cost = Mana_BaseCost * (Upgrade.Nautil_Mana_Level + 1);
				ManaRegen_Cost = ManaRegen_BaseCost * (Upgrade.Nautil_ManaRegen_Level + 1);
				GrabSpeed_Cost = GrabSpeed_BaseCost * (Upgrade.Nautil_GrabSpeed_Level + 1);
			break;
		}
		
		// Same hide-all then show-one step as Start, now for the new index.
		for(int i = 0; i < Rune_Scorll.Length; ++i)
			Rune_Scorll[i].SetActive(false);
		
		Rune_Scorll[nShopTab].SetActive(true);
			
		// 버튼 스프라이트 변경
		for(int i = 0; i < ShopTabButtons.Length; ++i)
		{
			ShopTabButtons[i].GetComponent<UISprite>().spriteName = "Tab_Unselect";			// default sprite
			ShopTabButtons[i].normalSprite = "Tab_Unselect";
			ShopTabButtons[i].hoverSprite = "Tab_Unselect";				// sprite when the mouse hovers over the button
			ShopTabButtons[i].pressedSprite = "Tab_Unselect";
			ShopTabButtons[i].disabledSprite  = "Tab_Unselect";
		}
		
		ShopTabButtons[nShopTab].GetComponent<UISprite>().spriteName = "SelectTab";			// default sprite
		ShopTabButtons[nShopTab].normalSprite = "SelectTab";
		ShopTabButtons[nShopTab].hoverSprite = "SelectTab";				// sprite when the mouse hovers over the button
		ShopTabButtons[nShopTab].pressedSprite = "SelectTab";
		ShopTabButtons[nShopTab].disabledSprite  = "SelectTab";
		
		// Rebinding must follow the change to nShopTab, otherwise UpgradeStatus below would update
		// the panel that was just hidden.
		Button_HP_Upgrade = Rune_Scorll[nShopTab].GetComponent<UpgradTabButtons>().Button_HP_Upgrade;
		Button_Mana_Upgrade = Rune_Scorll[nShopTab].GetComponent<UpgradTabButtons>().Button_Mana_Upgrade;
		Button_ManaRegen_Upgrade = Rune_Scorll[nShopTab].GetComponent<UpgradTabButtons>().Button_ManaRegen_Upgrade;
		Button_GrabSpeed_Upgrade = Rune_Scorll[nShopTab].GetComponent<UpgradTabButtons>().Button_GrabSpeed_Upgrade;
		txt_HP_Level = Rune_Scorll[nShopTab].GetComponent<UpgradTabButtons>().txt_HP_Level;
		txt_Mana_Level = Rune_Scorll[nShopTab].GetComponent<UpgradTabButtons>().txt_Mana_Level;
		txt_ManaRegen_Level = Rune_Scorll[nShopTab].GetComponent<UpgradTabButtons>().txt_ManaRegen_Level;
		txt_GrabSpeed_Level = Rune_Scorll[nShopTab].GetComponent<UpgradTabButtons>().txt_GrabSpeed_Level;
		
		txt_HP_Stat = Rune_Scorll[nShopTab].GetComponent<UpgradTabButtons>().txt_HP_Stat;
		txt_Mana_Stat = Rune_Scorll[nShopTab].GetComponent<UpgradTabButtons>().txt_Mana_Stat;
		txt_ManaRegen_Stat = Rune_Scorll[nShopTab].GetComponent<UpgradTabButtons>().txt_ManaRegen_Stat;
		txt_GrabSpeed_Stat = Rune_Scorll[nShopTab].GetComponent<UpgradTabButtons>().txt_GrabSpeed_Stat;
		
		// Refresh now that prices and widget fields both match the new tab.
		UpgradeStatus();
	}
	
		//---------------
	public void HP_Upgrade()
	{
		// Buys one HP level for the active tab. Only if gold covers HP_Cost does it subtract the
		// cost, raise that tab's level, reprice, set GameEngine.HP_Max and store gold and level.
		// The level of 10 is not checked here; the limit comes from UpgradeStatus disabling the
		// button. With too little gold only the refresh runs.
		if(nShopTab == 0)
		{
			// Equal amounts pass: gold 300 against a cost of 300 buys the level and leaves 0.
			if(PlayerData.Gold >= HP_Cost)	// 돈이 충분하다면
			{
				PlayerData.Gold -= HP_Cost;						// 돈 차감
				Upgrade.HP_Level++;									// 업글 레벨 +1
				
				// Reprice after the increment: going from level 1 to 2 moves the cost from 200 to
				// 300.
				HP_Cost = HP_BaseCost * (Upgrade.HP_Level + 1);
				// Max HP is 3 plus one per level, so level 4 gives 7. Each tab branch writes the
				// same GameEngine field from its own level.
				GameEngine.HP_Max = 3 + HP_Increase * Upgrade.HP_Level;
				
				// Gold and the new level are both written, under a level key that differs per tab:
				// HP_Level, Thresh_HP_Level or Nautil_HP_Level.
				PlayerPrefs.SetInt ("Gold", PlayerData.Gold);
				PlayerPrefs.SetInt ("HP_Level", Upgrade.HP_Level);
			}
		}
		else if(nShopTab == 1)
		{

				if(PlayerData.Gold >= HP_Cost)	// 돈이 충분하다면
				{
					PlayerData.Gold -= HP_Cost;						// 돈 차감
					Upgrade.Thresh_HP_Level++;									// 업글 레벨 +1
					
					HP_Cost = HP_BaseCost * (Upgrade.Thresh_HP_Level + 1);
					// Tab 1 branch: the same steps applied to Thresh_HP_Level.
					GameEngine.HP_Max = 3 + HP_Increase * Upgrade.Thresh_HP_Level;
					
					PlayerPrefs.SetInt ("Gold", PlayerData.Gold);
					PlayerPrefs.SetInt ("Thresh_HP_Level", Upgrade.Thresh_HP_Level);
				}
		}
		else if(nShopTab == 2)
		{

				if(PlayerData.Gold >= HP_Cost)	// 돈이 충분하다면
				{
					PlayerData.Gold -= HP_Cost;						// 돈 차감
					Upgrade.Nautil_HP_Level++;									// 업글 레벨 +1
					
					HP_Cost = HP_BaseCost * (Upgrade.Nautil_HP_Level + 1);
					GameEngine.HP_Max = 3 + HP_Increase * Upgrade.Nautil_HP_Level;
					
					PlayerPrefs.SetInt ("Gold", PlayerData.Gold);
					PlayerPrefs.SetInt ("Nautil_HP_Level", Upgrade.Nautil_HP_Level);
				}
		}
		
		// The refresh runs whether or not a purchase happened, so button states and the gold label
		// follow current gold.
		UpgradeStatus();
	}
	//---------------
	
	public void Mana_Upgrade()
	{
		// Buys one mana level for the active tab with the same gold check, deduction, repricing
		// and PlayerPrefs writes as HP_Upgrade.
		if(nShopTab == 0)
		{

			if(PlayerData.Gold >= Mana_Cost)	// 돈이 충분하다면
			{
				PlayerData.Gold -= Mana_Cost;						// 돈 차감
				Upgrade.Mana_Level++;									// 업글 레벨 +1
				
				Mana_Cost = Mana_BaseCost * (Upgrade.Mana_Level + 1);
				// GameEngine.Mana becomes 3 plus 10 per level, so level 2 gives 23.
				GameEngine.Mana = 3 + Mana_Increase * Upgrade.Mana_Level;
				
				PlayerPrefs.SetInt ("Gold", PlayerData.Gold);
				PlayerPrefs.SetInt ("Mana_Level", Upgrade.Mana_Level);
			}
		}
		
		else if(nShopTab == 1)
		{

			if(PlayerData.Gold >= Mana_Cost)	// 돈이 충분하다면
			{
				PlayerData.Gold -= Mana_Cost;						// 돈 차감
				Upgrade.Thresh_Mana_Level++;									// 업글 레벨 +1
				
				// The new price uses the tab 1 level, so the next Thresh mana level is priced
				// apart from the other tabs.
				Mana_Cost = Mana_BaseCost * (Upgrade.Thresh_Mana_Level + 1);
				GameEngine.Mana = 3 + Mana_Increase * Upgrade.Thresh_Mana_Level;
				
				PlayerPrefs.SetInt ("Gold", PlayerData.Gold);
				PlayerPrefs.SetInt ("Thresh_Mana_Level", Upgrade.Thresh_Mana_Level);
			}
		}
		else if(nShopTab == 2)
		{

			if(PlayerData.Gold >= Mana_Cost)	// 돈이 충분하다면
			{
				PlayerData.Gold -= Mana_Cost;						// 돈 차감
				Upgrade.Nautil_Mana_Level++;									// 업글 레벨 +1
				
				Mana_Cost = Mana_BaseCost * (Upgrade.Nautil_Mana_Level + 1);
				GameEngine.Mana = 3 + Mana_Increase * Upgrade.Nautil_Mana_Level;
				
				PlayerPrefs.SetInt ("Gold", PlayerData.Gold);
				PlayerPrefs.SetInt ("Nautil_Mana_Level", Upgrade.Nautil_Mana_Level);
			}
		}
		
		UpgradeStatus();
	}
	
	//----------------
	public void ManaRegen_Upgrade()
	{
		// Buys one mana regeneration level. Here the stored stat falls as the level rises, because
		// it is a timer.
		if(nShopTab == 0)
		{
			if(PlayerData.Gold >= ManaRegen_Cost)	// 돈이 충분하다면
			{
				PlayerData.Gold -= ManaRegen_Cost;						// 돈 차감
				Upgrade.ManaRegen_Level++;									// 업글 레벨 +1
				
				ManaRegen_Cost = ManaRegen_BaseCost * (Upgrade.ManaRegen_Level + 1);
				// The timer in seconds is 3 minus 0.2 per level: level 5 gives 2 seconds and level
				// 10 gives 1 second. UpgradeStatus displays the same expression.
				GameEngine.Mana_RegenTimer = 3f - ManaRegen_Increase * Upgrade.ManaRegen_Level;
				
				PlayerPrefs.SetInt ("Gold", PlayerData.Gold);
				PlayerPrefs.SetInt ("ManaRegen_Level", Upgrade.ManaRegen_Level);
			}
		}
			else if(nShopTab == 1)
		{
			if(PlayerData.Gold >= ManaRegen_Cost)	// 돈이 충분하다면
			{
				// Tab 1 branch: the same deduction and timer formula on Thresh_ManaRegen_Level.
				PlayerData.Gold -= ManaRegen_Cost;						// 돈 차감
				Upgrade.Thresh_ManaRegen_Level++;									// 업글 레벨 +1
				
				ManaRegen_Cost = ManaRegen_BaseCost * (Upgrade.Thresh_ManaRegen_Level + 1);
				GameEngine.Mana_RegenTimer = 3f - ManaRegen_Increase * Upgrade.Thresh_ManaRegen_Level;
				
				PlayerPrefs.SetInt ("Gold", PlayerData.Gold);
				PlayerPrefs.SetInt ("Thresh_ManaRegen_Level", Upgrade.Thresh_ManaRegen_Level);
			}
		}
		
		else if(nShopTab == 2)
		{
			if(PlayerData.Gold >= ManaRegen_Cost)	// 돈이 충분하다면
			{
				PlayerData.Gold -= ManaRegen_Cost;						// 돈 차감
				Upgrade.Nautil_ManaRegen_Level++;									// 업글 레벨 +1
				
				ManaRegen_Cost = ManaRegen_BaseCost * (Upgrade.Nautil_ManaRegen_Level + 1);
				GameEngine.Mana_RegenTimer = 3f - ManaRegen_Increase * Upgrade.Nautil_ManaRegen_Level;
				
				PlayerPrefs.SetInt ("Gold", PlayerData.Gold);
				PlayerPrefs.SetInt ("Nautil_ManaRegen_Level", Upgrade.Nautil_ManaRegen_Level);
			}
		}
		
		UpgradeStatus();
	}
	
	//---------------
	public void GrabSpeed_Upgrade()
	{
		// Buys one grab speed level. This method writes no GameEngine value, only the level and
		// gold to PlayerPrefs; the stat text comes from the level in UpgradeStatus.
		if(nShopTab == 0)
		{
			if(PlayerData.Gold >= GrabSpeed_Cost)	// 돈이 충분하다면
			{
				PlayerData.Gold -= GrabSpeed_Cost;						// 돈 차감
				Upgrade.GrabSpeed_Level++;									// 업글 레벨 +1
				
				// Level 3 reprices to 100 * 4 = 400.
				GrabSpeed_Cost = GrabSpeed_BaseCost * (Upgrade.GrabSpeed_Level + 1);
				
				PlayerPrefs.SetInt ("Gold", PlayerData.Gold);
				PlayerPrefs.SetInt ("GrabSpeed_Level", Upgrade.GrabSpeed_Level);
			}
			
		}
		
		else if(nShopTab == 1)
		{

			if(PlayerData.Gold >= GrabSpeed_Cost)	// 돈이 충분하다면
			{
				PlayerData.Gold -= GrabSpeed_Cost;						// 돈 차감
				Upgrade.Thresh_GrabSpeed_Level++;									// 업글 레벨 +1
				
				GrabSpeed_Cost = GrabSpeed_BaseCost * (Upgrade.Thresh_GrabSpeed_Level + 1);
				
				PlayerPrefs.SetInt ("Gold", PlayerData.Gold);
				PlayerPrefs.SetInt ("Thresh_GrabSpeed_Level", Upgrade.Thresh_GrabSpeed_Level);
			}
			
		}
		else if(nShopTab == 2)
		{

			if(PlayerData.Gold >= GrabSpeed_Cost)	// 돈이 충분하다면
			{
				// Tab 2 branch: deducts and saves under Nautil_GrabSpeed_Level.
				PlayerData.Gold -= GrabSpeed_Cost;						// 돈 차감
				Upgrade.Nautil_GrabSpeed_Level++;									// 업글 레벨 +1
				
				GrabSpeed_Cost = GrabSpeed_BaseCost * (Upgrade.Nautil_GrabSpeed_Level + 1);
				
				PlayerPrefs.SetInt ("Gold", PlayerData.Gold);
				PlayerPrefs.SetInt ("Nautil_GrabSpeed_Level", Upgrade.Nautil_GrabSpeed_Level);
			}
			
		}
		// The refresh also disables the button once the new level reaches 10.
		UpgradeStatus();
	}
	
	//---------------
	
	public void UpgradeStatus()
	{
		// Redraws the active panel. For each of the four stats it enables the buy button with the
		// buy sprite when gold covers the cost and the level is not 10, and otherwise disables it
		// with the selected sprite. It then writes the cost, or a fixed string at level 10, plus
		// the level text and the bonus text. The three branches differ only in which Upgrade level
		// set they read, and nothing is drawn for nShopTab outside 0 to 2.
		if(nShopTab == 0)
		{
			// 골드가 소지중인 골드보다 많거나 이미 맥스 레벨이면
			if(PlayerData.Gold < Mana_Cost || Upgrade.Mana_Level == 10)
			{
				// Disabling the UIButton component is what stops purchases past level 10, since
				// the upgrade methods check only gold. All four state sprites are set so the look
				// stays fixed on hover or press.
				Button_Mana_Upgrade.enabled = false;				// 버튼 비활성
				
				Button_Mana_Upgrade.GetComponent<UISprite>().spriteName = "button_costume_selected";			// default sprite
				Button_Mana_Upgrade.normalSprite = "button_costume_selected";
				Button_Mana_Upgrade.disabledSprite = "button_costume_selected";
				Button_Mana_Upgrade.pressedSprite = "button_costume_selected";
				Button_Mana_Upgrade.hoverSprite = "button_costume_selected";				// sprite when the mouse hovers over the button
				
			}
			
			//일단 버튼을 비활성화하면, 버튼을액션스크립트가 작동하지 않아서 버튼을 활성화도록함.
			else if(PlayerData.Gold >= Mana_Cost)
			{
				// When reached, the else-if condition holds whenever the first test failed, so
				// exactly one of the two sprite sets is applied on each call. Re-enabling is
				// needed because a button disabled earlier would otherwise stay off after gold
				// rises.
				Button_Mana_Upgrade.enabled = true;					// 버튼 활성
				
				Button_Mana_Upgrade.GetComponent<UISprite>().spriteName = "button_costume_buy";			// default sprite
				Button_Mana_Upgrade.normalSprite = "button_costume_buy";
				Button_Mana_Upgrade.disabledSprite = "button_costume_buy";
				Button_Mana_Upgrade.pressedSprite = "button_costume_buy";
				Button_Mana_Upgrade.hoverSprite = "button_costume_buy";				// sprite when the mouse hovers over the button
				
			}
				
		
			// The cost label is the child named Label_Cost. If that child is missing, Find returns
			// null and the following call throws.
			if(Upgrade.Mana_Level == 10)	//이미 10단계면 Cost 대신 Max 표시
				Button_Mana_Upgrade.transform.Find("Label_Cost").GetComponent<UILabel>().text = Global.Strings[0][46];
			
			else	// 이미 10단계아니면 Cost 표시
				Button_Mana_Upgrade.transform.Find("Label_Cost").GetComponent<UILabel>().text = Mana_Cost.ToString();
			
			
			
			// The label writes are interleaved with the button blocks, but none depends on
			// another, so their order does not matter.
			txt_HP_Level.text = "Lv."+Upgrade.HP_Level;

			if(PlayerData.Gold < HP_Cost || Upgrade.HP_Level == 10)
			{
				Button_HP_Upgrade.enabled = false;				
				
				Button_HP_Upgrade.GetComponent<UISprite>().spriteName = "button_costume_selected";			// default sprite
				Button_HP_Upgrade.normalSprite = "button_costume_selected";
				Button_HP_Upgrade.disabledSprite = "button_costume_selected";
				Button_HP_Upgrade.pressedSprite = "button_costume_selected";
				Button_HP_Upgrade.hoverSprite = "button_costume_selected";				// sprite when the mouse hovers over the button
				
			}
			else if(PlayerData.Gold >= HP_Cost)
			{
				Button_HP_Upgrade.enabled = true;			
				
				Button_HP_Upgrade.GetComponent<UISprite>().spriteName = "button_costume_buy";			// default sprite
				Button_HP_Upgrade.normalSprite = "button_costume_buy";
				Button_HP_Upgrade.disabledSprite = "button_costume_buy";
				Button_HP_Upgrade.pressedSprite = "button_costume_buy";
				Button_HP_Upgrade.hoverSprite = "button_costume_buy";				// sprite when the mouse hovers over the button
			}
			
			
			if(Upgrade.HP_Level == 10)
				Button_HP_Upgrade.transform.Find("Label_Cost").GetComponent<UILabel>().text = Global.Strings[0][46];
			
			else
				Button_HP_Upgrade.transform.Find("Label_Cost").GetComponent<UILabel>().text = HP_Cost.ToString();
			
			
			txt_Mana_Level.text = "Lv."+Upgrade.Mana_Level;

			if(PlayerData.Gold < ManaRegen_Cost || Upgrade.ManaRegen_Level == 10)	// 골드가 소지중인 골드보다 많거나 이미 맥스 레벨이면
			{
				Button_ManaRegen_Upgrade.enabled = false;		
				
				Button_ManaRegen_Upgrade.GetComponent<UISprite>().spriteName = "button_costume_selected";			// default sprite
				Button_ManaRegen_Upgrade.normalSprite = "button_costume_selected";
				Button_ManaRegen_Upgrade.disabledSprite = "button_costume_selected";
				Button_ManaRegen_Upgrade.pressedSprite = "button_costume_selected";
				Button_ManaRegen_Upgrade.hoverSprite = "button_costume_selected";				// sprite when the mouse hovers over the button
			}
				
			
			else if(PlayerData.Gold >= ManaRegen_Cost)
			{
				Button_ManaRegen_Upgrade.enabled = true;				
				
				Button_ManaRegen_Upgrade.GetComponent<UISprite>().spriteName = "button_costume_buy";			// default sprite
				Button_ManaRegen_Upgrade.normalSprite = "button_costume_buy";
				Button_ManaRegen_Upgrade.disabledSprite = "button_costume_buy";
				Button_ManaRegen_Upgrade.pressedSprite = "button_costume_buy";
				Button_ManaRegen_Upgrade.hoverSprite = "button_costume_buy";				// sprite when the mouse hovers over the button
			}
			
			
			if(Upgrade.ManaRegen_Level == 10)
				Button_ManaRegen_Upgrade.transform.Find("Label_Cost").GetComponent<UILabel>().text = Global.Strings[0][46];
			
			else
				Button_ManaRegen_Upgrade.transform.Find("Label_Cost").GetComponent<UILabel>().text = ManaRegen_Cost.ToString();
			
			
			txt_ManaRegen_Level.text = "Lv."+Upgrade.ManaRegen_Level;

			if(PlayerData.Gold < GrabSpeed_Cost || Upgrade.GrabSpeed_Level == 10)	// 골드가 소지중인 골드보다 많거나 이미 맥스 레벨이면
			{
				Button_GrabSpeed_Upgrade.enabled = false;			
				
				Button_GrabSpeed_Upgrade.GetComponent<UISprite>().spriteName = "button_costume_selected";			// default sprite
				Button_GrabSpeed_Upgrade.normalSprite = "button_costume_selected";
				Button_GrabSpeed_Upgrade.disabledSprite = "button_costume_selected";
				Button_GrabSpeed_Upgrade.pressedSprite = "button_costume_selected";
				Button_GrabSpeed_Upgrade.hoverSprite = "button_costume_selected";				// sprite when the mouse hovers over the button
			}
				
			
			else if(PlayerData.Gold >= GrabSpeed_Cost)
			{
				Button_GrabSpeed_Upgrade.enabled = true;			
				
				Button_GrabSpeed_Upgrade.GetComponent<UISprite>().spriteName = "button_costume_buy";			// default sprite
				Button_GrabSpeed_Upgrade.normalSprite = "button_costume_buy";
				Button_GrabSpeed_Upgrade.disabledSprite = "button_costume_buy";
				Button_GrabSpeed_Upgrade.pressedSprite = "button_costume_buy";
				Button_GrabSpeed_Upgrade.hoverSprite = "button_costume_buy";				// sprite when the mouse hovers over the button
			}
			
			if(Upgrade.GrabSpeed_Level == 10)
				Button_GrabSpeed_Upgrade.transform.Find("Label_Cost").GetComponent<UILabel>().text = Global.Strings[0][46];
			
			else
				Button_GrabSpeed_Upgrade.transform.Find("Label_Cost").GetComponent<UILabel>().text = GrabSpeed_Cost.ToString();
			
			txt_GrabSpeed_Level.text = "Lv."+Upgrade.GrabSpeed_Level;
			
			
			// Bonus texts multiply the per-level gain by the level: HP level 3 shows 3 and grab
			// speed level 3 shows 9. Each text begins with a Global.Strings entry and ends with
			// the NGUI [-] tag, which closes a color run.
			txt_HP_Stat.text = Global.Strings[0][47] + (HP_Increase * Upgrade.HP_Level)+"[-]";
			txt_Mana_Stat.text = Global.Strings[0][48]+ (Mana_Increase * Upgrade.Mana_Level)+"[-]";
			// Shows GameEngine.Mana_Regen, then the timer recomputed from the level inside a color
			// tag; level 2 gives 3 - 0.4 = 2.6 seconds.
			txt_ManaRegen_Stat.text = Global.Strings[0][49]+GameEngine.Mana_Regen+" / [32FF00FF]"+(3f - ManaRegen_Increase * Upgrade.ManaRegen_Level)+"s[-]";
			
			
			txt_GrabSpeed_Stat.text = Global.Strings[0][50]+ (GrabSpeed_Increase * Upgrade.GrabSpeed_Level)+"[-]";
			
			
			// The gold label is refreshed last so it shows any deduction just made.
			txt_Gold.text = PlayerData.Gold.ToString();
		}
		
		
		
		else if(nShopTab == 1)
		{
			// Tab 1 branch: the same logic checked against the Thresh_ levels and the prices
			// ShopTab derived from them.
			if(PlayerData.Gold < Mana_Cost || Upgrade.Thresh_Mana_Level == 10)
			{
				Button_Mana_Upgrade.enabled = false;				// 버튼 비활성
				
				Button_Mana_Upgrade.GetComponent<UISprite>().spriteName = "button_costume_selected";			// default sprite
				Button_Mana_Upgrade.normalSprite = "button_costume_selected";
				Button_Mana_Upgrade.disabledSprite = "button_costume_selected";
				Button_Mana_Upgrade.pressedSprite = "button_costume_selected";
				Button_Mana_Upgrade.hoverSprite = "button_costume_selected";				// sprite when the mouse hovers over the button
				
			}
				
			else if(PlayerData.Gold >= Mana_Cost)
			{
				Button_Mana_Upgrade.enabled = true;					
				
				Button_Mana_Upgrade.GetComponent<UISprite>().spriteName = "button_costume_buy";			// default sprite
				Button_Mana_Upgrade.normalSprite = "button_costume_buy";
				Button_Mana_Upgrade.disabledSprite = "button_costume_buy";
				Button_Mana_Upgrade.pressedSprite = "button_costume_buy";
				Button_Mana_Upgrade.hoverSprite = "button_costume_buy";				// sprite when the mouse hovers over the button
				
			}
				
		
			if(Upgrade.Thresh_Mana_Level == 10)
				Button_Mana_Upgrade.transform.Find("Label_Cost").GetComponent<UILabel>().text = Global.Strings[0][46];
			
			else
				Button_Mana_Upgrade.transform.Find("Label_Cost").GetComponent<UILabel>().text = Mana_Cost.ToString();
			
			
			txt_HP_Level.text = "Lv."+Upgrade.Thresh_HP_Level;

			if(PlayerData.Gold < HP_Cost || Upgrade.Thresh_HP_Level == 10)
			{
				Button_HP_Upgrade.enabled = false;				
				
				Button_HP_Upgrade.GetComponent<UISprite>().spriteName = "button_costume_selected";			// default sprite
				Button_HP_Upgrade.normalSprite = "button_costume_selected";
				Button_HP_Upgrade.disabledSprite = "button_costume_selected";
				Button_HP_Upgrade.pressedSprite = "button_costume_selected";
				Button_HP_Upgrade.hoverSprite = "button_costume_selected";				// sprite when the mouse hovers over the button
				
			}
			else if(PlayerData.Gold >= HP_Cost)
			{
				Button_HP_Upgrade.enabled = true;				
				
				Button_HP_Upgrade.GetComponent<UISprite>().spriteName = "button_costume_buy";			// default sprite
				Button_HP_Upgrade.normalSprite = "button_costume_buy";
				Button_HP_Upgrade.disabledSprite = "button_costume_buy";
				Button_HP_Upgrade.pressedSprite = "button_costume_buy";
				Button_HP_Upgrade.hoverSprite = "button_costume_buy";				// sprite when the mouse hovers over the button
				
			}
			
			if(Upgrade.Thresh_HP_Level == 10)
				Button_HP_Upgrade.transform.Find("Label_Cost").GetComponent<UILabel>().text = Global.Strings[0][46];
			
			else
				Button_HP_Upgrade.transform.Find("Label_Cost").GetComponent<UILabel>().text = HP_Cost.ToString();
			
			
			txt_Mana_Level.text = "Lv."+Upgrade.Thresh_Mana_Level;

			if(PlayerData.Gold < ManaRegen_Cost || Upgrade.Thresh_ManaRegen_Level == 10)
			{
				Button_ManaRegen_Upgrade.enabled = false;				
				
				Button_ManaRegen_Upgrade.GetComponent<UISprite>().spriteName = "button_costume_selected";			// default sprite
				Button_ManaRegen_Upgrade.normalSprite = "button_costume_selected";
				Button_ManaRegen_Upgrade.disabledSprite = "button_costume_selected";
				Button_ManaRegen_Upgrade.pressedSprite = "button_costume_selected";
				Button_ManaRegen_Upgrade.hoverSprite = "button_costume_selected";				// sprite when the mouse hovers over the button
			}
				
			
			else if(PlayerData.Gold >= ManaRegen_Cost)
			{
				Button_ManaRegen_Upgrade.enabled = true;					
				
				Button_ManaRegen_Upgrade.GetComponent<UISprite>().spriteName = "button_costume_buy";			// default sprite
				Button_ManaRegen_Upgrade.normalSprite = "button_costume_buy";
				Button_ManaRegen_Upgrade.disabledSprite = "button_costume_buy";
				Button_ManaRegen_Upgrade.pressedSprite = "button_costume_buy";
				Button_ManaRegen_Upgrade.hoverSprite = "button_costume_buy";				// sprite when the mouse hovers over the button
				
			}
			if(Upgrade.Thresh_ManaRegen_Level == 10)
				Button_ManaRegen_Upgrade.transform.Find("Label_Cost").GetComponent<UILabel>().text = Global.Strings[0][46];
			
			else
				Button_ManaRegen_Upgrade.transform.Find("Label_Cost").GetComponent<UILabel>().text = ManaRegen_Cost.ToString();
			
			
			txt_ManaRegen_Level.text = "Lv."+Upgrade.Thresh_ManaRegen_Level;

			if(PlayerData.Gold < GrabSpeed_Cost || Upgrade.Thresh_GrabSpeed_Level == 10)
			{
				Button_GrabSpeed_Upgrade.enabled = false;		
				
				Button_GrabSpeed_Upgrade.GetComponent<UISprite>().spriteName = "button_costume_selected";			// default sprite
				Button_GrabSpeed_Upgrade.normalSprite = "button_costume_selected";
				Button_GrabSpeed_Upgrade.disabledSprite = "button_costume_selected";
				Button_GrabSpeed_Upgrade.pressedSprite = "button_costume_selected";
				Button_GrabSpeed_Upgrade.hoverSprite = "button_costume_selected";				// sprite when the mouse hovers over the button
			}
				
			
			else if(PlayerData.Gold >= GrabSpeed_Cost)
			{
				Button_GrabSpeed_Upgrade.enabled = true;				
				
				Button_GrabSpeed_Upgrade.GetComponent<UISprite>().spriteName = "button_costume_buy";			// default sprite
				Button_GrabSpeed_Upgrade.normalSprite = "button_costume_buy";
				Button_GrabSpeed_Upgrade.disabledSprite = "button_costume_buy";
				Button_GrabSpeed_Upgrade.pressedSprite = "button_costume_buy";
				Button_GrabSpeed_Upgrade.hoverSprite = "button_costume_buy";				// sprite when the mouse hovers over the button
			}
				
			if(Upgrade.Thresh_GrabSpeed_Level == 10)
				Button_GrabSpeed_Upgrade.transform.Find("Label_Cost").GetComponent<UILabel>().text = Global.Strings[0][46];
			
			else
				Button_GrabSpeed_Upgrade.transform.Find("Label_Cost").GetComponent<UILabel>().text = GrabSpeed_Cost.ToString();
			
			txt_GrabSpeed_Level.text = "Lv."+Upgrade.Thresh_GrabSpeed_Level;
			
			
			// Stat texts for tab 1 use the Thresh_ levels. GameEngine.Mana_Regen is the same
			// shared value in every branch.
			txt_HP_Stat.text = Global.Strings[0][47] + (HP_Increase * Upgrade.Thresh_HP_Level)+"[-]";
			txt_Mana_Stat.text = Global.Strings[0][48]+ (Mana_Increase * Upgrade.Thresh_Mana_Level)+"[-]";
			txt_ManaRegen_Stat.text = Global.Strings[0][49]+GameEngine.Mana_Regen+" / [32FF00FF]"+(3f - ManaRegen_Increase * Upgrade.Thresh_ManaRegen_Level)+"s[-]";
			
			
			txt_GrabSpeed_Stat.text = Global.Strings[0][50]+ (GrabSpeed_Increase * Upgrade.Thresh_GrabSpeed_Level)+"[-]";
			
			
			txt_Gold.text = PlayerData.Gold.ToString();
		}
		
		
		
		
		else if(nShopTab == 2)
		{
			// Tab 2 branch: the same logic checked against the Nautil_ levels.
			if(PlayerData.Gold < Mana_Cost || Upgrade.Nautil_Mana_Level == 10)
			{
				Button_Mana_Upgrade.enabled = false;				// 버튼 비활성
				
				Button_Mana_Upgrade.GetComponent<UISprite>().spriteName = "button_costume_selected";			// default sprite
				Button_Mana_Upgrade.normalSprite = "button_costume_selected";
				Button_Mana_Upgrade.disabledSprite = "button_costume_selected";
				Button_Mana_Upgrade.pressedSprite = "button_costume_selected";
				Button_Mana_Upgrade.hoverSprite = "button_costume_selected";				// sprite when the mouse hovers over the button
				
			}
				
			else if(PlayerData.Gold >= Mana_Cost)
			{
				Button_Mana_Upgrade.enabled = true;					
				
				Button_Mana_Upgrade.GetComponent<UISprite>().spriteName = "button_costume_buy";			// default sprite
				Button_Mana_Upgrade.normalSprite = "button_costume_buy";
				Button_Mana_Upgrade.disabledSprite = "button_costume_buy";
				Button_Mana_Upgrade.pressedSprite = "button_costume_buy";
				Button_Mana_Upgrade.hoverSprite = "button_costume_buy";				// sprite when the mouse hovers over the button
				
			}
				
		
			if(Upgrade.Nautil_Mana_Level == 10)
				Button_Mana_Upgrade.transform.Find("Label_Cost").GetComponent<UILabel>().text = Global.Strings[0][46];
			
			else
				Button_Mana_Upgrade.transform.Find("Label_Cost").GetComponent<UILabel>().text = Mana_Cost.ToString();
			
			
			txt_HP_Level.text = "Lv."+Upgrade.Nautil_HP_Level;

			if(PlayerData.Gold < HP_Cost || Upgrade.Nautil_HP_Level == 10)
			{
				Button_HP_Upgrade.enabled = false;				
				
				Button_HP_Upgrade.GetComponent<UISprite>().spriteName = "button_costume_selected";			// default sprite
				Button_HP_Upgrade.normalSprite = "button_costume_selected";
				Button_HP_Upgrade.disabledSprite = "button_costume_selected";
				Button_HP_Upgrade.pressedSprite = "button_costume_selected";
				Button_HP_Upgrade.hoverSprite = "button_costume_selected";				// sprite when the mouse hovers over the button
				
			}
			else if(PlayerData.Gold >= HP_Cost)
			{
				Button_HP_Upgrade.enabled = true;				
				
				Button_HP_Upgrade.GetComponent<UISprite>().spriteName = "button_costume_buy";			// default sprite
				Button_HP_Upgrade.normalSprite = "button_costume_buy";
				Button_HP_Upgrade.disabledSprite = "button_costume_buy";
				Button_HP_Upgrade.pressedSprite = "button_costume_buy";
				Button_HP_Upgrade.hoverSprite = "button_costume_buy";				// sprite when the mouse hovers over the button
				
			}
			
			if(Upgrade.Nautil_HP_Level == 10)
				Button_HP_Upgrade.transform.Find("Label_Cost").GetComponent<UILabel>().text = Global.Strings[0][46];
			
			else
				Button_HP_Upgrade.transform.Find("Label_Cost").GetComponent<UILabel>().text = HP_Cost.ToString();
			
			
			txt_Mana_Level.text = "Lv."+Upgrade.Nautil_Mana_Level;

			if(PlayerData.Gold < ManaRegen_Cost || Upgrade.Nautil_ManaRegen_Level == 10)
			{
				Button_ManaRegen_Upgrade.enabled = false;				
				
				Button_ManaRegen_Upgrade.GetComponent<UISprite>().spriteName = "button_costume_selected";			// default sprite
				Button_ManaRegen_Upgrade.normalSprite = "button_costume_selected";
				Button_ManaRegen_Upgrade.disabledSprite = "button_costume_selected";
				Button_ManaRegen_Upgrade.pressedSprite = "button_costume_selected";
				Button_ManaRegen_Upgrade.hoverSprite = "button_costume_selected";				// sprite when the mouse hovers over the button
			}
				
			
			else if(PlayerData.Gold >= ManaRegen_Cost)
			{
				Button_ManaRegen_Upgrade.enabled = true;				
				
				Button_ManaRegen_Upgrade.GetComponent<UISprite>().spriteName = "button_costume_buy";			// default sprite
				Button_ManaRegen_Upgrade.normalSprite = "button_costume_buy";
				Button_ManaRegen_Upgrade.disabledSprite = "button_costume_buy";
				Button_ManaRegen_Upgrade.pressedSprite = "button_costume_buy";
				Button_ManaRegen_Upgrade.hoverSprite = "button_costume_buy";				// sprite when the mouse hovers over the button
			}
				
			if(Upgrade.Nautil_ManaRegen_Level == 10)
				Button_ManaRegen_Upgrade.transform.Find("Label_Cost").GetComponent<UILabel>().text = Global.Strings[0][46];
			
			else
				Button_ManaRegen_Upgrade.transform.Find("Label_Cost").GetComponent<UILabel>().text = ManaRegen_Cost.ToString();
			
			
			txt_ManaRegen_Level.text = "Lv."+Upgrade.Nautil_ManaRegen_Level;

			if(PlayerData.Gold < GrabSpeed_Cost || Upgrade.Nautil_GrabSpeed_Level == 10)
			{
				Button_GrabSpeed_Upgrade.enabled = false;		
				
				Button_GrabSpeed_Upgrade.GetComponent<UISprite>().spriteName = "button_costume_selected";			// default sprite
				Button_GrabSpeed_Upgrade.normalSprite = "button_costume_selected";
				Button_GrabSpeed_Upgrade.disabledSprite = "button_costume_selected";
				Button_GrabSpeed_Upgrade.pressedSprite = "button_costume_selected";
				Button_GrabSpeed_Upgrade.hoverSprite = "button_costume_selected";				// sprite when the mouse hovers over the button
			}
				
			
			else if(PlayerData.Gold >= GrabSpeed_Cost)
			{
				Button_GrabSpeed_Upgrade.enabled = true;				
				
				Button_GrabSpeed_Upgrade.GetComponent<UISprite>().spriteName = "button_costume_buy";			// default sprite
				Button_GrabSpeed_Upgrade.normalSprite = "button_costume_buy";
				Button_GrabSpeed_Upgrade.disabledSprite = "button_costume_buy";
				Button_GrabSpeed_Upgrade.pressedSprite = "button_costume_buy";
				Button_GrabSpeed_Upgrade.hoverSprite = "button_costume_buy";				// sprite when the mouse hovers over the button
			}
			
			if(Upgrade.Nautil_GrabSpeed_Level == 10)
				Button_GrabSpeed_Upgrade.transform.Find("Label_Cost").GetComponent<UILabel>().text = Global.Strings[0][46];
			
			else
				Button_GrabSpeed_Upgrade.transform.Find("Label_Cost").GetComponent<UILabel>().text = GrabSpeed_Cost.ToString();
			
			txt_GrabSpeed_Level.text = "Lv."+Upgrade.Nautil_GrabSpeed_Level;
			
			
			// With Nautil_HP_Level 5 the HP text shows 1 * 5 = 5.
			txt_HP_Stat.text = Global.Strings[0][47] + (HP_Increase * Upgrade.Nautil_HP_Level)+"[-]";
			txt_Mana_Stat.text = Global.Strings[0][48] + (Mana_Increase * Upgrade.Nautil_Mana_Level)+"[-]";
			txt_ManaRegen_Stat.text = Global.Strings[0][49] + GameEngine.Mana_Regen+" / [32FF00FF]"+(3f - ManaRegen_Increase * Upgrade.Nautil_ManaRegen_Level)+"s[-]";
			
			
			txt_GrabSpeed_Stat.text = Global.Strings[0][50]+ (GrabSpeed_Increase * Upgrade.Nautil_GrabSpeed_Level)+"[-]";
			
			
			txt_Gold.text = PlayerData.Gold.ToString();
		}
		
	}
	
	/// <summary>
	/// Redraws the three evade rows by fixed index: 0 for HP, 1 for speed, 2 for cooldown. Each
	/// button is enabled with the buy sprite only when gold covers its price and its level is not
	/// 10. Its Label_Buy child shows the price, or Global.Strings[0][46] at level 10, and
	/// Item_Level shows the level. It also refreshes txt_DodgeUpgradeGold and the three
	/// descriptions, regardless of nShopTab.
	/// </summary>
	public void DodgeUpgradeStatus()
	{

			// Price and level are checked together: Evade_HP_Level 2 with 800 gold against a cost
			// of 300 * 3 = 900 leaves the button off.
			if(PlayerData.Gold < Dodge_HP_Cost || Upgrade.Evade_HP_Level == 10)
			{
				DodgeUpgrade[0].enabled = false;			
				DodgeUpgrade[0].GetComponent<UISprite>().spriteName = "button_costume_selected";			// default sprite
				DodgeUpgrade[0].normalSprite = "button_costume_selected";
				DodgeUpgrade[0].disabledSprite = "button_costume_selected";
				DodgeUpgrade[0].pressedSprite = "button_costume_selected";
				DodgeUpgrade[0].hoverSprite = "button_costume_selected";				// sprite when the mouse hovers over the button
			}
			
			else if(PlayerData.Gold >= Dodge_HP_Cost)
			{
				DodgeUpgrade[0].enabled = true;				
				DodgeUpgrade[0].GetComponent<UISprite>().spriteName = "button_costume_buy";			// default sprite
				DodgeUpgrade[0].normalSprite = "button_costume_buy";
				DodgeUpgrade[0].disabledSprite = "button_costume_buy";
				DodgeUpgrade[0].pressedSprite = "button_costume_buy";
				DodgeUpgrade[0].hoverSprite = "button_costume_buy";				// sprite when the mouse hovers over the button
			}
			
			// The label child here is named Label_Buy, unlike Label_Cost on the panel buttons; if
			// it is missing, the call after Find throws.
			if(Upgrade.Evade_HP_Level == 10)
				DodgeUpgrade[0].transform.Find("Label_Buy").GetComponent<UILabel>().text = Global.Strings[0][46];
			
			else
				DodgeUpgrade[0].transform.Find("Label_Buy").GetComponent<UILabel>().text = Dodge_HP_Cost.ToString();
			
			Item_Level[0].text = "Lv."+Upgrade.Evade_HP_Level;
		

			// Speed row: Evade_Speed_Level 1 costs 500 * 2 = 1000.
			if(PlayerData.Gold < Speed_Cost || Upgrade.Evade_Speed_Level == 10)
			{
				DodgeUpgrade[1].enabled = false;			
				DodgeUpgrade[1].GetComponent<UISprite>().spriteName = "button_costume_selected";			// default sprite
				DodgeUpgrade[1].normalSprite = "button_costume_selected";
				DodgeUpgrade[1].disabledSprite = "button_costume_selected";
				DodgeUpgrade[1].pressedSprite = "button_costume_selected";
				DodgeUpgrade[1].hoverSprite = "button_costume_selected";				// sprite when the mouse hovers over the button
			}

			else if(PlayerData.Gold >= Speed_Cost)
			{
				DodgeUpgrade[1].enabled = true;				
				DodgeUpgrade[1].GetComponent<UISprite>().spriteName = "button_costume_buy";			// default sprite
				DodgeUpgrade[1].normalSprite = "button_costume_buy";
				DodgeUpgrade[1].disabledSprite = "button_costume_buy";
				DodgeUpgrade[1].pressedSprite = "button_costume_buy";
				DodgeUpgrade[1].hoverSprite = "button_costume_buy";				// sprite when the mouse hovers over the button
			}
			
			if(Upgrade.Evade_Speed_Level == 10)
				DodgeUpgrade[1].transform.Find("Label_Buy").GetComponent<UILabel>().text = Global.Strings[0][46];
			
			else
				DodgeUpgrade[1].transform.Find("Label_Buy").GetComponent<UILabel>().text = Speed_Cost.ToString();
			
			Item_Level[1].text = "Lv."+Upgrade.Evade_Speed_Level;
		

			// The cooldown row uses the largest base, 700, so level 0 already costs 700.
			if(PlayerData.Gold < Cooltime_Cost || Upgrade.Evade_Cooltime_Level == 10)
			{
				DodgeUpgrade[2].enabled = false;	
				DodgeUpgrade[2].GetComponent<UISprite>().spriteName = "button_costume_selected";			// default sprite
				DodgeUpgrade[2].normalSprite = "button_costume_selected";
				DodgeUpgrade[2].disabledSprite = "button_costume_selected";
				DodgeUpgrade[2].pressedSprite = "button_costume_selected";
				DodgeUpgrade[2].hoverSprite = "button_costume_selected";				// sprite when the mouse hovers over the button
			}

			else if(PlayerData.Gold >= Cooltime_Cost)
			{
				DodgeUpgrade[2].enabled = true;				
				DodgeUpgrade[2].GetComponent<UISprite>().spriteName = "button_costume_buy";			// default sprite
				DodgeUpgrade[2].normalSprite = "button_costume_buy";
				DodgeUpgrade[2].disabledSprite = "button_costume_buy";
				DodgeUpgrade[2].pressedSprite = "button_costume_buy";
				DodgeUpgrade[2].hoverSprite = "button_costume_buy";				// sprite when the mouse hovers over the button
			}
			
			if(Upgrade.Evade_Cooltime_Level == 10)
				DodgeUpgrade[2].transform.Find("Label_Buy").GetComponent<UILabel>().text = Global.Strings[0][46];

			else
				DodgeUpgrade[2].transform.Find("Label_Buy").GetComponent<UILabel>().text = Cooltime_Cost.ToString();
			
			Item_Level[2].text = "Lv."+Upgrade.Evade_Cooltime_Level;
			
			
			
		// Updated even when no purchase happened, because each evade method calls this after every
		// click.
		txt_DodgeUpgradeGold.text = PlayerData.Gold.ToString();
		
		// The HP description adds 3 per level, so level 2 shows 6.
		Item_Description[0].text = Global.Strings[0][51]+ (Dodge_HP_Increase * Upgrade.Evade_HP_Level)+"[-]";
		// Fractions become percentages as 0.03 * 100 * level, so level 4 shows about 12%.
		Item_Description[1].text = Global.Strings[0][52] + (Speed_Increase * 100 * Upgrade.Evade_Speed_Level)+"%[-]";
		// Cooldown reduction shows 4% per level, so level 3 shows about 12%.
		Item_Description[2].text = Global.Strings[0][53] + (CoolTime_Decrease * 100 * Upgrade.Evade_Cooltime_Level)+"%[-]";
		
		
	}
	

		//----------
		public void DodgeHP_Upgrade()
		{
		
			// Buys one evade HP level if gold covers Dodge_HP_Cost: it deducts the cost,
			// increments Evade_HP_Level, reprices and saves gold and level. No GameEngine value is
			// set here, and the level of 10 is applied only by DodgeUpgradeStatus disabling the
			// button.
			if(PlayerData.Gold >= Dodge_HP_Cost)	// 돈이 충분하다면
			{
				PlayerData.Gold -= Dodge_HP_Cost;						// 돈 차감
				Upgrade.Evade_HP_Level++;									// 업글 레벨 +1
				
				// Going from level 0 to 1 moves the price from 300 to 600.
				Dodge_HP_Cost = Dodge_HP_BaseCost * (Upgrade.Evade_HP_Level + 1);
				
				PlayerPrefs.SetInt ("Gold", PlayerData.Gold);
				PlayerPrefs.SetInt ("Evade_HP_Level", Upgrade.Evade_HP_Level);

			}
				
			// Refreshes the evade rows whether or not the purchase went through.
			DodgeUpgradeStatus();
		}
			//----------
	
		public void DodgeSpeed_Upgrade()
		{
			// Same purchase steps for speed, saved under Evade_Speed_Level.
			if(PlayerData.Gold >= Speed_Cost)	// 돈이 충분하다면
			{
				PlayerData.Gold -= Speed_Cost;						// 돈 차감
				Upgrade.Evade_Speed_Level++;									// 업글 레벨 +1
				
				// Level 2 reprices to 500 * 3 = 1500.
				Speed_Cost = Speed_BaseCost * (Upgrade.Evade_Speed_Level + 1);
				
				PlayerPrefs.SetInt ("Gold", PlayerData.Gold);
				PlayerPrefs.SetInt ("Evade_Speed_Level", Upgrade.Evade_Speed_Level);
			}
		
			
			DodgeUpgradeStatus();
		}
		//----------
	public void DodgeCooltime_Upgrade()
	{
			// Same purchase steps for cooldown, saved under Evade_Cooltime_Level.
			if(PlayerData.Gold >= Cooltime_Cost)	// 돈이 충분하다면
			{
				PlayerData.Gold -= Cooltime_Cost;						// 돈 차감
				Upgrade.Evade_Cooltime_Level++;									// 업글 레벨 +1
				
				// Level 1 reprices to 700 * 2 = 1400.
				Cooltime_Cost = Cooltime_BaseCost * (Upgrade.Evade_Cooltime_Level + 1);

				PlayerPrefs.SetInt ("Gold", PlayerData.Gold);
				PlayerPrefs.SetInt ("Evade_Cooltime_Level", Upgrade.Evade_Cooltime_Level);
			}
			
		// Refresh after the attempt, which also disables the button when the level reaches 10.
		DodgeUpgradeStatus();
	}
	
}
