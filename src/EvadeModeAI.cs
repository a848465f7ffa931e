/*
 * Runs a grab attack that throws a weapon out from the hand and reels it back. StartGrab accepts a
 * touch only while a game is running, plays the grab animation and enables the weapon's collider.
 * GrabStart, which nothing here calls, then shows the weapon and line in place of the hand and
 * sets bGrabStart. From then on, Grab runs each frame, moving the weapon outward and then back.
 * When it reaches the hand, Grab restores the hand and clears every flag so the next touch is
 * accepted.
 */
using UnityEngine;
using UnityEngine.UI;

public class EvadeModeAI : MonoBehaviour {

    GameEngine engine;
    Transform player;
    Animator anim;
    
    Vector3 touchPos;
    Vector3 OriginalHandPos;
    Vector3[] playerPos = new Vector3[20];

    public GameObject GrabWeapon;
    public GameObject Hand;

    public LineRenderer Line;
    public TrailRenderer trail;

    public ParticleSystem.EmissionModule HandParticle;

    bool bTouch;
    bool bGrabStart;
    bool bGrabbed;
    bool bKillGrabEnemy;
    bool bEnemyShield;

    int GrabbedEnemy;

    /// <summary>
    /// Compared against a squared distance, so it is in squared units: a reach of 3 units means a
    /// value of 9.
    /// </summary>
    float GrabDist;
    float GrabSpeed;

    Vector3 dir;

    /// <summary>
    /// True only during the return phase; Grab sets it and clears it.
    /// </summary>
    public bool bGrabDestination;

    void Start()
    {
        engine = GameObject.Find("GameEngine").GetComponent<GameEngine>();
        anim = GetComponent<Animator>();
    }

    void Update()
    {
        // Grab does nothing until GrabStart has set bGrabStart, or while the game is paused.
        Grab(dir);
    }

    public void StartGrab()
    {
        // bTouch stays set until the return finishes, so touches during a grab are ignored.
        if (GameEngine.bGameStart && !GameEngine.bGameOver && !bTouch)
        {
            bTouch = true;
            
            anim.SetTrigger("isGrab");

            switch (GameEngine.character)
            {
                case CharacterType.Blitz:
           
                    break;

                case CharacterType.Thresh:
                    GameEngine.SFX.PlayOneShot(Global.Thresh_GrabStart);
                    break;

                case CharacterType.Nautilus:

                    break;
            }
           
            GrabDirection(touchPos);
            // The collider is live only while the weapon travels outward, and Grab turns it off
            // when the return begins.
            GrabWeapon.GetComponent<BoxCollider2D>().enabled = true;
        }
    }

    public void GrabStart()
    {
        switch (GameEngine.character)
        {
            case CharacterType.Blitz:
                GameEngine.SFX.PlayOneShot(Global.GrabStart);
                break;

            case CharacterType.Nautilus:
                GameEngine.SFX.PlayOneShot(Global.Nautil_GrabStart);
                break;
        }

        bGrabStart = true;
        Hand.SetActive(false);
        GrabWeapon.SetActive(true);
        Line.gameObject.SetActive(true);
        
    }

    void GrabDirection(Vector2 pos)
    {
       
    }

    void Grab(Vector3 pos)
    {
        if (bGrabStart && !GameEngine.bPause)
        {
            // Squared distance avoids a square root; it is measured from OriginalHandPos, where
            // the weapon is reset after every grab.
            float dist = (OriginalHandPos - GrabWeapon.transform.position).sqrMagnitude;

            // && binds before ||, so the weapon keeps advancing before the return begins while it
            // is within range or has grabbed nothing.
            if (dist < GrabDist && !bGrabDestination || !bGrabbed && !bGrabDestination)
            {
                GrabWeapon.transform.position += (dir * GrabSpeed * Time.deltaTime);

                if (PlayerData.bSelectedSkin == 7)
                {
                    trail.enabled = true;
                    HandParticle.enabled = true;
                }
                else if (PlayerData.bSelectedSkin == 8)
                {
                    HandParticle.enabled = true;
                    GrabWeapon.transform.Find("Particle").GetComponent<ParticleSystem>().enableEmission = true;
                }
            }

            // When range is reached, this block runs in the same frame as the outward step above
            // it, so that step is still applied once.
            if (dist >= GrabDist && !bGrabDestination || bGrabbed && !bGrabDestination)
            {
                GrabWeapon.GetComponent<BoxCollider2D>().enabled = false;
                bGrabDestination = true;

                if (PlayerData.bSelectedSkin == 7)
                {
                    trail.enabled = false;
                    HandParticle.enabled = false;
                }
                else if (PlayerData.bSelectedSkin == 8)
                {
                    HandParticle.enabled = false;
                    GrabWeapon.transform.Find("Particle").GetComponent<ParticleSystem>().enableEmission = false;
                }
            }

            if (bGrabDestination)
            {
                // Returning moves at 1.75 times the outward speed; with a GrabSpeed of 10 that is
                // 17.5 units per second.
                if(dist != 0)
                GrabWeapon.transform.position = Vector3.MoveTowards(GrabWeapon.transform.position, OriginalHandPos, Time.deltaTime * GrabSpeed * 1.75f);

                // Only height is checked, so the return ends as soon as the weapon is level with
                // or below the hand.
                if (GrabWeapon.transform.position.y <= OriginalHandPos.y)
                {
                    if (bGrabbed && GrabbedEnemy != 0)
                    {
                        bKillGrabEnemy = true;
                    }
                    else if (bGrabbed && GrabbedEnemy == 0)
                    {
                        bKillGrabEnemy = false;
                    }
                    else
                    {
                        if (!GameEngine.Fever)
                        {
                            GameEngine.Combo = 0;
                            GameEngine.grade = 0;
                            GameEngine.ComboSystem();
                        }
                        if (GameEngine.gameType == GameType.ARCADE || GameEngine.gameType == GameType.GRAB)
                        {
                            engine.MinusMana(GameEngine.GrabCost);
                        }
                        bKillGrabEnemy = false;
                        bEnemyShield = false;
                    }

                    Hand.SetActive(true);
                    GrabWeapon.SetActive(false);
                    Line.gameObject.SetActive(false);
                    // Resetting rotation and position puts the weapon back at the hand for the
                    // next throw.
                    GrabWeapon.transform.eulerAngles = new Vector3(0, 0, 0);
                    GrabWeapon.transform.position = OriginalHandPos;

                    bGrabDestination = false;
                    bGrabStart = false;
                    bGrabbed = false;
                    bTouch = false;
                    anim.SetTrigger("isIdle");
                }
            }
        }
    }

}
