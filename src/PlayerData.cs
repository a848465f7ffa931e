/// <summary>
/// Keeps shared game state in static fields, so all code reads and writes one copy without an
/// instance. Load fills every int field of this class and of Upgrade from UnityEngine.PlayerPrefs,
/// each under a key equal to the field's name. When no key is stored, the field keeps its current
/// value. The long and bool fields (nRewardCooldown, rewardTime, DailyGold) are not restored by
/// Load.
/// </summary>
public class PlayerData
{
    public static int Gold;
    public static int RP;

    public static int ArcadeBestScore;
    public static int GrabBestScore;
    public static int Evade_BestTime_Blitz;

    public static int Evade_BestTime_Thresh;
    public static int Evade_BestTime_Nautil;
    public static int bSelectedSkin;
    public static int bSelectedDodgeHero;

    public static int RankArcade_Score;
    public static int RankGrab_Score;
    public static int RankEvade_Blitz_Score;
    public static int RankEvade_Thresh_Score;
    public static int RankEvade_Nautil_Score;

  

    public static int bSkin_1;
    public static int bSkin_2;
    public static int bSkin_3;
    public static int bSkin_4;
    public static int bSkin_5;
    public static int bSkin_6;
    public static int bSkin_7;
    public static int bSkin_8;
    public static int bSkin_9;

    public static int tSkin_1;
    public static int tSkin_2;
    public static int tSkin_3;
    public static int tSkin_4;
    public static int tSkin_5;
    public static int tSkin_6;

    public static int nSkin_1;
    public static int nSkin_2;
    public static int nSkin_3;
    public static int nSkin_4;
    public static int nSkin_5;
    public static int nSkin_6; 



    public static int DodgeChar_1;
    public static int DodgeChar_2;
    public static int DodgeChar_3;
    public static int DodgeChar_4;
    public static int DodgeChar_5;
    public static int DodgeChar_6;

    /// <summary>
    /// This is the only field with an explicit initializer; Load overwrites it whenever a saved
    /// value exists.
    /// </summary>
    public static int Language = 0;

    public static int bVansh;
    public static int bZhonya;
    public static int bSpirit;
    public static int BansheeLevel;
    public static int ZhonyaLevel;
    public static int SpiritLevel;

    public static int bOpenGrabMode;
    public static int bOpenEvadeMode;
    public static int bViewArcadeTuto;
    public static int bViewGrabTuto;
    public static int bViewDodgeTuto;

    public static int bDownPromotion;
    public static int bDownPromotion_2;
    public static int bDownPromotion_3;
    public static int bDownPromotion_4;
    public static int SelectedCharacter;
    public static int DodgeController;

    public static long nRewardCooldown;
    public static long rewardTime;
    public static int Date;
    public static bool DailyGold;

    public static int HP_Potion;
    public static int Mana_Potion;

    /// <summary>
    /// Reads back every int field of PlayerData and Upgrade that is saved under its own name.
    /// </summary>
    public static void Load()
    {
        // GetFields returns the public fields, and all of them are static here, so GetValue and
        // SetValue take null as the target. Example: with no "Gold" key saved and Gold at 0,
        // GetInt returns the default 0. Renaming a field changes its key, so a value saved under
        // the old name is no longer read.
        foreach (System.Type type in new[] { typeof(PlayerData), typeof(Upgrade) })
            foreach (System.Reflection.FieldInfo field in type.GetFields())
                if (field.FieldType == typeof(int))
                    field.SetValue(null, UnityEngine.PlayerPrefs.GetInt(field.Name, (int)field.GetValue(null)));
    }
}
