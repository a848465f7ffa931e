/*
 * Controls the player's character in a dodge mode. It reads joystick or touch input, moves the
 * character within fixed bounds, and runs a hero-specific skill plus the Flash and Zhonya
 * abilities, each with a cooldown shown on the UI. It also drains HP over time and reacts to
 * triggers from hazards and pickups. Start finds the scene objects and calls Setting, which
 * derives stats from upgrade levels and binds the skill button by hero type; after that,
 * FixedUpdate drives movement, cooldowns, skill motion and HP every step. The shared target `pos`
 * and the flags bSkilling, bGrabbed, bZhonya and bDead gate almost every action, coroutines handle
 * the timed parts, and pickup effects are reused from ObjectPool lists.
 */
using UnityEngine;
using System.Collections;

public class PlayerController : MonoBehaviour
{
    GameEngine engine;
    /// <summary>
    /// Player component of the chosen enemy. While grabbed, this object copies that enemy's
    /// GrabWeapon position, and ZhonyaCheck is called on it when stasis starts and ends.
    /// </summary>
    Player player;

    Animator anim;
    AnimationClip clip;

    ObjectPool pool;

    UILabel Cooltime;
    UISprite CooltimeSprite;
    UIButton SkillButton;

    GameObject Zhonya;
    GameObject Body_Origin;

    UILabel Flash_Cooltime;
    UISprite Flash_CooltimeSprite;
    UIButton Flash_SkillButton;

    UILabel Zhonya_Cooltime;
    UISprite Zhonya_CooltimeSprite;
    UIButton Zhonya_SkillButton;

    GameObject FlashEffect;

    UIJoystick joystick;

    Transform trans;
    GameObject HPBar;
    GameObject MoveArrow;

    GameObject ZedShadow;
    GameObject zedShadow_Body;

    GameObject Distortion;
    /// <summary>
    /// Where the sigil was placed; the second LeblancSkill press returns the player here.
    /// </summary>
    Vector3 sigilPos;
    /// <summary>
    /// bSigil and bShadow are true while a sigil or shadow exists that a second press can return to
    /// or swap with.
    /// </summary>
    bool bSigil;
    bool bShadow;

    GameObject SkillButton_Circle;

    /// <summary>
    /// Counts down from SkillCooltime while usedSkill is true. SkillTimer and GetCooltime lower it,
    /// and SkillTimer resets it to full once it reaches zero or below.
    /// </summary>
    float SkillCooltimer;
    float SkillCooltime;

    float Flash_SkillCooltimer;
    float Flash_SkillCooltime;

    /// <summary>
    /// Set by SkillButtonSetting: 0 dashes to the target, 1 teleports after a delay, 2 leaves a
    /// sigil and dashes, 3 sends out a shadow. It picks the button handler and the branches taken
    /// in Move and UseSkill.
    /// </summary>
    public int HeroType;

    /// <summary>
    /// True while the main skill is cooling down; it runs the countdown in SkillTimer and blocks
    /// the D key.
    /// </summary>
    bool usedSkill;
    /// <summary>
    /// True while a skill is moving the player or shadow; non-Zed joystick movement and all touch
    /// movement wait while it is set.
    /// </summary>
    bool bSkilling;
    /// <summary>
    /// True once a layer 11 trigger lands without shield or invincibility; it pins the player to
    /// the grab weapon and pauses HP drain.
    /// </summary>
    bool bGrabbed;

    bool bUsedZhonya;
    float base_Cooltime;

    float HPMax;
    /// <summary>
    /// HP falls by Time.deltaTime each fixed step, so HP counts seconds of survival: 10 base HP
    /// lasts about 10 seconds without pickups.
    /// </summary>
    int HP_Base = 10;
    float CurrentHP;
    /// <summary>
    /// Distance moved per fixed step by joystick or touch, before the speed upgrade scales it.
    /// </summary>
    float base_Speed = 0.1f;
    float movementSpeed;

    float BansheeTimer;

    float ZhonyaTimer;
    float ZhonyaCoolTime;
    float ZhonyaCoolTimer;

    /// <summary>
    /// Multiplier on the 6 HP from a health pack when PlayerData.bSpirit is 1.
    /// </summary>
    float Visage;

    bool bShield;
    GameObject BansheeShield;
    Coroutine bansheeRoutine;

    public GameObject opponentPrefab;
    bool _multiplayerReady;
    private string _myParticipantId;

    bool bMoving;
    Vector3 touchPos;
    /// <summary>
    /// Shared target point. TouchMove, Skill, ZedSkill, LeblancSkill and Flash write it, and
    /// TouchMove and UseSkill read it, so a skill or Flash replaces a touch destination that is
    /// still being walked to.
    /// </summary>
    Vector3 pos;
    /// <summary>
    /// Direction of the last tap in OnPress mode, used to aim Skill and Flash there.
    /// </summary>
    Vector2 dir;
    /// <summary>
    /// True while a Leblanc dash or a Zed shadow is still travelling; a second press is ignored
    /// until UseSkill clears it on arrival.
    /// </summary>
    bool bSkillMove;

    bool bUsedFlash;
    bool bFlash;

    /// <summary>
    /// While true, layer 11 triggers are ignored; Flash sets it for 0.1 s and UseZhonya for the
    /// whole stasis.
    /// </summary>
    public bool Invincibility;
    public bool bZhonya;
    private bool bDead;

    /// <summary>
    /// Gold granted per gold pack; the popup label shows the same amount.
    /// </summary>
    int getGold = 15;

    /// <summary>
    /// Every lookup is by scene object name, so each named object must exist when this runs or the
    /// GetComponent call fails on null.
    /// </summary>
    void Start()
    {
        trans = GetComponent<Transform>();

        engine = GameObject.Find("GameEngine").GetComponent<GameEngine>();

        // Picks the enemy's Player component by enemy type 1 to 3, using the skin index from
        // GameEngine.
        switch (Global.bSelectedDodgeEnemy)
        {
            case 1:
                player = engine.Character[engine.skinNum].GetComponent<Player>();
                break;

            case 2:
                player = engine.Thresh[engine.skinNum].GetComponent<Player>();
                break;

            case 3:
                player = engine.Nautilus[engine.skinNum].GetComponent<Player>();
                break;
        }

        joystick = GameObject.Find("Joystick").GetComponent<UIJoystick>();
        pool = GameObject.Find("ObjectPool").GetComponent<ObjectPool>();
        anim = GetComponent<Animator>();
        MoveArrow = Instantiate(Global.MoveArrow);
        FlashEffect = Instantiate(Global.Flash);

        CooltimeSprite = GameObject.Find("CoolTime").GetComponent<UISprite>();
        Cooltime = GameObject.Find("Label_Cooltime").GetComponent<UILabel>();
        SkillButton = GameObject.Find("Skill").GetComponent<UIButton>();
        SkillButton_Circle = GameObject.Find("SkillButton_Circle");
        // The circle marks that a second press of the Leblanc or Zed skill is pending; it stays
        // hidden until one of those skills starts.
        SkillButton_Circle.SetActive(false);

        Zhonya_Cooltime = GameObject.Find("Label_ZhonyaCooltime").GetComponent<UILabel>();
        Zhonya_SkillButton = GameObject.Find("Zhonya").GetComponent<UIButton>();
        Zhonya_CooltimeSprite = GameObject.Find("Zhonya_CoolTime").GetComponent<UISprite>();
        
        // The buttons call the same methods as the keyboard; SkillTimer turns their enabled state
        // off during cooldowns.
        EventDelegate.Add(Zhonya_SkillButton.onClick, () => { UseZhonya(); });

        // Cooldown overlays stay hidden until the first use of each ability.
        Zhonya_Cooltime.gameObject.SetActive(false);
        Zhonya_CooltimeSprite.gameObject.SetActive(false);

        if (PlayerData.bZhonya == 1)
            Zhonya_SkillButton.gameObject.SetActive(true);
        else
            Zhonya_SkillButton.gameObject.SetActive(false);

        Flash_CooltimeSprite = GameObject.Find("Flash_CoolTime").GetComponent<UISprite>();
        Flash_Cooltime = GameObject.Find("Label_FlashCooltime").GetComponent<UILabel>();
        Flash_SkillButton = GameObject.Find("Flash").GetComponent<UIButton>();

        EventDelegate.Add(Flash_SkillButton.onClick, () => { Flash(); });

        CooltimeSprite.gameObject.SetActive(false);
        Cooltime.gameObject.SetActive(false);

        Flash_CooltimeSprite.gameObject.SetActive(false);
        Flash_Cooltime.gameObject.SetActive(false);

        // A dynamic body with no gravity or rotation can be placed by setting the transform and
        // still gets trigger contacts from hazards and pickups; continuous detection also checks
        // contacts between steps.
        GetComponent<Rigidbody2D>().isKinematic = false;
        GetComponent<Rigidbody2D>().gravityScale = 0f;
        GetComponent<Rigidbody2D>().freezeRotation = true;
        GetComponent<Rigidbody2D>().collisionDetectionMode = CollisionDetectionMode2D.Continuous;

        GetComponent<BoxCollider2D>().isTrigger = false;

        // Setting must run after the UI lookups, because SkillButtonSetting writes to SkillButton
        // and CooltimeSprite.
        Setting();

        // The spawn point is set after Setting, so the HP bar placed there stays at the old
        // position until MinusHP moves it on the next fixed step.
        trans.position = new Vector3(0, 16.5f, 0);
    }

    /// <summary>
    /// Derives stats from upgrade levels, fills every cooldown timer, creates the HP bar and sets
    /// up the optional shield.
    /// </summary>
    void Setting()
    {
        SkillButtonSetting();

        base_Cooltime = 6;

        // Example: with a per-level increase of 2 at level 3, HPMax = 10 + 6 = 16 HP, which is
        // about 16 seconds of drain.
        HPMax = HP_Base + (UpgradeManager.Dodge_HP_Increase * Upgrade.Evade_HP_Level);
        CurrentHP = HPMax;

        // Example: an increase of 0.05 at level 4 gives 0.1 × 1.2 = 0.12 units per fixed step.
        movementSpeed = base_Speed * (1 + (UpgradeManager.Speed_Increase * Upgrade.Evade_Speed_Level));
        // Example: a decrease of 0.05 at level 2 gives 6 × 0.9 = 5.4 seconds.
        SkillCooltime = base_Cooltime * (1 - (UpgradeManager.CoolTime_Decrease * Upgrade.Evade_Cooltime_Level));
        SkillCooltimer = SkillCooltime;
        usedSkill = false;

        Flash_SkillCooltime = 30;
        Flash_SkillCooltimer = Flash_SkillCooltime;
        bUsedFlash = false;

        // Shield recharge delay: level 5 gives 25 seconds.
        BansheeTimer = 30 - PlayerData.BansheeLevel;

        ZhonyaCoolTime = 60;
        ZhonyaCoolTimer = ZhonyaCoolTime;
        // Stasis length: level 5 gives 0.5 + 2.5 = 3 seconds, against a 60 second cooldown.
        ZhonyaTimer = (PlayerData.ZhonyaLevel * 0.1f) + 2.5f;
        bZhonya = false;
        bUsedZhonya = false;

        // Level 5 gives 1.2, so a health pack restores (int)(6 × 1.2) = 7 HP; level 0 gives 6.6,
        // which truncates to 6.
        Visage = (PlayerData.SpiritLevel * 0.02f) + 1.1f;

        HPBar = Instantiate(Global.Evade_Player_HPBar);
        HPBar.transform.SetParent(GameObject.Find("InGameUI").transform);
        HPBar.transform.position = new Vector3(transform.position.x, transform.position.y + 2.5f, 0);
        HPBar.transform.localScale = new Vector3(1, 1, 1);
        // Starts full at CurrentHP / HPMax = 1.
        HPBar.GetComponent<UIProgressBar>().value = CurrentHP / HPMax;
        HPBar.SetActive(true);

        // The joystick is visible only in OnPad mode; OnPress steers by taps in TouchMove.
        if (GameEngine.controller == Controller.OnPad)
            joystick.gameObject.SetActive(true);
        else if (GameEngine.controller == Controller.OnPress)
            joystick.gameObject.SetActive(false);

        // The shield starts charged only when bVansh is 1; otherwise BansheeShield stays null and
        // FixedUpdate skips it.
        if (PlayerData.bVansh == 1)
        {
            bShield = true;
            BansheeShield = Instantiate(Global.Banshee);
        }
    }

    /// <summary>
    /// Started by OnTriggerEnter2D when the shield absorbs a hit. After BansheeTimer seconds the
    /// shield is back and visible, unless a later grab stopped this routine first.
    /// </summary>
    IEnumerator BansheeCooltime()
    {
        yield return new WaitForSeconds(BansheeTimer);

        bShield = true;
        BansheeShield.SetActive(bShield);
    }

    /// <summary>
    /// Maps PlayerData.bSelectedDodgeHero to sprite names and HeroType, then binds the button
    /// handler. All four button states get the active sprite, so the button looks the same when
    /// hovered or pressed, and the cooldown overlay gets the inactive sprite.
    /// </summary>
    void SkillButtonSetting()
    {
        string SkillActive = null;
        string SkillInActive = null;

        switch (PlayerData.bSelectedDodgeHero)
        {
            case (int)Dodge_Hero.Vayne:
                SkillActive = "Vayne_Active";
                SkillInActive = "Vayne_InActive";
                HeroType = 0;
                break;

            case (int)Dodge_Hero.Lucian:
                SkillActive = "Lucian_Active";
                SkillInActive = "Lucian_InActive";
                HeroType = 0;
                break;

            case (int)Dodge_Hero.Ezreal:
                SkillActive = "Ezreal_Active";
                SkillInActive = "Ezreal_InActive";
                HeroType = 1;
                break;

            case (int)Dodge_Hero.Kassadin:
                SkillActive = "Kassadin_Active";
                SkillInActive = "Kassadin_InActive";
                HeroType = 1;
                break;

            case (int)Dodge_Hero.Zed:
                SkillActive = "Zed_W";
                SkillInActive = "Zed_W_Cool";
                HeroType = 3;
                break;

            case (int)Dodge_Hero.Leblanc:
                SkillActive = "Leblanc_W";
                SkillInActive = "Leblanc_W_Cool";
                HeroType = 2;
                break;
        }

        if (HeroType == 0 || HeroType == 1)
        {
            EventDelegate.Add(SkillButton.onClick, () => { Skill(); });
        }
        else if (HeroType == 2)
        {
            EventDelegate.Add(SkillButton.onClick, () => { LeblancSkill(); });
        }
        else if (HeroType == 3)
        {
            EventDelegate.Add(SkillButton.onClick, () => { ZedSkill(); });
        }

        SkillButton.GetComponent<UISprite>().spriteName = SkillActive;
        SkillButton.normalSprite = SkillActive;
        SkillButton.hoverSprite = SkillActive;
        SkillButton.disabledSprite = SkillActive;
        SkillButton.pressedSprite = SkillActive;
        CooltimeSprite.GetComponent<UISprite>().spriteName = SkillInActive;
    }

    /// <summary>
    /// FixedUpdate calls this only while the player is not grabbed, dead or in stasis. It also
    /// keeps the bar 2.5 units above the player, clamps HP at 0, and calls Dead once, guarded by
    /// bDead.
    /// </summary>
    void MinusHP()
    {
        CurrentHP -= Time.deltaTime;
        HPBar.transform.position = new Vector3(transform.position.x, transform.position.y + 2.5f, 0);

        if (CurrentHP <= 0)
        {
            CurrentHP = 0;

            if (!bDead)
            {
                bDead = true;

                Dead();
            }
        }

        HPBar.GetComponent<UIProgressBar>().value = CurrentHP / HPMax;
    }

    /// <summary>
    /// Clamps at HPMax. Example: 8 of 10 HP plus 6 gives 14, which is held at 10.
    /// </summary>
    public void RestoreHP(int HP)
    {
        CurrentHP += HP;

        if (CurrentHP >= HPMax)
            CurrentHP = HPMax;

        HPBar.GetComponent<UIProgressBar>().value = CurrentHP / HPMax;
    }

    /// <summary>
    /// Adds to the shared GameEngine.Gold total and lets the engine refresh its display.
    /// </summary>
    public void GetGold(int gold)
    {
        GameEngine.Gold += gold;

        engine.GoldStatus();
    }

    /// <summary>
    /// Cuts each running cooldown by the same amount; idle cooldowns are left alone. A timer pushed
    /// to zero or below is reset by SkillTimer on the next fixed step. Example: Flash with 3 s left
    /// minus 5 reads -2 here, then is ready one step later.
    /// </summary>
    public void GetCooltime(float cooltime)
    {
        if (usedSkill)
        {
            SkillCooltimer -= cooltime;
            CooltimeSprite.fillAmount = SkillCooltimer / SkillCooltime;
            Cooltime.text = Mathf.Round(SkillCooltimer).ToString();
        }

        if (bUsedFlash)
        {
            Flash_SkillCooltimer -= cooltime;
            Flash_CooltimeSprite.fillAmount = Flash_SkillCooltimer / Flash_SkillCooltime;
            Flash_Cooltime.text = Mathf.Round(Flash_SkillCooltimer).ToString();
        }

        if (bUsedZhonya)
        {
            ZhonyaCoolTimer -= cooltime;
            Zhonya_CooltimeSprite.fillAmount = ZhonyaCoolTimer / ZhonyaCoolTime;
            Zhonya_Cooltime.text = Mathf.Round(ZhonyaCoolTimer).ToString();
        }
    }

    /// <summary>
    /// Movement and skill motion run before the grab check, so a grabbed player's position is set
    /// last from the grab weapon, and any movement made in this step is replaced.
    /// </summary>
    void FixedUpdate()
    {
        Move();
        TouchMove();
        SkillTimer();

        UseSkill();

        // HP does not drain while grabbed, dead or in stasis.
        if (!bGrabbed && !bDead && !bZhonya)
            MinusHP();

        // The shield object follows the player each step.
        if (BansheeShield != null)
            BansheeShield.transform.position = transform.position;

        if (bGrabbed)
        {
            trans.position = player.GrabWeapon.transform.position;
        }

        // A grab turns into death once Player.bKillGrabEnemy is set; the bDead check stops Dead
        // from running again on later steps.
        if (bGrabbed && Player.bKillGrabEnemy && !bDead)
        {
            Dead();
        }

        // The keyboard mirrors the skill and Flash buttons. It bypasses the buttons, so it checks
        // the cooldown flags itself. D acts once a press, and wins over F on the frame it is pressed.
        if (Input.GetKeyDown(KeyCode.D))
        {
            if (!bGrabbed && !usedSkill)
            {
                if (HeroType == 0 || HeroType == 1)
                    Skill();
                else if (HeroType == 2)
                    LeblancSkill();
                else if (HeroType == 3)
                    ZedSkill();
            }
        }
        else if (Input.GetKey(KeyCode.F))
        {
            if (!bGrabbed && !bUsedFlash)
                Flash();
        }
    }

    /// <summary>
    /// Joystick steering, active only in OnPad mode. Pure vertical input, with dir.x exactly 0,
    /// takes the rightward branch, so it moves too.
    /// </summary>
    void Move()
    {
        if(GameEngine.controller == Controller.OnPad)
        {
            // The Zed branch differs only in skipping the bSkilling check, so Zed can keep walking
            // while the shadow travels.
            if (HeroType == 3)
            {
                if (joystick.isPressed && !bDead && !bZhonya)
                {
                    if (anim.GetCurrentAnimatorStateInfo(0).fullPathHash != Animator.StringToHash("Base Layer.Walk"))
                    {
                        anim.SetTrigger("isWalk");
                    }
                    // Facing is set by the sign of the x scale, negative while moving right.
                    if (joystick.dir.x >= 0)
                    {
                        trans.Translate(joystick.dir.x * movementSpeed * 1f, joystick.dir.y * movementSpeed, 0.0f);
                        trans.localScale = new Vector3(-1.2f, 1.2f, 1.2f);
                    }
                    else if (joystick.dir.x < 0)
                    {
                        trans.Translate(joystick.dir.x * movementSpeed, joystick.dir.y * movementSpeed, 0.0f);
                        trans.localScale = new Vector3(1.2f, 1.2f, 1.2f);
                    }

                    // Holds y at -7 or above; the same assignment sets z to -7.
                    if (trans.position.y < -7)
                        trans.position = new Vector3(trans.position.x, -7, -7);
                }
                else
                {
                    // Idle is triggered only when the animator is not already idle and no skill is
                    // running.
                    if (anim.GetCurrentAnimatorStateInfo(0).fullPathHash != Animator.StringToHash("Base Layer.Idle") && !bSkilling)
                        anim.SetTrigger("isIdle");
                }
            }
            else
            {
                if (joystick.isPressed && !bSkilling && !bDead && !bZhonya)
                {
                    if (anim.GetCurrentAnimatorStateInfo(0).fullPathHash != Animator.StringToHash("Base Layer.Walk"))
                    {
                        anim.SetTrigger("isWalk");
                    }
                    if (joystick.dir.x >= 0)
                    {
                        trans.Translate(joystick.dir.x * movementSpeed * 1f, joystick.dir.y * movementSpeed, 0.0f);
                        trans.localScale = new Vector3(-1.2f, 1.2f, 1.2f);
                    }
                    else if (joystick.dir.x < 0)
                    {
                        trans.Translate(joystick.dir.x * movementSpeed, joystick.dir.y * movementSpeed, 0.0f);
                        trans.localScale = new Vector3(1.2f, 1.2f, 1.2f);
                    }

                    if (trans.position.y < -7)
                        trans.position = new Vector3(trans.position.x, -7, -7);
                }
                else
                {
                    if (anim.GetCurrentAnimatorStateInfo(0).fullPathHash != Animator.StringToHash("Base Layer.Idle") && !bSkilling)
                        anim.SetTrigger("isIdle");
                }
            }
        }
    }

    /// <summary>
    /// Tap-to-move for OnPress mode: a tap sets `pos`, then the player walks to it at movementSpeed
    /// per fixed step.
    /// </summary>
    void TouchMove()
    {
        if(GameEngine.controller == Controller.OnPress)
        {
            if (!bSkilling && !bDead && !bZhonya)
            {
                // Only one-finger input sets a destination; a touch counts both when it starts and
                // when it is released.
                if (Input.touchCount == 1)
                {
                    Touch t0 = Input.GetTouch(0);

                    if (t0.phase == TouchPhase.Began || t0.phase == TouchPhase.Ended)
                    {
                        Vector3 touchPos = Camera.main.ScreenToWorldPoint(t0.position);
                        Vector2 touchPos_Vector = new Vector2(touchPos.x, touchPos.y);

                        // A raycast with zero direction returns the collider under the point. Hits
                        // on layer 5, Unity's UI layer, are ignored so button taps don't move the
                        // player.
                        RaycastHit2D hit = Physics2D.Raycast(touchPos_Vector, Vector2.zero);

                        if (hit.collider != null && hit.collider.gameObject.layer == 5)
                        {
                            return;
                        }

                        // Destination is clamped to x from -7.6 to 7.6 and y from -7 to 17.4; a
                        // tap at x 9 becomes x 7.6.
                        if (touchPos.x > 7.6f)
                            touchPos.x = 7.6f;
                        else if (touchPos.x < -7.6f)
                            touchPos.x = -7.6f;

                        if (touchPos.y > 17.4f)
                            touchPos.y = 17.4f;
                        else if (touchPos.y < -7)
                            touchPos.y = -7;

                        pos = new Vector3(touchPos.x, touchPos.y, 0);
                        // Kept for aiming Skill and Flash in this mode; it keeps the last tap's
                        // direction after the player arrives.
                        dir = (pos - trans.position).normalized;

                        MoveArrow.transform.position = new Vector3(pos.x, pos.y, pos.y);
                        // Deactivating and reactivating the arrow runs its OnEnable again, so it
                        // replays at the new point.
                        MoveArrow.SetActive(false);
                        MoveArrow.SetActive(true);

                        bMoving = true;
                    }
                }

                // Walks toward the touched point until it is reached.
                if (bMoving)
                {
                    trans.position = Vector3.MoveTowards(trans.position, pos, movementSpeed);
                    bMoving = trans.position != pos;
                }
            }
        }
    }

    /// <summary>
    /// Used by HeroType 0 and 1. The cooldown starts at once. The target lies 5 units along the
    /// joystick direction in OnPad or the last tap direction in OnPress, clamped to x ±7.6 and y
    /// from -7 to 17.4.
    /// </summary>
    public void Skill()
    {
        if (!bGrabbed && !bDead && !bZhonya)
        {
            usedSkill = true;
            anim.SetTrigger("isSkill");

            if (GameEngine.controller == Controller.OnPad)
            {
                // Example: at x 5 with dir.x 0.8, x becomes 9 and is clamped to 7.6, and y stays
                // at its computed value. A centred joystick gives a zero direction, so the target
                // is the current position.
                pos = new Vector3(trans.position.x + joystick.dir.x * 5, trans.position.y + joystick.dir.y * 5, 0);

                if (pos.x > 7.6f)
                {
                    pos.x = 7.6f;
                    pos = new Vector3(pos.x, trans.position.y + joystick.dir.y * 5, 0);
                }
                else if (pos.x < -7.6f)
                {
                    pos.x = -7.6f;
                    pos = new Vector3(pos.x, trans.position.y + joystick.dir.y * 5, 0);
                }

                if (pos.y > 17.4f)
                {
                    pos.y = 17.4f;
                    pos = new Vector3(pos.x, pos.y, 0);
                }
                else if (pos.y < -7)
                {
                    pos.y = -7;
                    pos = new Vector3(pos.x, pos.y, 0);
                }
            }
            else if (GameEngine.controller == Controller.OnPress)
            {
                pos = new Vector3(trans.position.x + dir.x * 5, trans.position.y + dir.y * 5, 0);

                if (pos.x > 7.6f)
                {
                    pos.x = 7.6f;
                    pos = new Vector3(pos.x, trans.position.y + dir.y * 5, 0);
                }
                else if (pos.x < -7.6f)
                {
                    pos.x = -7.6f;
                    pos = new Vector3(pos.x, trans.position.y + dir.y * 5, 0);
                }

                if (pos.y > 17.4f)
                {
                    pos.y = 17.4f;
                    pos = new Vector3(pos.x, pos.y, 0);
                }
                else if (pos.y < -7)
                {
                    pos.y = -7;
                    pos = new Vector3(pos.x, pos.y, 0);
                }
            }

            // For HeroType 0, UseSkill dashes to `pos` while this flag is set; HeroType 1 is moved
            // by MoveFlash, which also clears the flag.
            bSkilling = true;

            if (HeroType == 1)
                StartCoroutine(MoveFlash(pos));
        }
    }

    /// <summary>
    /// Used by HeroType 3 in two presses, aimed with joystick.dir in either control mode. The first
    /// press sends a shadow toward the target. A second press after the shadow arrives swaps places
    /// with it, and only then does the cooldown start.
    /// </summary>
    public void ZedSkill()
    {
        if (!bGrabbed && !bDead && !bZhonya)
        {
            anim.SetTrigger("isSkill");

            // Also skipped while a shadow is still travelling, so presses during that time only
            // replay the animation.
            if (!bShadow && !bSkillMove)
            {
                pos = new Vector3(trans.position.x + joystick.dir.x * 5, trans.position.y + joystick.dir.y * 5, 0);

                if (pos.x > 7.6f)
                {
                    pos.x = 7.6f;
                    pos = new Vector3(pos.x, trans.position.y + joystick.dir.y * 5, 0);
                }
                else if (pos.x < -7.6f)
                {
                    pos.x = -7.6f;
                    pos = new Vector3(pos.x, trans.position.y + joystick.dir.y * 5, 0);
                }

                if (pos.y > 17.4f)
                {
                    pos.y = 17.4f;
                    pos = new Vector3(pos.x, pos.y, 0);
                }
                else if (pos.y < -7)
                {
                    pos.y = -7;
                    pos = new Vector3(pos.x, pos.y, 0);
                }

                SkillButton_Circle.SetActive(true);

                GameEngine.SFX.PlayOneShot(Global.Zed_w_Start);
                ZedShadow = Instantiate(Global.Zed_Shadow);
                ZedShadow.GetComponent<Animator>().SetTrigger("isIdle");
                // The shadow's body stays hidden until UseSkill reports that the shadow has
                // reached `pos`.
                zedShadow_Body = ZedShadow.transform.Find("Zed_Body").gameObject;
                zedShadow_Body.SetActive(false);
                ZedShadow.transform.position = transform.position;

                bShadow = true;
                bSkilling = true;
                bSkillMove = true;

                // Started by name so the second press can stop it by the same name.
                StartCoroutine("ShadowDisappear");
            }
            else if (bShadow && !bSkillMove)
            {
                GameEngine.SFX.PlayOneShot(Global.Zed_w_Disappear);
                GameEngine.SFX.PlayOneShot(Global.Zed_w_Move);
                Vector3 position = ZedShadow.transform.position;

                // Stopping the timer first keeps it from firing later against a destroyed shadow.
                StopCoroutine("ShadowDisappear");

                GameObject ZedShadowEffect = Instantiate(Global.Zed_ShadowEffect);
                ZedShadowEffect.transform.position = position;
                GameObject ZedEffect = Instantiate(Global.Zed_ShadowEffect);
                ZedEffect.transform.position = transform.position;
                ZedShadow.transform.position = transform.position;
                transform.position = position;

                if (ZedShadow != null)
                    Destroy(ZedShadow);

                SkillButton_Circle.SetActive(false);

                usedSkill = true;
                bShadow = false;
                bSkilling = false;
            }
        }
    }

    /// <summary>
    /// If no second press comes within 4 seconds, the shadow vanishes with its effect and the
    /// cooldown starts without a swap.
    /// </summary>
    IEnumerator ShadowDisappear()
    {
        yield return new WaitForSeconds(4f);

        GameEngine.SFX.PlayOneShot(Global.Zed_w_Disappear);
        GameObject ZedShadowEffect = Instantiate(Global.Zed_ShadowEffect);
        ZedShadowEffect.transform.position = ZedShadow.transform.position;

        if (ZedShadow != null)
            Destroy(ZedShadow);

        SkillButton_Circle.SetActive(false);

        usedSkill = true;
        bShadow = false;
        bSkilling = false;
    }

    /// <summary>
    /// Used by HeroType 2. The first press leaves a sigil at the current spot and dashes toward the
    /// target. A second press after the dash arrives jumps back to the sigil, and only then does
    /// the cooldown start.
    /// </summary>
    public void LeblancSkill()
    {
        if (!bGrabbed && !bDead && !bZhonya)
        {
            anim.SetTrigger("isSkill");

            if (!bSigil && !bSkillMove)
            {
                pos = new Vector3(trans.position.x + joystick.dir.x * 5, trans.position.y + joystick.dir.y * 5, 0);

                if (pos.x > 7.6f)
                {
                    pos.x = 7.6f;
                    pos = new Vector3(pos.x, trans.position.y + joystick.dir.y * 5, 0);
                }
                else if (pos.x < -7.6f)
                {
                    pos.x = -7.6f;
                    pos = new Vector3(pos.x, trans.position.y + joystick.dir.y * 5, 0);
                }

                if (pos.y > 17.4f)
                {
                    pos.y = 17.4f;
                    pos = new Vector3(pos.x, pos.y, 0);
                }
                else if (pos.y < -7)
                {
                    pos.y = -7;
                    pos = new Vector3(pos.x, pos.y, 0);
                }

                SkillButton_Circle.SetActive(true);

                GameEngine.SFX.PlayOneShot(Global.Leblanc_w_Start);
                Distortion = Instantiate(Global.Leblanc_Sigil);
                Distortion.transform.position = transform.position;
                // The return point is copied, so it stays fixed while the player dashes away.
                sigilPos = transform.position;

                bSigil = true;
                bSkilling = true;
                bSkillMove = true;

                StartCoroutine("SigilDisappear");
            }
            else if (bSigil && !bSkillMove)
            {
                StopCoroutine("SigilDisappear");

                GameEngine.SFX.PlayOneShot(Global.Leblanc_w_Return);
                GameObject ReturnEffect = Instantiate(Global.Leblanc_ReturnEffect);
                ReturnEffect.transform.position = transform.position;

                if (Distortion != null)
                    Destroy(Distortion);

                transform.position = sigilPos;

                SkillButton_Circle.SetActive(false);

                usedSkill = true;
                bSigil = false;
            }
        }
    }

    /// <summary>
    /// If no return press comes within 4 seconds, the sigil goes away and the cooldown starts;
    /// bSkilling was already cleared when the dash arrived.
    /// </summary>
    IEnumerator SigilDisappear()
    {
        yield return new WaitForSeconds(4f);

        if (Distortion != null)
            Destroy(Distortion);

        SkillButton_Circle.SetActive(false);

        usedSkill = true;
        bSigil = false;
    }

    /// <summary>
    /// Teleports 5 units along the aim direction, with x clamped to ±7.6 and y capped at 17.5, and
    /// starts a 30 second cooldown.
    /// </summary>
    public void Flash()
    {
        if(!bGrabbed && !bFlash && !bZhonya)
        {
            GameEngine.SFX.PlayOneShot(Global.Flash_Sound);

            bFlash = true;

            if (GameEngine.controller == Controller.OnPad)
            {
                pos = new Vector3(trans.position.x + joystick.dir.x * 5, trans.position.y + joystick.dir.y * 5, 0);

                if (pos.x > 7.6f)
                {
                    pos.x = 7.6f;
                    pos = new Vector3(pos.x, trans.position.y + joystick.dir.y * 5, 0);
                }
                else if (pos.x < -7.6f)
                {
                    pos.x = -7.6f;
                    pos = new Vector3(pos.x, trans.position.y + joystick.dir.y * 5, 0);
                }

                if (pos.y > 17.5f)
                {
                    pos.y = 17.5f;
                    pos = new Vector3(pos.x, pos.y, 0);
                }
            }
            else if (GameEngine.controller == Controller.OnPress)
            {
                pos = new Vector3(trans.position.x + dir.x * 5, trans.position.y + dir.y * 5, 0);

                if (pos.x > 7.6f)
                {
                    pos.x = 7.6f;
                    pos = new Vector3(pos.x, trans.position.y + dir.y * 5, 0);
                }
                else if (pos.x < -7.6f)
                {
                    pos.x = -7.6f;
                    pos = new Vector3(pos.x, trans.position.y + dir.y * 5, 0);
                }

                if (pos.y > 17.5f)
                {
                    pos.y = 17.5f;
                    pos = new Vector3(pos.x, pos.y, 0);
                }
            }

            // The effect stays at the starting point and is reactivated so it plays again.
            FlashEffect.transform.position = trans.position;
            FlashEffect.SetActive(false);
            FlashEffect.SetActive(true);

            // Invincibility covers the first 0.1 s after the jump.
            StartCoroutine(FlashInvincibility());

            trans.position = pos;
            bUsedFlash = true;
            bFlash = false;
        }
    }

    IEnumerator FlashInvincibility()
    {
        Invincibility = true;

        yield return new WaitForSeconds(0.1f);

        Invincibility = false;
    }

    /// <summary>
    /// Moves skill targets a little each fixed step. HeroType 0 dashes the player at 20 units per
    /// second and HeroType 2 at 17; HeroType 3 moves the shadow instead. HeroType 1 is not handled
    /// here. In stasis nothing moves.
    /// </summary>
    void UseSkill()
    {
        if (bSkilling && !bZhonya)
        {
            if (HeroType == 0 || HeroType == 2)
            {
                if (trans.position != pos)
                {
                    if (HeroType == 0)
                        trans.position = Vector3.MoveTowards(trans.position, pos, Time.deltaTime * 20);
                    if (HeroType == 2)
                        trans.position = Vector3.MoveTowards(trans.position, pos, Time.deltaTime * 17);
                }
                else if (transform.position == pos)
                {
                    if (HeroType == 0)
                    {
                        bSkilling = false;
                        bSkillMove = false;
                    }
                    else if (HeroType == 2)
                    {
                        bSkillMove = false;
                        bSkilling = false;

                        anim.SetTrigger("isIdle");
                    }
                }
            }
            else if (HeroType == 3 && ZedShadow != null)
            {
                if (ZedShadow.transform.position != pos && bSkillMove)
                {
                    ZedShadow.transform.position = Vector3.MoveTowards(ZedShadow.transform.position, pos, Time.deltaTime * 20);
                }
                else if (ZedShadow.transform.position == pos && bSkillMove)
                {
                    // The shadow becomes visible on arrival, and clearing bSkillMove lets the
                    // second ZedSkill press swap.
                    zedShadow_Body.SetActive(true);
                    bSkillMove = false;
                }
            }
        }
    }

    /// <summary>
    /// The parameter hides the field, so the jump goes to the target captured at the call even if
    /// `pos` changes during the 0.1 s wait. The skill stays active for 0.55 s after the jump.
    /// </summary>
    IEnumerator MoveFlash(Vector3 pos)
    {
        yield return new WaitForSeconds(0.1f);
        trans.position = pos;

        yield return new WaitForSeconds(0.55f);
        bSkilling = false;
    }

    /// <summary>
    /// Starts stasis: the collider is off, the animation is frozen and the player is invincible.
    /// While bZhonya is set, FixedUpdate skips HP drain and movement, skills and UseSkill do
    /// nothing. The 60 second cooldown starts at once, alongside the stasis.
    /// </summary>
    public void UseZhonya()
    {
        if (!bGrabbed)
        {
            GameEngine.SFX.PlayOneShot(Global.Zhonya_Sound);
            GetComponent<BoxCollider2D>().enabled = false;

            bUsedZhonya = true;
            bZhonya = true;
            anim.speed = 0;

            Invincibility = true;

            player.ZhonyaCheck();

            StartCoroutine(ZhonyaEffect());
        }
    }

    /// <summary>
    /// After ZhonyaTimer seconds, restores the collider, animation speed and vulnerability, then
    /// notifies the enemy again.
    /// </summary>
    IEnumerator ZhonyaEffect()
    {
        yield return new WaitForSeconds(ZhonyaTimer);

        GetComponent<BoxCollider2D>().enabled = true;
        anim.speed = 1;
        Invincibility = false;
        bZhonya = false;

        player.ZhonyaCheck();
    }

    /// <summary>
    /// Ticks each running cooldown by the fixed step, keeping its button disabled and its overlay
    /// and label shown, then re-enables the button and refills the timer once it reaches zero.
    /// Example: 6 seconds at a 0.02 s step takes 300 steps, and 5.4 seconds left displays as "5".
    /// </summary>
    void SkillTimer()
    {
        if (usedSkill)
        {
            SkillButton.enabled = false;
            CooltimeSprite.gameObject.SetActive(true);
            Cooltime.gameObject.SetActive(true);
            SkillCooltimer -= Time.deltaTime;
            CooltimeSprite.fillAmount = SkillCooltimer / SkillCooltime;
            Cooltime.text = Mathf.Round(SkillCooltimer).ToString();

            if (SkillCooltimer <= 0)
            {
                SkillButton.enabled = true;
                CooltimeSprite.gameObject.SetActive(false);
                Cooltime.gameObject.SetActive(false);
                usedSkill = false;
                SkillCooltimer = SkillCooltime;
            }
        }

        if (bUsedFlash)
        {
            Flash_SkillButton.enabled = false;
            Flash_CooltimeSprite.gameObject.SetActive(true);
            Flash_Cooltime.gameObject.SetActive(true);
            Flash_SkillCooltimer -= Time.deltaTime;
            Flash_CooltimeSprite.fillAmount = Flash_SkillCooltimer / Flash_SkillCooltime;
            Flash_Cooltime.text = Mathf.Round(Flash_SkillCooltimer).ToString();

            if (Flash_SkillCooltimer <= 0)
            {
                Flash_SkillButton.enabled = true;
                Flash_CooltimeSprite.gameObject.SetActive(false);
                Flash_Cooltime.gameObject.SetActive(false);
                bUsedFlash = false;
                Flash_SkillCooltimer = Flash_SkillCooltime;
            }
        }

        if (bUsedZhonya)
        {
            Zhonya_SkillButton.enabled = false;
            Zhonya_CooltimeSprite.gameObject.SetActive(true);
            Zhonya_Cooltime.gameObject.SetActive(true);
            ZhonyaCoolTimer -= Time.deltaTime;
            Zhonya_CooltimeSprite.fillAmount = ZhonyaCoolTimer / ZhonyaCoolTime;
            Zhonya_Cooltime.text = Mathf.Round(ZhonyaCoolTimer).ToString();

            if (ZhonyaCoolTimer <= 0)
            {
                Zhonya_SkillButton.enabled = true;
                Zhonya_CooltimeSprite.gameObject.SetActive(false);
                Zhonya_Cooltime.gameObject.SetActive(false);
                bUsedZhonya = false;
                ZhonyaCoolTimer = ZhonyaCoolTime;
            }
        }
    }

    /// <summary>
    /// Layer checks and pickup checks are separate: a pickup is handled by name whatever its layer.
    /// </summary>
    void OnTriggerEnter2D(Collider2D col)
    {
        if (col.gameObject.layer == 11)
        {
            // A layer 11 trigger is ignored while invincible. Otherwise the shield absorbs it if
            // charged, leaving this controller ungrabbed and starting the recharge.
            if (!Invincibility)
            {
                if (bShield)
                {
                    Player.bGrabbed = true;
                    bShield = false;
                    BansheeShield.SetActive(bShield);
                    bansheeRoutine = StartCoroutine(BansheeCooltime());
                }
                else
                {
                    // The grab sets this controller's flag, marks the shared Player state and
                    // counts the grab. It also stops any pending shield recharge, so no shield
                    // returns.
                    bGrabbed = true;
                    Player.bGrabbed = true;
                    Player.GrabbedEnemy++;

                    if (PlayerData.bVansh == 1 && bansheeRoutine != null)
                    {
                        StopCoroutine(bansheeRoutine);
                    }
                }
            }
        }
        else if (col.gameObject.layer == 10)
        {
            // Layer 10 ends the game at once unless the player is already grabbed.
            if (!bGrabbed)
                engine.GameOver();
        }

        // Pickups are matched by the name Instantiate gives a copy of a prefab, so the pickup
        // prefabs must keep those names.
        if (col.gameObject.name == "Evade_HP(Clone)")
        {
            int HP_Restore = 0;

            if (PlayerData.bSpirit == 1)
                HP_Restore = (int)(6 * Visage);
            else
                HP_Restore = 6;

            col.gameObject.SetActive(false);
            RestoreHPPool();
            GameEngine.SFX.PlayOneShot(Global.RestoreHP);

            GameEngine.getHPPack++;
            // Each pickup lowers the engine's count for its kind before asking the engine to make
            // a new one; the engine's coroutines run on this component.
            GameEngine.HpPackLimit -= 1;

            RestoreHP(HP_Restore);
            StartCoroutine(engine.GenerateHPPack());
        }
        else if (col.gameObject.name == "Evade_Gold(Clone)")
        {
            col.gameObject.SetActive(false);
            CoinParticlePool();
            GoldLabelPool();
            GameEngine.SFX.PlayOneShot(Global.GetGold);
            GameEngine.GoldPackLimit -= 1;
            GetGold(getGold);
            StartCoroutine(engine.GenerateGold());
        }
        else if(col.gameObject.name == "Evade_CoolTime(Clone)")
        {
            col.gameObject.SetActive(false);
            GetCooldownPool();
            GameEngine.SFX.PlayOneShot(Global.CooldownSound);
            GameEngine.CoolTimePackLimit -= 1;
            // Takes 5 seconds off every running cooldown.
            GetCooltime(5);
            StartCoroutine(engine.GenerateCoolTime());
        }
    }

    /// <summary>
    /// Reached from MinusHP when HP runs out or from FixedUpdate when a grab kills. It empties the
    /// bar, marks the player dead and ends the game.
    /// </summary>
    public void Dead()
    {
        CurrentHP = 0;
        HPBar.GetComponent<UIProgressBar>().value = CurrentHP / HPMax;

        anim.SetTrigger("isIdle");
        bDead = true;
        engine.GameOver();
    }

    /// <summary>
    /// Reuses the first inactive HP effect in the shared pool, or creates one and adds it when none
    /// is free or the list is empty. The effect appears at the player's position.
    /// </summary>
    void RestoreHPPool()
    {
        if (ObjectPool.GetRestoreHP.Count > 0)
        {
            for (int i = 0; i < ObjectPool.GetRestoreHP.Count; i++)
            {
                if (!ObjectPool.GetRestoreHP[i].activeInHierarchy)
                {
                    ObjectPool.GetRestoreHP[i].SetActive(true);
                    ObjectPool.GetRestoreHP[i].transform.position = transform.position;
                    return;
                }
            }

            if (ObjectPool.GetRestoreHP[ObjectPool.GetRestoreHP.Count - 1].activeInHierarchy)
            {
                GameObject getParticle = Instantiate(Global.Get_HPEffect);
                ObjectPool.GetRestoreHP.Add(getParticle);
                getParticle.SetActive(true);
                getParticle.transform.position = transform.position;
            }
        }
        else
        {
            GameObject getParticle = Instantiate(Global.Get_HPEffect);
            ObjectPool.GetRestoreHP.Add(getParticle);
            getParticle.SetActive(true);
            getParticle.transform.position = transform.position;
        }
    }

    /// <summary>
    /// Same reuse-or-create pattern as RestoreHPPool, for the coin particle.
    /// </summary>
    void CoinParticlePool()
    {
        if (ObjectPool.GoldParticles.Count > 0)
        {
            for (int i = 0; i < ObjectPool.GoldParticles.Count; i++)
            {
                if (!ObjectPool.GoldParticles[i].activeInHierarchy)
                {
                    ObjectPool.GoldParticles[i].SetActive(true);
                    ObjectPool.GoldParticles[i].transform.position = transform.position;
                    return;
                }
            }

            if (ObjectPool.GoldParticles[ObjectPool.GoldParticles.Count - 1].activeInHierarchy)
            {
                GameObject getCoinParticle = Instantiate(Global.CoinParticle);
                ObjectPool.GoldParticles.Add(getCoinParticle);
                getCoinParticle.SetActive(true);
                getCoinParticle.transform.position = transform.position;
            }
        }
        else
        {
            GameObject getCoinParticle = Instantiate(Global.CoinParticle);
            ObjectPool.GoldParticles.Add(getCoinParticle);
            getCoinParticle.SetActive(true);
            getCoinParticle.transform.position = transform.position;
        }
    }

    /// <summary>
    /// Same reuse-or-create pattern, for the cooldown pickup effect.
    /// </summary>
    void GetCooldownPool()
    {
        if (ObjectPool.GetCooldown.Count > 0)
        {
            for (int i = 0; i < ObjectPool.GetCooldown.Count; i++)
            {
                if (!ObjectPool.GetCooldown[i].activeInHierarchy)
                {
                    ObjectPool.GetCooldown[i].SetActive(true);
                    ObjectPool.GetCooldown[i].transform.position = transform.position;
                    return;
                }
            }

            if (ObjectPool.GetCooldown[ObjectPool.GetCooldown.Count - 1].activeInHierarchy)
            {
                GameObject getCooltime = Instantiate(Global.Get_CooltimeEffect);
                ObjectPool.GetCooldown.Add(getCooltime);
                getCooltime.SetActive(true);
                getCooltime.transform.position = transform.position;
            }
        }
        else
        {
            GameObject getCooltime = Instantiate(Global.Get_CooltimeEffect);
            ObjectPool.GetCooldown.Add(getCooltime);
            getCooltime.SetActive(true);
            getCooltime.transform.position = transform.position;
        }
    }

    /// <summary>
    /// Same reuse-or-create pattern for the "+15" gold popup, which is parented under the in-game
    /// UI.
    /// </summary>
    void GoldLabelPool()
    {
        if (ObjectPool.GoldLabel.Count > 0)
        {
            for (int i = 0; i < ObjectPool.GoldLabel.Count; i++)
            {
                if (!ObjectPool.GoldLabel[i].activeInHierarchy)
                {
                    ObjectPool.GoldLabel[i].SetActive(true);
                    ObjectPool.GoldLabel[i].transform.SetParent(engine.InGame_UI.transform);
                    // World position is scaled into the UI's local units: a player at (3, 6) puts
                    // the label at (99.9, 199.8).
                    ObjectPool.GoldLabel[i].transform.localPosition = new Vector3(transform.position.x * 33.3f, transform.position.y * 33.3f, 0);
                    ObjectPool.GoldLabel[i].transform.localScale = new Vector3(1, 1, 1);
                    ObjectPool.GoldLabel[i].GetComponent<UILabel>().text = "+" + getGold;
                    return;
                }
            }

            if (ObjectPool.GoldLabel[ObjectPool.GoldLabel.Count - 1].activeInHierarchy)
            {
                GameObject goldPopup = Instantiate(Global.GoldUI);
                ObjectPool.GoldLabel.Add(goldPopup);
                // A new label goes under the pool's parent first, then moves to the in-game UI;
                // its scale is reset after each parent change.
                goldPopup.transform.SetParent(pool.Parent);
                goldPopup.transform.localScale = new Vector3(1, 1, 1);
                goldPopup.SetActive(true);
                goldPopup.transform.SetParent(engine.InGame_UI.transform);
                goldPopup.transform.localPosition = new Vector3(transform.position.x * 33.3f, transform.position.y * 33.3f, 0);
                goldPopup.transform.localScale = new Vector3(1, 1, 1);
                goldPopup.GetComponent<UILabel>().text = "+" + getGold;
            }
        }
        else
        {
            GameObject goldPopup = Instantiate(Global.GoldUI);
            ObjectPool.GoldLabel.Add(goldPopup);
            goldPopup.transform.SetParent(pool.Parent);
            goldPopup.transform.localScale = new Vector3(1, 1, 1);
            goldPopup.SetActive(true);
            goldPopup.transform.SetParent(engine.InGame_UI.transform);
            goldPopup.transform.localPosition = new Vector3(transform.position.x * 33.3f, transform.position.y * 33.3f, 0);
            goldPopup.transform.localScale = new Vector3(1, 1, 1);
            goldPopup.GetComponent<UILabel>().text = "+" + getGold;
        }
    }
}
