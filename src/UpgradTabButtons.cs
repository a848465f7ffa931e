using UnityEngine;

/// <summary>
/// One character's page in the shop: the four upgrade buttons and the level and stat labels that
/// UpgradeManager binds when the page is shown.
/// </summary>
public class UpgradTabButtons : MonoBehaviour {

	public UIButton Button_HP_Upgrade;
	public UIButton Button_Mana_Upgrade;
	public UIButton Button_ManaRegen_Upgrade;
	public UIButton Button_GrabSpeed_Upgrade;

	public UILabel txt_HP_Level;
	public UILabel txt_Mana_Level;
	public UILabel txt_ManaRegen_Level;
	public UILabel txt_GrabSpeed_Level;
	public UILabel txt_HP_Stat;
	public UILabel txt_Mana_Stat;
	public UILabel txt_ManaRegen_Stat;
	public UILabel txt_GrabSpeed_Stat;
}
