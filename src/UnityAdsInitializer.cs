/*
 * Unity component holding inspector-set test flag and per-platform game IDs; Start reads the
 * Android one.
 */
using UnityEngine;

public class UnityAdsInitializer : MonoBehaviour 
{
    [SerializeField]
    bool testMode;

    /// <summary>
    /// Values saved in the Unity inspector replace these field defaults.
    /// </summary>
    [SerializeField]
    string androidGameId = "YOUR_ANDROID_GAME_ID";
    [SerializeField]
    string iosGameId = "YOUR_IOS_GAME_ID";

    void Start()
    {

        string gameId = androidGameId;
    }
}
