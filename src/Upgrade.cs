/// <summary>
/// Holds static int fields in three repeated groups of five and one group of three. The class has
/// no methods. PlayerData.Load restores each field from PlayerPrefs under the field's own name.
/// </summary>
public class Upgrade
{
    public static int HP_Level;
    public static int Mana_Level;
    public static int ManaRegen_Level;
    public static int GrabSpeed_Level;
    public static int Ultimate_Level;

    public static int Thresh_HP_Level;
    public static int Thresh_Mana_Level;
    public static int Thresh_ManaRegen_Level;
    public static int Thresh_GrabSpeed_Level;
    public static int Thresh_Ultimate_Level;

    public static int Nautil_HP_Level;
    public static int Nautil_Mana_Level;
    public static int Nautil_ManaRegen_Level;
    public static int Nautil_GrabSpeed_Level;
    public static int Nautil_Ultimate_Level;


    public static int Evade_HP_Level;
    public static int Evade_Speed_Level;
    public static int Evade_Cooltime_Level;
}
