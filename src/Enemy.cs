/*
 * Runs one enemy from each activation until it is hidden again. On every enable it reads its layer
 * to choose between a minion that walks straight down (layer 8) and a hero that wanders and uses a
 * timed skill (layer 9). It then rolls stats from the game mode and the elapsed game time, and
 * places itself at the top of the field. Each frame Update moves it, makes it follow the grab
 * weapon while grabbed, runs the skill routines picked by object name and applies fever slowdown.
 * Skills share bSkill, bStartSkill and the pos target: SkillTimer raises bSkill after a delay, one
 * routine acts on it, then clears both flags and restarts SkillTimer. Trigger contacts, sorted by
 * layer, cause a grab, damage, a slow or a restriction, or reaching the defence line. Effects and
 * gold labels come from ObjectPool lists that grow when no inactive entry is found.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Enemy : MonoBehaviour {

    ObjectPool pool;
    GameEngine engine;
    Animator anim;
    Player player;
    /// <summary>
    /// Slow_Effect and Restrict_Effect are switched on only for Type 2 enemies but switched off for
    /// any type. BlackShield mirrors bShield, and Leblanc_ReturnEffect is shown when the sigil
    /// return fires.
    /// </summary>
    public GameObject Slow_Effect, Restrict_Effect, BlackShield, Leblanc_ReturnEffect;

    /// <summary>
    /// Created once by TypeCheck for a Type 2 enemy and kept across re-enables. Update keeps it 2
    /// units above the enemy, and the damage branches set its fill to HP / HPMax.
    /// </summary>
    GameObject HPBar;

    /// <summary>
    /// Set only by TypeCheck from the layer. On any other layer the value from the previous
    /// activation (initially 0) stays.
    /// </summary>
    int Type;           //1: 일반몹, 2: 어빌리티를 사용하는 챔피언
    int HP;             //아군에게 잡히기 전까지
    int HPMax;
    int Attack;
    int Score;            //점수
    int Gold;
    float Speed;        //이동속도

    bool bGrabbed;      //그랩에 잡힌 상태인가
    bool bDead;

    int SkillType = 0;           //1: 바로 사용, 2: 랜덤 시간 스킬 사용
    float CaitTimer = 0.25f;            //카이틀린 스킬이펙트 이후 딜레이
    /// <summary>
    /// Shared movement target for HeroMove and every skill routine. Its z is always set equal to
    /// its y, as StartPos does for the enemy itself.
    /// </summary>
    Vector3 pos;
    /// <summary>
    /// Delay SkillTimer waits before raising bSkill. OnEnable rolls it at 0.5–3 s, and each
    /// SkillTimer run rerolls it at 2–3 s for the next round.
    /// </summary>
    float skillTimer;
    float randomSpeed;
    float AccSpeed;

    /// <summary>
    /// bStartMove is true while walking to a wander target. bSkill is raised by SkillTimer to
    /// request a skill and blocks HeroMove while set. bStartSkill marks a skill already started, so
    /// its setup runs once.
    /// </summary>
    bool bStartMove, bSkill, bStartSkill;
    /// <summary>
    /// bSigil and bShadow mark a live sigil or shadow, so the skill spawns only one and only clears
    /// the mark when that object goes away.
    /// </summary>
    bool bSigil;
    bool bShadow;

    GameObject Distortion;
    GameObject zedShadow;
    GameObject zedShadow_Body;
    GameObject windWall;

    Vector3 shadowPos, sigilPos;

    /// <summary>
    /// While true, a grab contact does not catch the enemy and only pops the shield.
    /// </summary>
    public bool bShield;

    /// <summary>
    /// feverSlow marks that CheckFever has already saved Speed into prevSpeed for the current fever
    /// slowdown.
    /// </summary>
    bool feverSlow;
    float prevSpeed;
    bool bRestrict;
    bool bSlow;
    /// <summary>
    /// Speed saved at the first Thresh slow hit, restored by the Slow coroutine after 6 s.
    /// </summary>
    float prevSlowSpeed;
    bool bKnockback;
    /// <summary>
    /// Point the enemy is pushed toward while bKnockback is set; Update clears the flag once the y
    /// is reached.
    /// </summary>
    Vector3 knockBackPos;

    // Use this for initialization
    void Start () {

        // Scene objects are looked up by name once. Unity runs the first OnEnable before Start, so
        // OnEnable itself uses only static state.
        pool = GameObject.Find("ObjectPool").GetComponent<ObjectPool>();
        engine = GameObject.Find("GameEngine").GetComponent<GameEngine>();
        anim = GetComponent<Animator>();

        // Picks the Player component of the chosen character (0, 1 or 2) and its skin index.
        // Update reads its GrabWeapon while this enemy is grabbed.
        switch (PlayerData.SelectedCharacter)
        {
            case 0:
                player = engine.Character[PlayerData.bSelectedSkin].GetComponent<Player>();
                break;
            case 1:
                player = engine.Thresh[PlayerData.bSelectedSkin].GetComponent<Player>();
                break;
            case 2:
                player = engine.Nautilus[PlayerData.bSelectedSkin].GetComponent<Player>();
                break;
        }
    }

	/// <summary>
	/// Resets the pooled enemy on every activation, except in GRABvsEVADE mode. TypeCheck must run
	/// before SettingEnemy because the stats depend on Type.
	/// </summary>
	void OnEnable()
    {
        if (GameEngine.gameType != GameType.GRABvsEVADE)
        {
            // Type still holds the value from the previous activation here, since TypeCheck runs
            // only below.
            if (Type == 2)
            {
                Slow_Effect.SetActive(false);
                Restrict_Effect.SetActive(false);
            }

            TypeCheck();
            SettingEnemy();
            StartPos();

            // Runs after SettingEnemy so the bar shows the fresh HP. For example, a hero at 3/3
            // gives a full bar of 1.
            if (HPBar != null)
            {
                HPBar.transform.position = transform.position;
                HPBar.GetComponent<UIProgressBar>().value = (float)HP / (float)HPMax;
                HPBar.SetActive(true);
            }

            //enemy 스킬 타입 설정
            if (gameObject.name == "Ash(Clone)" || gameObject.name == "Annie(Clone)" || gameObject.name == "Soraka(Clone)" ||
                gameObject.name == "Morgana(Clone)" || gameObject.name == "Syndra_1(Clone)" || gameObject.name == "Darius_1(Clone)") //바로 스킬 사용
            {
                // These enemies start nothing timed from here, except the one Morgana shield loop
                // started below.
                SkillType = 1;
            }
            else
            {
                SkillType = 2;              //랜덤 시간 스킬 사용
            }

            // Stopping by name before starting keeps a re-enabled enemy from running two copies of
            // the same coroutine.
            if (Type == 2)
            {
                if (SkillType == 2)
                {
                    StopCoroutine("SkillTimer");
                    // The first skill comes after 0.5–3 s, shorter than the 2–3 s that SkillTimer
                    // sets for later rounds.
                    skillTimer = Random.Range(0.5f, 3f);
                    StartCoroutine("SkillTimer");
                }
                else if (gameObject.name == "Morgana(Clone)")
                {
                    StopCoroutine("Shield");
                    bShield = false;
                    BlackShield.SetActive(bShield);
                    StartCoroutine("Shield");
                }
            }
        }
    }

    /// <summary>
    /// Type 1 for layer 8, Type 2 for layer 9. A Type 2 enemy gets its own HP bar under InGameUI
    /// the first time only.
    /// </summary>
    void TypeCheck()
    {
        if (gameObject.layer == 8)
        {
            Type = 1;
        }
        else if (gameObject.layer == 9)
        {
            Type = 2;
        }

        if (Type == 2 && HPBar == null)
        {
            HPBar = Instantiate(Global.Enemy_HpBar);
            HPBar.transform.SetParent(GameObject.Find("InGameUI").transform);
            HPBar.transform.localScale = new Vector3(1, 1, 1);
        }
            
    }

    /// <summary>
    /// Rolls stats from Type, mode and GameEngine.GameTimer, then clears every status and skill
    /// flag left from the last life.
    /// </summary>
    void SettingEnemy()
    {
        if (Type == 1)
        {
            randomSpeed = Random.Range(3f, 5f);
            // Speed grows with game time, capped at 20. At GameTimer 100 the bonus is 5, so a
            // minion moves at 8–10; the cap is reached at 400.
            AccSpeed = GameEngine.GameTimer * 0.05f;
            if(AccSpeed >= 20f)
            {
                AccSpeed = 20f;
            }
            Speed = randomSpeed + AccSpeed;
            HPMax = 1;
            HP = HPMax;
            Attack = 1;
            Score = 1;
            Gold = 1;
        }
        else if (Type == 2)
        {
            if (GameEngine.gameType == GameType.ARCADE || GameEngine.gameType == GameType.ARCADE_PRACTICE)
            {
                randomSpeed = Random.Range(2f, 3f);
                // Arcade heroes gain 0.075 per unit of game time, capped at 7. At 100 the raw 7.5
                // is clamped to 7, giving a speed of 9–10.
                AccSpeed = GameEngine.GameTimer * 0.075f;
                if (AccSpeed >= 7f)
                {
                    AccSpeed = 7f;
                }
                Attack = 3;
                Score = 3;
            }
            else if (GameEngine.gameType == GameType.GRAB || GameEngine.gameType == GameType.GRAB_PRACTICE)
            {
                randomSpeed = Random.Range(3f, 5f);
                // Grab-mode heroes use the minion formula with a cap of 12, reached at GameTimer
                // 240.
                AccSpeed = GameEngine.GameTimer * 0.05f;
                if (AccSpeed >= 12f)
                {
                    AccSpeed = 12f;
                }
                Attack = 1;
                Score = 5;
            }
            // In a mode matching neither branch, randomSpeed, AccSpeed, Attack and Score keep
            // their values from the previous activation.
            Speed = randomSpeed + AccSpeed;
            HPMax = 3;
            HP = HPMax;
            Gold = 5;     //기본 5
            Restrict_Effect.SetActive(false);
        }

        bSlow = false;
        bKnockback = false;
        bRestrict = false;

        bGrabbed = false;

        CaitTimer = 0.25f;
        bSkill = false;
        bStartSkill = false;
        bSigil = false;
        bShadow = false;
    }
	
	// Update is called once per frame
	void Update () {

        // A restricted enemy stays still, and a knocked-back one only slides toward knockBackPos
        // at 20 units per second. The exact y comparison works because MoveTowards returns the
        // target itself on the last step.
        if (!bKnockback && !bRestrict)
        {
            MinionMove();
            HeroMove();
        }
        else if (bKnockback)
        {
            transform.position = Vector3.MoveTowards(transform.position, knockBackPos, Time.deltaTime * 20);
            if(transform.position.y == knockBackPos.y)
            {
                bKnockback = false;
            }
        }

        // Game over zeroes Speed every frame and stops new skill timers.
        if (GameEngine.bGameOver)
        {
            Speed = 0;
            StopCoroutine("SkillTimer");
        }

        // A grabbed enemy is pinned to the grab weapon each frame, which overrides any movement
        // above.
        if (bGrabbed && !bShield)
        {
            transform.position = player.GrabWeapon.transform.position;
        }

        // Player.bKillGrabEnemy stays set until Dead brings Player.GrabbedEnemy to 0, so every
        // grabbed enemy dies on its next frame.
        if (bGrabbed && Player.bKillGrabEnemy)
        {
            Dead();
        }

        // Each skill routine first checks the object name, so at most one of them acts for a given
        // enemy.
        Flash();
        Dash();
        ZedSkill();
        YasuoSkill();
        LeblancSkill();

        // Below y 0 the skill timer and Morgana's shield loop are stopped and the shield is
        // dropped.
        if (transform.position.y < 0f)
        {
            if (gameObject.name == "Morgana(Clone)")
            {
                StopCoroutine("Shield");
                bShield = false;
                BlackShield.SetActive(bShield);
            }

            StopCoroutine("SkillTimer");
        }

        if (HPBar != null)
        {
            HPBar.transform.position = new Vector3(transform.position.x, transform.position.y + 2, 0);
        }

        // Runs last so its fever speed overrides the Speed that the other steps use next frame.
        CheckFever();
    }

    /// <summary>
    /// Spawns at a random x in -7..7 and at y 21, with z equal to y.
    /// </summary>
    void StartPos()
    {
        float ranX = Random.Range(-7f, 7f);
        transform.position = new Vector3(ranX, 21f, 21f);
        bDead = false;
    }

    /// <summary>
    /// Moves a Type 2 enemy toward random targets, choosing a new one when the last is reached and
    /// pausing while a skill is requested.
    /// </summary>
    void HeroMove()
    {
        if (!GameEngine.bGameOver && !bGrabbed && !bDead && Type == 2)
        {
            if(!bStartMove && !bSkill)
            {
                bStartMove = true;
                float ranWidth = Random.Range(7f, 10f);     //움직이는 가로 범위
                float ranX = Random.Range(-7f, 7f);
                // The target y lies between the current y and ranWidth below it, so heroes only
                // drift down. For example, from y 21 with width 8, the target y is 13–21.
                float ranY = Random.Range(transform.position.y - ranWidth, transform.position.y);
                
                pos = new Vector3(ranX, ranY, ranY);
                
                // Flips the sprite by the sign of the x scale to face the target.
                if (pos.x > transform.position.x)
                {
                    transform.localScale = new Vector3(-1, 1, 1);
                }
                else
                {
                    transform.localScale = new Vector3(1, 1, 1);
                }
            }

            
            // Exact equality is reached because MoveTowards lands on the target when within one
            // step. That lets bStartMove reset and a new target be chosen.
            if (transform.position != pos && bStartMove && !bSkill)
            {
                transform.position = Vector3.MoveTowards(transform.position, pos, Time.deltaTime * Speed);
            }
            else if (transform.position == pos && !bSkill)
            {
                bStartMove = false;
            }
        }
    }

    /// <summary>
    /// Checks its conditions only when it starts, and runs once per start: it waits skillTimer,
    /// rerolls the next delay and raises bSkill. Each skill routine restarts it when finished.
    /// </summary>
    IEnumerator SkillTimer()        //스킬 사용
    {
        if(SkillType == 2 && GameEngine.bGameStart && !GameEngine.bGameOver && !bDead)
        {
            yield return new WaitForSeconds(skillTimer);
            skillTimer = Random.Range(2f, 3f);
            bSkill = true;
        }
    }

    /// <summary>
    /// Dash skill for the three names listed. It picks a point with CalcDist, faces it, plays the
    /// skill animation, then moves there at 20 units per second.
    /// </summary>
    void Dash()
    {
        if (gameObject.name == "Caitlyn(Clone)" || gameObject.name =="Lucian(Clone)" || gameObject.name == "Vayne(Clone)")
        {
            if (bSkill && !GameEngine.bGameOver && !bGrabbed && !bDead && Type == 2)
            {
                if (!bStartSkill)
                {
                    bStartSkill = true;
                    bStartMove = false;
                    
                    // At y 0 or below no new target is drawn, so the dash heads to the last pos.
                    if (transform.position.y > 0)
                    {
                        CalcDist();

                        if (pos.x > transform.position.x)
                        {
                            // Caitlyn's sprite uses the opposite scale sign from the others for
                            // the same direction.
                            if (gameObject.name == "Caitlyn(Clone)")
                                transform.localScale = new Vector3(1, 1, 1);
                            else
                                transform.localScale = new Vector3(-1, 1, 1);
                        }
                        else
                        {
                            if (gameObject.name == "Caitlyn(Clone)")
                                transform.localScale = new Vector3(-1, 1, 1);
                            else
                                transform.localScale = new Vector3(1, 1, 1);
                        }

                        anim.SetTrigger("isSkill");
                    }
                }
                if (gameObject.name == "Caitlyn(Clone)")
                {
                    // Caitlyn's dash starts only after CaitTimer (0.25 s) has counted down; the
                    // timer is reset on arrival.
                    CaitTimer -= Time.deltaTime;
                    if (CaitTimer <= 0)
                    {
                        if (transform.position != pos && !bGrabbed && bStartSkill)
                        {
                            transform.position = Vector3.MoveTowards(transform.position, pos, Time.deltaTime * 20);
                        }
                        else if (transform.position == pos && !bGrabbed && bStartSkill)
                        {
                            CaitTimer = 0.25f;
                            bSkill = false;
                            bStartSkill = false;
                            StartCoroutine("SkillTimer");
                        }
                    }
                }
                else if (transform.position != pos && !bGrabbed && bStartSkill)
                {
                    transform.position = Vector3.MoveTowards(transform.position, pos, Time.deltaTime * 20);
                }
                else if (transform.position == pos && !bGrabbed && bStartSkill)
                {
                    bSkill = false;
                    bStartSkill = false;
                    StartCoroutine("SkillTimer");
                }
            }
        }
        
    }
    /*Leblanc Code Start*/
    void LeblancSkill()
    {
        if (gameObject.name == "Leblanc(Clone)")
        {
            if (bSkill && !GameEngine.bGameOver && !bGrabbed && !bDead && Type == 2)
            {
                if (!bStartSkill)
                {
                    bStartSkill = true;
                    bStartMove = false;
                    
                    if (transform.position.y > 0)
                    {
                        CalcDist();
                        if (pos.x > transform.position.x)
                        {
                            transform.localScale = new Vector3(-1, 1, 1);
                        }
                        else
                        {
                            transform.localScale = new Vector3(1, 1, 1);
                        }
                        anim.SetTrigger("isSkill");
                    }

                    if (!bSigil)
                    {
                        GameEngine.SFX.PlayOneShot(Global.Leblanc_w_Start);
                        Distortion = Instantiate(Global.Leblanc_Sigil);
                        Distortion.transform.position = transform.position;
                        // The start position is stored so ReturnLeblanc can jump back to it.
                        sigilPos = transform.position;
                        bSigil = true;
                    }
                }

                if (transform.position != pos && !bGrabbed && bStartSkill)
                {
                    transform.position = Vector3.MoveTowards(transform.position, pos, Time.deltaTime * 17);
                }
                else if (transform.position == pos && !bGrabbed && bStartSkill)
                {
                    anim.SetTrigger("isWalk");
                    bSkill = false;
                    bStartSkill = false;

                    // Random.Range(0, 2) on ints yields 0 or 1, so each outcome has half the
                    // chance.
                    int random = Random.Range(0, 2);
                    if(random == 0)
                    {
                        StartCoroutine(ReturnLeblanc());
                    }
                    else
                    {
                        StartCoroutine(DisappearSigil());
                    }
                }
            }
        }
        
    }

    /// <summary>
    /// Removes the sigil 1 s after the dash and restarts SkillTimer. bSigil stays set until then,
    /// so no second sigil spawns.
    /// </summary>
    IEnumerator DisappearSigil()
    {
        yield return new WaitForSeconds(1f);
        Destroy(Distortion);
        bSigil = false;
        StartCoroutine("SkillTimer");
    }

    /// <summary>
    /// After 0.1–1 s, teleports to the stored sigilPos, removes the sigil, clears the skill flags
    /// and restarts SkillTimer.
    /// </summary>
    IEnumerator ReturnLeblanc()
    {
        float ReturnTime = Random.Range(0.1f, 1f);
        yield return new WaitForSeconds(ReturnTime);

        Leblanc_ReturnEffect.SetActive(true);
        GameEngine.SFX.PlayOneShot(Global.Leblanc_w_Return);
        Destroy(Distortion);
        transform.position = sigilPos;
        bSigil = false;
        bStartMove = false;
        bSkill = false;

        StartCoroutine("SkillTimer");
    }
    /*Leblanc Code End*/
    //Zed Code Start

    void ZedSkill()
    {
        if (gameObject.name == "Zed(Clone)")
        {
            if (bSkill && !GameEngine.bGameOver && !bGrabbed && !bDead && Type == 2)
            {
                if (!bStartSkill)
                {
                    bStartSkill = true;
                    bStartMove = false;
                    if (transform.position.y > 0)
                    {
                        CalcDist();
                        if (pos.x > transform.position.x)
                        {
                            transform.localScale = new Vector3(-1, 1, 1);
                        }
                        else
                        {
                            transform.localScale = new Vector3(1, 1, 1);
                        }
                        anim.SetTrigger("isSkill");
                    }

                }

                // This check sits outside the bStartSkill setup but runs once per shadow, because
                // bShadow is cleared only by DisappearShadow.
                if (!bShadow)
                {
                    GameEngine.SFX.PlayOneShot(Global.Zed_w_Start);
                    zedShadow = Instantiate(Global.Zed_Shadow);
                    zedShadow.GetComponent<Animator>().SetTrigger("isIdle");
                    zedShadow_Body = zedShadow.transform.Find("Zed_Body").gameObject;
                    zedShadow_Body.SetActive(false);
                    zedShadow.transform.position = transform.position;
                    bShadow = true;
                }

                if (zedShadow.transform.position != pos)
                {
                    zedShadow.transform.position = Vector3.MoveTowards(zedShadow.transform.position, pos, Time.deltaTime * 20);
                }
                else if (zedShadow.transform.position == pos)
                {
                    zedShadow_Body.SetActive(true);
                    bSkill = false;
                    bStartSkill = false;

                    StartCoroutine(DisappearShadow());
                    // Half the time the positions are also swapped, while DisappearShadow still
                    // runs on its own timer.
                    int random = Random.Range(0, 2);
                    if (random != 0)
                    {
                        StartCoroutine(SwitchingZed());
                    }
                }
            }
        }
    }
    
    /// <summary>
    /// After 1.5 s, plays the effect at the shadow, destroys it and restarts SkillTimer. This is
    /// the only path that restarts the timer for Zed.
    /// </summary>
    IEnumerator DisappearShadow()
    {
        yield return new WaitForSeconds(1.5f);
        GameEngine.SFX.PlayOneShot(Global.Zed_w_Disappear);
        ZedShadowEffectPool(zedShadow.transform.position);
        Destroy(zedShadow);
        bShadow = false;
        StartCoroutine("SkillTimer");
    }
    /// <summary>
    /// After 0.1–1 s, swaps Zed and his shadow, playing an effect at both old spots. It does not
    /// restart SkillTimer, leaving that to DisappearShadow.
    /// </summary>
    IEnumerator SwitchingZed()
    {
        float ReturnTime = Random.Range(0.1f, 1f);
        yield return new WaitForSeconds(ReturnTime);

        GameEngine.SFX.PlayOneShot(Global.Zed_w_Move);
        //바뀌기 전 쉐도우 위치
        Vector3 prevShadowPos = zedShadow.transform.position;
        //이펙트 위치 (먼저 바꾼 쉐도우 위치)
        ZedShadowEffectPool(prevShadowPos);
        //이펙트 위치 (후에 바꾼 본체 위치)
        ZedShadowEffectPool(transform.position);
        //바뀐 쉐도우 위치 (전 본체 위치)
        zedShadow.transform.position = transform.position;
        //바뀐 본체 위치 (전 쉐도우 위치)
        transform.position = prevShadowPos;
        bStartMove = false;
        bSkill = false;
    }
    //Zed Code End
    void YasuoSkill()
    {
        // Acts in a single frame: it spawns a wall 2 units below the hero, then clears the skill
        // flags and restarts SkillTimer at once.
        if(gameObject.name == "Yasuo(Clone)" && bSkill && !GameEngine.bGameOver && !bGrabbed && !bDead && Type == 2 && !bStartSkill)
        {
            bStartSkill = true;
            bStartMove = false;
            anim.SetTrigger("isSkill");

            GameEngine.SFX.PlayOneShot(Global.Yasuo_w);
            windWall = Instantiate(Global.WindWall);
            windWall.transform.position = new Vector3(transform.position.x, transform.position.y - 2, transform.position.y - 2);
            
            bSkill = false;
            bStartSkill = false;
            StartCoroutine("SkillTimer");
        }
    }

    /// <summary>
    /// Blink skill for the two names listed. It picks a point with CalcDist, faces it and hands the
    /// jump to MoveFlash.
    /// </summary>
    void Flash()
    {
        if (gameObject.name == "Ezreal(Clone)" || gameObject.name == "Kassadin(Clone)")
        {
            if (bSkill && !GameEngine.bGameOver && !bGrabbed && !bDead && Type == 2 && !bStartSkill)
            {
                bStartSkill = true;
                bStartMove = false;
                if (transform.position.y > 0)
                {
                    CalcDist();

                    if (pos.x > transform.position.x)
                    {
                        transform.localScale = new Vector3(-1, 1, 1);
                    }
                    else
                    {
                        transform.localScale = new Vector3(1, 1, 1);
                    }

                    anim.SetTrigger("isSkill");

                    StartCoroutine(MoveFlash(pos));
                }
            }
        }
    }

    /// <summary>
    /// Draws a random point in x -7..7 and up to 2 units below. It keeps it only if the squared
    /// distance is between 40 and 50 (about 6.3–7.1 units), otherwise it draws again by recursion.
    /// For example, dx 6.5 and dy 1 give 43.25 and are accepted.
    /// </summary>
    bool CalcDist()
    {
        float ranWidth = 2;     //움직이는 가로 범위
        float ranX = Random.Range(-7f, 7f);
        float ranY = Random.Range(transform.position.y - ranWidth, transform.position.y);

        pos = new Vector3(ranX, ranY, ranY);

        float range = (transform.position - pos).sqrMagnitude;
        if (range > 40 && range < 50)
        {
            return true;
        }
        return CalcDist();
    }

    /// <summary>
    /// The parameter hides the field, so the jump target is fixed when the coroutine starts. The
    /// enemy teleports after 0.25 s and the skill ends 0.4 s later.
    /// </summary>
    IEnumerator MoveFlash(Vector3 pos)
    {
        yield return new WaitForSeconds(0.25f);
        transform.position = pos;

        yield return new WaitForSeconds(0.4f);
        bSkill = false;
        bStartSkill = false;
        StartCoroutine("SkillTimer");
    }

    /// <summary>
    /// Shield loop: after 3–4 s, the shield is up for 1 s, then the loop starts itself again by
    /// name. StopCoroutine("Shield") therefore ends the chain, and the conditions are checked once
    /// per cycle.
    /// </summary>
    IEnumerator Shield()
    {
        if (!GameEngine.bGameOver && !bGrabbed && !bDead)
        {
            float timer = Random.Range(3f, 4f);
            yield return new WaitForSeconds(timer);
            GameEngine.SFX.PlayOneShot(Global.Blackshield_Sound);
            bShield = true;
            BlackShield.SetActive(bShield);
            yield return new WaitForSeconds(1f);
            bShield = false;
            BlackShield.SetActive(bShield);
            yield return StartCoroutine("Shield");
        }
    }

    /// <summary>
    /// Minions walk straight down, lowering y and z together at Speed.
    /// </summary>
    void MinionMove()
    {
        if(!GameEngine.bGameOver && !bGrabbed && !bDead && Type == 1)
        transform.Translate(0, -1 * Time.deltaTime * Speed, -1* Time.deltaTime * Speed);
    }

    /// <summary>
    /// While fever is active and the enemy is below y 9.5, it forces Speed to 0.5 and the animation
    /// to 0.2×. On the first such frame it saves Speed and pauses the skill timer or Morgana's
    /// shield. Leaving the zone or ending fever restores them.
    /// </summary>
    void CheckFever()
    {

        if (GameEngine.Fever && transform.position.y < 9.5f)
        {

            if (!feverSlow)
            {
                anim.speed = 0.2f;
                prevSpeed = Speed;
                feverSlow = true;
                if (Type == 2)
                {
                    if (SkillType == 2)
                    {
                        StopCoroutine("SkillTimer");
                    }
                    else if (gameObject.name == "Morgana(Clone)")
                    {
                        StopCoroutine("Shield");
                    }
                }
            }

            Speed = 0.5f;
        }
        else
        {
            if (feverSlow)
            {
                anim.speed = 1;
                Speed = prevSpeed;
                feverSlow = false;
                if (Type == 2)
                {
                    if (SkillType == 2)
                    {
                        StartCoroutine("SkillTimer");
                    }
                    else if (gameObject.name == "Morgana(Clone)")
                    {
                        StartCoroutine("Shield");
                    }
                }
            }
        }

    }

    /// <summary>
    /// Sorts contacts by the other object's layer: 11 grab, 12 grab attack, 10 defence line, 13
    /// fever, 15 skill hit.
    /// </summary>
    void OnTriggerEnter2D(Collider2D col)
    {
        //그랩에 잡힘
        if (col.gameObject.layer == 11)
        {
            // An unshielded enemy is caught. Player counters and score go up, and UltStatus gets 1
            // for a minion or 3 for a hero.
            if (!bShield)
            {
                bGrabbed = true;
                Player.bGrabbed = true;

                Player.GrabbedEnemy++;
                engine.Scoring(3);
                if (Type == 1)
                {
                    engine.UltStatus(1);
                }
                else
                {
                    anim.SetTrigger("isIdle");
                    engine.UltStatus(3);
                }
            }
            else
            {
                // A shielded enemy only loses its shield and stays free.
                bShield = false;
                BlackShield.SetActive(bShield);
            }
        }

        //그랩에 공격 당함
        else if (col.gameObject.layer == 12)
        {
            // Each hit costs 1 HP, so a minion (HPMax 1) dies at once and a hero needs 3 hits.
            // Thresh also pushes the enemy 2 units up.
            col.gameObject.GetComponent<GrabHand>().bHit = true;
            switch (GameEngine.character)
            {
                case CharacterType.Blitz:
                    HP--;
                    break;

                case CharacterType.Thresh:
                    Knockback();
                    HP--;
                    break;

                case CharacterType.Nautilus:
                    HP--;
                    break;
            }

            if (HPBar != null)
                HPBar.GetComponent<UIProgressBar>().value = (float)HP / (float)HPMax;

            // HP is clamped to 0 before Dead, for the bar and later reads.
            if (HP <= 0)
            {
                HP = 0;
                Dead();
            }

        }

        //수비 라이더에 닿음
        else if (col.gameObject.layer == 10 && !bGrabbed)
        {
            
            // Reaching the defence line hurts the player in non-practice modes. No gold or score
            // is given, since Dead is not called.
            if(GameEngine.gameType != GameType.ARCADE_PRACTICE && GameEngine.gameType != GameType.GRAB_PRACTICE)
            {
                engine.Damaged(Attack);
            }

            if (HPBar != null)
                HPBar.SetActive(false);

            // The sigil and shadow are only deactivated here, whereas Dead destroys them.
            if (Distortion != null)
                Distortion.SetActive(false);

            if (zedShadow != null)
                zedShadow.SetActive(false);


            // The rest of this handler still runs after deactivation, so the sound and counter
            // updates below still take place.
            gameObject.SetActive(false);

            if (Type == 1)
            {
                switch (GameEngine.character)
                {
                    case CharacterType.Blitz:
                        GameEngine.SFX.PlayOneShot(Global.SmallHit);
                        break;

                    case CharacterType.Thresh:
                        GameEngine.SFX.PlayOneShot(Global.Thresh_Damage);
                        break;

                    case CharacterType.Nautilus:
                        GameEngine.SFX.PlayOneShot(Global.Nautil_Damage);
                        break;
                }
                GameEngine.nCurrentMinion--;
            }

            else if (Type == 2)
            {
                switch (GameEngine.character)
                {
                    case CharacterType.Blitz:
                        GameEngine.SFX.PlayOneShot(Global.HeroHit);
                        break;

                    case CharacterType.Thresh:
                        GameEngine.SFX.PlayOneShot(Global.Thresh_HeroDamage);
                        break;

                    case CharacterType.Nautilus:
                        GameEngine.SFX.PlayOneShot(Global.Nautil_HeroDamage);
                        break;
                }
                GameEngine.nCurrentHero--;
            }
        }

        //피버모드
        else if (col.gameObject.layer == 13)
        {
            Dead();
        }

        else if(col.gameObject.layer == 15)
        {
            switch (GameEngine.character)
            {
                case CharacterType.Blitz:
                    HP -= 1;
                    break;

                case CharacterType.Thresh:
                    // Thresh cuts speed to 10% for 6 s. For example, 8 becomes 0.8, and Slow
                    // restores the saved value. A hit while slowed only restarts the 6 s.
                    if (!bSlow)
                    {
                        prevSlowSpeed = Speed;
                        Speed *= 0.1f;
                    }
                    bSlow = true;
                    HP -= 1;

                    StopCoroutine("Slow");
                    StartCoroutine("Slow");

                    if(Type == 2)
                    {
                        Slow_Effect.SetActive(true);
                    }
                    if (bGrabbed)
                    {
                        Dead();
                    }

                    break;

                // Nautilus freezes movement and pauses skills; Restrict lifts both after 3 s. A
                // grabbed enemy dies at once.
                case CharacterType.Nautilus:
                    bRestrict = true;
                    HP -= 1;

                    StartCoroutine("Restrict");
                    StopCoroutine("SkillTimer");
                    if (Type == 2)
                    {
                        Restrict_Effect.SetActive(true);
                    }
                    if (bGrabbed)
                    {
                        Dead();
                    }

                    break;
            }
            
            if (HPBar != null)
                HPBar.GetComponent<UIProgressBar>().value = (float)HP / (float)HPMax;

            // A grabbed enemy has died above already.
            if (HP <= 0 && !bDead)
            {
                HP = 0;
                Dead();
            }
        }
    }

    /// <summary>
    /// Ends the restriction 3 s after the hit, hides its effect and restarts SkillTimer, which was
    /// stopped on the hit.
    /// </summary>
    IEnumerator Restrict()
    {
        yield return new WaitForSeconds(3f);
        bRestrict = false;
        Restrict_Effect.SetActive(false);
        StartCoroutine("SkillTimer");
    }

    /// <summary>
    /// Restores the Speed saved at the first slow hit and hides the slow effect.
    /// </summary>
    IEnumerator Slow()
    {
        yield return new WaitForSeconds(6f);
        Speed = prevSlowSpeed;
        bSlow = false;
        Slow_Effect.SetActive(false);
    }

    /// <summary>
    /// Sets a target 2 units above; Update slides the enemy there and ignores normal movement until
    /// it arrives.
    /// </summary>
    public void Knockback()
    {
        bKnockback = true;
        knockBackPos = new Vector3(transform.position.x, transform.position.y + 2, transform.position.y);

    }

    /// <summary>
    /// Pays gold, score and combo, updates the shared counters, removes the skill objects and
    /// deactivates the enemy. It is called from contacts and from Update while grabbed.
    /// </summary>
    public void Dead()
    {
        bDead = true;
        CoinParticlePool();
        GameEngine.SFX.PlayOneShot(Global.GetGold, 0.5f);
        if (GameEngine.gameType != GameType.ARCADE_PRACTICE && GameEngine.gameType != GameType.GRAB_PRACTICE)
        {
            // Gold scales with grade. For example, a hero's 5 at grade 2 gives 5 × 3 = 15.
            GameEngine.Gold += Gold * (GameEngine.grade + 1);
            GoldLabelPool();
            engine.GoldStatus();
        }

        if (bGrabbed)
        {
            // Combo grows only for kills of grabbed enemies outside fever.
            Player.GrabbedEnemy--;
            if (!GameEngine.Fever)
            {
                GameEngine.Combo += 1;
                GameEngine.ComboSystem();
            }
        }

        // Once no grabbed enemy is left, the kill request is cleared, so Update stops killing
        // grabbed enemies.
        if (Player.GrabbedEnemy == 0)
        {
            Player.bKillGrabEnemy = false;
        }

        if (Type == 1)
        {
            if (GameEngine.gameType != GameType.ARCADE_PRACTICE && GameEngine.gameType != GameType.GRAB_PRACTICE)
            {
                engine.Scoring(1);
            }
            GameEngine.nCurrentMinion--;
        }

        else if (Type == 2)
        {
            if (GameEngine.gameType != GameType.ARCADE_PRACTICE && GameEngine.gameType != GameType.GRAB_PRACTICE)
            {
                engine.Scoring(3);
            }
            GameEngine.nCurrentHero--;
        }

        if (HPBar != null)
        {
            HPBar.SetActive(false);
        }

        if (Distortion != null)
        {
            Destroy(Distortion);
        }

        if (zedShadow != null)
        {
            Destroy(zedShadow);
            GameEngine.SFX.PlayOneShot(Global.Zed_w_Disappear);
        }
        // Stops a pending Restrict so it cannot restart SkillTimer on a dead enemy.
        StopCoroutine("Restrict");

        gameObject.SetActive(false);
    }

    /// <summary>
    /// Reuses the first inactive coin particle at this position. If every entry is active, or the
    /// list is empty, a new one is created and added.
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

            // This is reached only after the loop found no inactive entry, so the last entry is
            // active and a new particle is always made.
            if (ObjectPool.GoldParticles[ObjectPool.GoldParticles.Count - 1].activeInHierarchy)
            {
                GameObject CoinParticle = Instantiate(Global.CoinParticle);
                ObjectPool.GoldParticles.Add(CoinParticle);

                CoinParticle.SetActive(true);
                CoinParticle.transform.position = transform.position;
            }
        }

        else
        {
            GameObject CoinParticle = Instantiate(Global.CoinParticle);
            ObjectPool.GoldParticles.Add(CoinParticle);

            CoinParticle.SetActive(true);
            CoinParticle.transform.position = transform.position;
        }
    }

    /// <summary>
    /// Same reuse-or-grow scheme as CoinParticlePool, for the shadow effect, placed at the given
    /// pos.
    /// </summary>
    void ZedShadowEffectPool(Vector3 pos)
    {
        if (ObjectPool.ZedShadowEffect.Count > 0)
        {
            for (int i = 0; i < ObjectPool.ZedShadowEffect.Count; i++)
            {
                if (!ObjectPool.ZedShadowEffect[i].activeInHierarchy)
                {
                    ObjectPool.ZedShadowEffect[i].SetActive(true);
                    ObjectPool.ZedShadowEffect[i].transform.position = pos;
                    return;
                }
            }

            if (ObjectPool.ZedShadowEffect[ObjectPool.ZedShadowEffect.Count - 1].activeInHierarchy)
            {
                GameObject ShadowEffect = Instantiate(Global.Zed_ShadowEffect);
                ObjectPool.ZedShadowEffect.Add(ShadowEffect);

                ShadowEffect.SetActive(true);
                ShadowEffect.transform.position = pos;
            }
        }

        else
        {
            GameObject ShadowEffect = Instantiate(Global.Zed_ShadowEffect);
            ObjectPool.ZedShadowEffect.Add(ShadowEffect);

            ShadowEffect.SetActive(true);
            ShadowEffect.transform.position = pos;
        }
    }

    /// <summary>
    /// Shows a "+gold" label near the enemy, reusing an inactive label or creating one when all are
    /// active.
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
                    // World position times 33.3 gives the label's local position under InGame_UI,
                    // so the label appears at the enemy's position on the UI layer.
                    ObjectPool.GoldLabel[i].transform.localPosition = new Vector3(transform.position.x * 33.3f, transform.position.y * 33.3f, 0f);
                    ObjectPool.GoldLabel[i].transform.localScale = new Vector3(1f, 1f, 1f);
                    ObjectPool.GoldLabel[i].GetComponent<UILabel>().text = "+" + Gold * (GameEngine.grade + 1);
                    return;
                }
            }

            if (ObjectPool.GoldLabel[ObjectPool.GoldLabel.Count - 1].activeInHierarchy)
            {
                GameObject GoldUI = Instantiate(Global.GoldUI);
                ObjectPool.GoldLabel.Add(GoldUI);
                // New labels are first put under pool.Parent and then moved to InGame_UI, with the
                // scale reset to 1 after each move.
                GoldUI.transform.SetParent(pool.Parent);
                GoldUI.transform.localScale = new Vector3(1, 1, 1);

                GoldUI.SetActive(true);
                GoldUI.transform.SetParent(engine.InGame_UI.transform);
                GoldUI.transform.localPosition = new Vector3(transform.position.x * 33.3f, transform.position.y * 33.3f, 0f);
                GoldUI.transform.localScale = new Vector3(1f, 1f, 1f);
                GoldUI.GetComponent<UILabel>().text = "+" + Gold * (GameEngine.grade + 1);

            }
        }

        else
        {
            GameObject GoldUI = Instantiate(Global.GoldUI);
            ObjectPool.GoldLabel.Add(GoldUI);
            GoldUI.transform.SetParent(pool.Parent);
            GoldUI.transform.localScale = new Vector3(1, 1, 1);

            GoldUI.SetActive(true);
            GoldUI.transform.SetParent(engine.InGame_UI.transform);
            GoldUI.transform.localPosition = new Vector3(transform.position.x * 33.3f, transform.position.y * 33.3f, 0f);
            GoldUI.transform.localScale = new Vector3(1f, 1f, 1f);
            GoldUI.GetComponent<UILabel>().text = "+" + Gold * (GameEngine.grade + 1);
        }
    }
}
