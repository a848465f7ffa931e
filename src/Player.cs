using System.Collections;
using System.Collections.Generic;
using UnityEngine;

//PLAYER CONTROL CLASS
public class Player : MonoBehaviour {

	public static PlayerController player;

    GameEngine engine;

    public Animator anim;

	//WEAPON POSITION (STARTING AND TOUCHED POSITION)
	public Vector3 OriginalHandPos;
    private Vector3 HandShootPos;

	public GameObject DirectionArrow;

    //SPRITE OBJECT
    public GameObject Hand;
	public GameObject GrabWeapon;
    public ParticleSystem HandParticle;
    public GameObject Ult;

    //LINE RENDERER TO DISPLAY GRAB RANGE
    public LineRenderer Line;

    //TRAIL RENDERER TO DISPLAY GRAB PATH
    public TrailRenderer trail;

    //PLAYER PROPERTIES
    int QueueStack = 20;
	public List<Vector3> playerPos = new List<Vector3>();

	//GRAB SPEED AND DISTANCE
    public static float GrabSpeed;
    public static float GrabDist;

    //GRAB COOLTIME
    float grabCooltime = 3f;

    //TOUCH STATE BOOLEAN
    public bool bTouch = false;            //TOUCH (If grab weapon goes out to destination, touch becomes false)
	/// <summary>
	/// Set by GrabStart and cleared when the weapon returns. Grab moves the weapon only while this
	/// is true.
	/// </summary>
	public bool bGrabStart = false;			//GRAB START TOUCH (When touch and drag finish) (When bHandShoot is ture, this bool becomes false)
    public static bool bGrabbed = false;		//IS GRABBED?
    public static bool bKillGrabEnemy = false;
    public static bool bEnemyShield = false;
    public static int GrabbedEnemy = 0;

    //TOUCH AND DRAG POSITION
    Vector3 touchPos;		//TOUCH POSITION
    Vector3 MeleePos;       //MELEE ATTACK POSITION

    //TOUCH AND DRAG BOOLEAN
    bool bDrag = false;		//DRAG TOUCH
	bool bOneTouch = false;	//ONE TOUCH

    //TOUCH
    Touch currentTouch;

    //SHOOT AND GRAB DIRECTION VECTOR
    Vector3 dir;
    public bool bGrabDestination = false;

    //EVADE MODE POSITION AVERAGE
    Vector3 aimPos ;

    float x;
    float y;
    Vector3 avg;

    int randomType;
    float ran;

    void Start ()
    {
        //INITIALIZE ENGINE
        engine = GameObject.Find("GameEngine").GetComponent<GameEngine>();

        //INITIALIZE ANIM
        anim = GetComponent<Animator>();

        // These are static, so they keep their values across scene loads. Resetting them here
        // keeps state from an earlier round out of the new one.
        bGrabbed = false;
        bKillGrabEnemy = false;
        bEnemyShield = false;
        GrabbedEnemy = 0;

        //INITIALIZE HAND IMAGE
		GrabWeapon.SetActive (false);
		GrabWeapon.GetComponent<BoxCollider2D> ().enabled = false;
		// Every return trip is measured against this position and snaps back to it, so it must be
		// read before the weapon ever moves.
		OriginalHandPos = GrabWeapon.transform.position;		//GET ORIGINAL POSITION OF HAND

        //INITIALIZE TRAJECTORY AND PATH LINE
		if (Line != null)
		{
			Line.sortingOrder = 1;
			Line.gameObject.SetActive (false);
		}
		if (trail != null) {
			trail.sortingOrder = 1;
            trail.enabled = false;
		}

		if (HandParticle != null) {
			// Emission stays off until Grab starts moving the weapon.
			HandParticle.enableEmission = false;
		}
	}

    // SET GRAB SPEED FUNCTION (When start game, this function always called)
    public void SettingGrabSpeed()
    {
        //ARCADE & GRAB & TEST
        if (GameEngine.gameType == GameType.ARCADE || GameEngine.gameType == GameType.GRAB || GameEngine.gameType == GameType.ARCADE_PRACTICE || GameEngine.gameType == GameType.GRAB_PRACTICE)
        {
            //IF PLAYER CHARACTER IS BLITZ
            if (GameEngine.character == CharacterType.Blitz)
            {
                // Base speed plus a per-level upgrade bonus. For example, with an increase of 2 at
                // level 3 this gives 40 + 6 = 46 units per second.
                GrabSpeed = 40 + UpgradeManager.GrabSpeed_Increase * Upgrade.GrabSpeed_Level;
                // GrabDist is compared with a squared distance in Grab. 500 therefore allows about
                // 22.4 world units of reach, 400 allows 20, and 300 about 17.3.
                GrabDist = 500;
            }
            //IF PLAYER CHARCER IS THRESH
            else if (GameEngine.character == CharacterType.Thresh)
            {
                GrabSpeed = 50 + UpgradeManager.GrabSpeed_Increase * Upgrade.Thresh_GrabSpeed_Level;
                GrabDist = 400;
            }
            //IF PLAYER CHARACTER IS NAUTILUS
            else if (GameEngine.character == CharacterType.Nautilus)
            {
                GrabSpeed = 30 + UpgradeManager.GrabSpeed_Increase * Upgrade.Nautil_GrabSpeed_Level;
                GrabDist = 300;
            }
        }
        //EVADE
        else if (GameEngine.gameType == GameType.GRABvsEVADE)
        {
            //SELECT SMALL ENEMY
            if (Global.bSelectedDodgeEnemy == 1)
            {
                GrabSpeed = 35 ;
                // In the evade modes the speed and reach depend on the chosen enemy size and do
                // not use upgrades. If the selection is not 1, 2 or 3, the previous static values
                // stay in place.
                GrabDist = 800;
            }
            //SELECT MEDIUM ENEMY
            else if (Global.bSelectedDodgeEnemy == 2)
            {
                GrabSpeed = 35;
                GrabDist = 700;
            }
            //SELECT BIG ENEMY
            else if (Global.bSelectedDodgeEnemy == 3)
            {
                GrabSpeed = 25;
                GrabDist = 570;
            }
        }
    }
	

	void Update ()
    {
        //DISPLAY TRAJECTORY LINE TO HAND
        if (Line != null) LinePos();

        //CHECK MELEE
        if(!GameEngine.bPause)
            Melee();

        // Touch input drives the grab in the arcade and grab modes. In GRABvsEVADE the target
        // comes from Aim and player positions are recorded every frame.
        if(GameEngine.gameType == GameType.ARCADE || GameEngine.gameType == GameType.GRAB || GameEngine.gameType == GameType.ARCADE_PRACTICE || GameEngine.gameType == GameType.GRAB_PRACTICE)
        {
            DragGrab();
            Grab(touchPos);

        } else if(GameEngine.gameType == GameType.GRABvsEVADE)
        {
            AddPosition();
            Grab(aimPos);
        }

        // Other code may decrement this past zero. Clamping keeps the GrabbedEnemy > 0 test in
        // Grab meaningful.
        if (GrabbedEnemy < 0)
            GrabbedEnemy = 0;
    }
   
     void Melee()
    {
    }

    void DragGrab()
    {
        if (Input.touchCount > 0)
        {
            //GET NUMBER OF TOUCH
            for (int k = 0; k < Input.touchCount; k++)
            {
                //GET TOUCH BETWEEN RESOLUTION IF GRAB HAND IS NOT OUT TO DESTINATION AND GRAB DOES NOT TOUCH ONCE
                if (Input.GetTouch(k).phase == TouchPhase.Began)
                {
                    //GET TOUCH POSITION
                    Vector2 touchPos2 = Input.GetTouch(k).position;
                    // The screen y is also passed as the z depth here. Only the world y of the
                    // result is tested below.
                    Vector3 tPos = Camera.main.ScreenToWorldPoint(new Vector3(touchPos2.x, touchPos2.y, touchPos2.y));
                    if (GameEngine.gameType == GameType.ARCADE || GameEngine.gameType == GameType.ARCADE_PRACTICE)
                    {
                        //UNDER 208 PIXEL
                        if (tPos.y > -9 && tPos.y < -5)
                        {
                            MeleeAttack(tPos);
                            return;
                        }
                    }
                    
                }
            }
                
        }

        //IF TOUCH IS ONE (WITHOUT MULTI TOUCH)
        if (Input.touchCount == 1 && !GameEngine.bPause)
        {
            //GET TOUCH
            for (int i = 0; i < Input.touchCount; ++i)
            {
                Touch touch = Input.GetTouch(i);

                //PUT FINAL TOUCH
                currentTouch = touch;
            }

            //TOUCH BEGIN
            if (currentTouch.phase == TouchPhase.Began)
            {
                Vector3 pos = Camera.main.ScreenToWorldPoint(new Vector3(currentTouch.position.x, currentTouch.position.y, 0));
                Vector2 touchPos = new Vector2(pos.x, pos.y);
                RaycastHit2D hit = Physics2D.Raycast(touchPos, Vector2.zero);
                // Layer 5 is Unity's built-in UI layer. A touch that begins on a UI collider never
                // starts a drag, so pressing a button does not aim a grab.
                if (hit.collider != null && hit.collider.gameObject.layer == 5)
                {
                    return;
                }

                //IF GAMESTART & GAMEOVER IS FALSE & TOUCH IS FALSE
                if (GameEngine.bGameStart && !GameEngine.bGameOver && !bTouch)
                {
                    //IF THERE ENOUGH MANA
                    if (GameEngine.Mana >= GameEngine.GrabCost)
                    {
                        //TOUCH DRAG AND TOUCH HAND IS NOT OUT TO DESTINATION
                        if (!bDrag)
                        {
                            bDrag = true;                //DRAG START
                        }
                    }
                    else
                    {
                        // The warning is shown by restarting both tweens, so it replays even while
                        // an earlier one is still fading.
                        GameEngine.SFX.PlayOneShot(Global.Warning);
                        engine.txt_NotEnoughMana.SetActive(true);
                        engine.txt_NotEnoughMana.GetComponent<UILabel>().text = Global.Strings[0][28];

                        engine.txt_NotEnoughMana.GetComponent<TweenAlpha>().ResetToBeginning();
                        engine.txt_NotEnoughMana.GetComponent<TweenAlpha>().enabled = true;
                        engine.txt_NotEnoughMana.GetComponent<TweenPosition>().ResetToBeginning();
                        engine.txt_NotEnoughMana.GetComponent<TweenPosition>().enabled = true;
                    }
                }
            }

            //WHEN TOUCH = TOUCH TOUCH (USE FOR SLIDE)
            if (currentTouch.phase == TouchPhase.Began || currentTouch.phase == TouchPhase.Moved || currentTouch.phase == TouchPhase.Stationary)
            {
                Vector3 position = Camera.main.ScreenToWorldPoint(new Vector3(currentTouch.position.x, currentTouch.position.y, 0));

                //TOUCH & DRAG & TOUCH HAND IS NOT OUT TO DESTINATION
                if (bDrag && !bTouch && !GameEngine.bPause)
                {
                    //UNDER PLAYER HEIGHT
                    if (position.y < -9f)
                    {
                        DirectionArrow.SetActive(false);
                        bDrag = false;
                        return;
                    }

                    //ON
                    DirectionArrow.SetActive(true);

                    //TRACK TOUCH POSITION AND MOVE DIRECTION ARROW TOWARDS TOUCH
                    Vector3 directionNormal = (Camera.main.ScreenToWorldPoint(new Vector3(currentTouch.position.x, currentTouch.position.y, 0)) - DirectionArrow.transform.position).normalized;

                    //DIRECTION ARROW ROTATE TOWARDS TOUCH(DIRECTION ARROW IS UP TO DOWN, SO WE NEED LIMITATION RANGE FOR NATURAL ROTATION)
                    float angle = Mathf.Atan2(directionNormal.y, directionNormal.x) * Mathf.Rad2Deg;

                    // Atan2 returns -180 to 180, with 0 pointing along +x. A downward angle on the
                    // left (-90 to -180) snaps to 180, and one on the right (0 to -90) snaps to 0.
                    // The arrow therefore never points below horizontal.
                    if (angle > -180f && angle < -90f)
                    {
                        angle = 180f;
                    }
                    else if (angle < 0f && angle > -90f)
                    {
                        angle = 0f;
                    }
                    // Subtracting 90 turns the Atan2 angle into the sprite's z rotation. For
                    // example, a touch straight above gives 90, which becomes a rotation of 0.
                    DirectionArrow.transform.rotation = Quaternion.Euler(0f, 0, angle - 90);
                }
            }

            //IF TOUCH IS ENDED & TOUCH & TOUCH HAND IS NOT OUT TO DESTINATION
            if (currentTouch.phase == TouchPhase.Ended && !bTouch)
            {
                //SET TOUCH POSITION
                touchPos = Camera.main.ScreenToWorldPoint(new Vector3(currentTouch.position.x, currentTouch.position.y, 0));

                if (bDrag)
                {
                    //IF TOUCH POSITION IS UPPER THAN PLAYER
                    if (touchPos.y > this.transform.position.y)
                    {
                        //DRAG OFF
                        bDrag = false;

                        //DIRECTION ARROW OFF
                        DirectionArrow.SetActive(false);

                        //HAND START
                        StartGrab();
                    }
                }
            }

            //IF TOUCH IS CANCELED OR GAMEPAUSE
            if (currentTouch.phase == TouchPhase.Canceled || GameEngine.bPause)
            {
                //TOUCH & DRAG & TOUCH OFF
                bDrag = false;

                //DIRECTION ARROW OFF
                DirectionArrow.SetActive(false);
            }
        }
        
    }
    

    //EVADE MODE CONTROL FUNCTION
    private void EvadeModeGrab()
    {
        if(Input.touchCount > 0 && !GameEngine.bPause)
        {
            for (int i = 0; i < Input.touchCount; i++)
            {
                Touch touch = Input.GetTouch(i);
                Vector3 touchpos = Camera.main.ScreenToWorldPoint(new Vector3(touch.position.x, touch.position.y, 0));

                if(touchpos.y > -5f && touchpos.y < 6f)
                {
                    currentTouch = touch;
                }
            }

            //START THE TOUCH
            if (currentTouch.phase == TouchPhase.Began)
            {
                Vector3 pos1 = Camera.main.ScreenToWorldPoint(new Vector3(currentTouch.position.x, currentTouch.position.y, 0));
                Vector2 touchPos1 = new Vector2(pos1.x, pos1.y);
                RaycastHit2D hit1 = Physics2D.Raycast(touchPos1, Vector2.zero);
                if (hit1.collider != null && hit1.collider.gameObject.layer == 5)
                {
                    return;
                }


                //IF GAMESTART & GAMEOVER IS FALSE & TOUCH IS FALSE
                if (GameEngine.bGameStart && !GameEngine.bGameOver && !bTouch)
                {
                    //IF THERE ENOUGH MANA
                    if (GameEngine.Mana >= GameEngine.GrabCost)
                    {
                        //TOUCH DRAG AND TOUCH HAND IS NOT OUT TO DESTINATION
                        if (!bDrag)
                        {
                            bDrag = true;                //DRAG START
                        }
                    }
                    else
                    {
                        GameEngine.SFX.PlayOneShot(Global.Warning);
                        engine.txt_NotEnoughMana.SetActive(true);
                        engine.txt_NotEnoughMana.GetComponent<UILabel>().text = Global.Strings[0][28];

                        engine.txt_NotEnoughMana.GetComponent<TweenAlpha>().ResetToBeginning();
                        engine.txt_NotEnoughMana.GetComponent<TweenAlpha>().enabled = true;
                        engine.txt_NotEnoughMana.GetComponent<TweenPosition>().ResetToBeginning();
                        engine.txt_NotEnoughMana.GetComponent<TweenPosition>().enabled = true;
                    }
                }
            }

            //WHEN TOUCH = TOUCH
            if (currentTouch.phase == TouchPhase.Began || currentTouch.phase == TouchPhase.Moved || currentTouch.phase == TouchPhase.Stationary)
            {
                Vector3 position = Camera.main.ScreenToWorldPoint(new Vector3(currentTouch.position.x, currentTouch.position.y, 0));

                //TOUCH & DRAG & GRAB LIMIT & TOUCH HAND IS NOT OUT TO DESTINATION
                if (bDrag && !bTouch && !GameEngine.bPause)
                {
                    //UNDER PLAYER HEIGHT
                    if (position.y < -9f)
                    {
                        DirectionArrow.SetActive(false);
                        bDrag = false;
                        return;
                    }

                    //DIRECTION IMG ACTIVE
                    DirectionArrow.SetActive(true);

                    //TRACK TOUCH POSITION AND MOVE DIRECTION ARROW TOWARDS TOUCH
                    Vector3 directionNormal = (Camera.main.ScreenToWorldPoint(new Vector3(currentTouch.position.x, currentTouch.position.y, 0)) - DirectionArrow.transform.position).normalized;

                    //DIRECTION ARROW ROTATE TOWARDS TOUCH(DIRECTION ARROW IS UP TO DOWN, SO WE NEED LIMITATION RANGE FOR NATURAL ROTATION)
                    float angle = Mathf.Atan2(directionNormal.y, directionNormal.x) * Mathf.Rad2Deg;

                    if (angle > 180f && angle < 270f)
                    {
                        angle = 180f;
                    }
                    else if (angle < 0f || angle > 270)
                    {
                        angle = 0f;
                    }

                    DirectionArrow.transform.rotation = Quaternion.Euler(0f, 0, angle - 90);
                }
            }

            //IF TOUCH IS ENDED & TOUCH & HAND IS NOT OUT TO DESTINATION
            if (currentTouch.phase == TouchPhase.Ended && !bTouch)
            {
                //TOUCH POSITION
                touchPos = Camera.main.ScreenToWorldPoint(new Vector3(currentTouch.position.x, currentTouch.position.y, 0));

                if (bDrag)
                {
                    //IF TOUCH POSITION IS UPPER THAN PLAYER
                    if (touchPos.y > this.transform.position.y)
                    {
                        //DRAG OFF
                        bDrag = false;

                        //DIRECTION ARROW OFF
                        DirectionArrow.SetActive(false);

                        //HAND START
                        StartGrab();
                    }
                }
            }

            //IF TOUCH IS CANCELED OR GAMEPAUSE
            if (currentTouch.phase == TouchPhase.Canceled || GameEngine.bPause)
            {
                //TOUCH & DRAG & TOUCH OFF
                bDrag = false;

                //DIRECTION ARROW OFF
                DirectionArrow.SetActive(false);
            }
        }
    }

    //TRAJECTORY LINE RENDERER POSITION
    void LinePos()
    {
        Line.SetPosition(0, Hand.transform.position);
        Line.SetPosition(1, GrabWeapon.transform.position);
    }

    void LightningPool()
    {
        if (ObjectPool.Lightnings.Count > 0)
        {
            for (int i = 0; i < ObjectPool.Lightnings.Count; i++)
            {
                if (!ObjectPool.Lightnings[i].activeInHierarchy)
                {
                    ObjectPool.Lightnings[i].SetActive(true);
                    ObjectPool.Lightnings[i].transform.position = MeleePos;
                    return;
                }
            }
            // This point is reached only when the loop found no inactive object. The pool then
            // grows by one, and the new object is used at once.
            if (ObjectPool.Lightnings[ObjectPool.Lightnings.Count - 1].activeInHierarchy)
            {                                           // ARRAY BOUND CHECK
                GameObject lightning = Instantiate (Global.Lightning);
                ObjectPool.Lightnings.Add(lightning);
                lightning.SetActive(true);
                lightning.transform.position = MeleePos;
            }
        }
        else
        {
            GameObject lightning = Instantiate(Global.Lightning);
            // The first call creates the pool's first object. Later calls reuse it once it has
            // been deactivated.
            ObjectPool.Lightnings.Add(lightning);  // at least it makes array's length to 1. 
            lightning.SetActive(true);

            lightning.transform.position = MeleePos;
        }
    }
    void ThreshMeleePool()
    {
        if (ObjectPool.ThreshMelee.Count > 0)
        {
            // [ ] [x] [ ] find inactive object
            for (int i = 0; i < ObjectPool.ThreshMelee.Count; i++)
            {
                if (!ObjectPool.ThreshMelee[i].activeInHierarchy)
                {
                    ObjectPool.ThreshMelee[i].SetActive(true);
                    ObjectPool.ThreshMelee[i].transform.position = MeleePos;
                    return;
                }
            }
            if (ObjectPool.ThreshMelee[ObjectPool.ThreshMelee.Count - 1].activeInHierarchy)
            {                                           // ARRAY BOUND CHECK
                GameObject attack = Instantiate(Global.ThreshAttack);
                ObjectPool.ThreshMelee.Add(attack);
                attack.SetActive(true);
                attack.transform.position = MeleePos;
            }
        }
        else
        {
            GameObject attack = Instantiate(Global.ThreshAttack);
            ObjectPool.ThreshMelee.Add(attack);  // at least it makes array's length to 1. 
            attack.SetActive(true);

            attack.transform.position = MeleePos;
        }
    }
    void NautilMeleePool()
    {
        if (ObjectPool.NautilMelee.Count > 0)
        {
            // [ ] [x] [ ] find inactive object
            for (int i = 0; i < ObjectPool.NautilMelee.Count; i++)
            {
                if (!ObjectPool.NautilMelee[i].activeInHierarchy)
                {
                    ObjectPool.NautilMelee[i].SetActive(true);
                    ObjectPool.NautilMelee[i].transform.position = MeleePos;
                    return;
                }
            }
            if (ObjectPool.NautilMelee[ObjectPool.NautilMelee.Count - 1].activeInHierarchy)
            {                                           // ARRAY BOUND CHECK
                GameObject attack = Instantiate(Global.NautilAttack);
                ObjectPool.NautilMelee.Add(attack);
                attack.SetActive(true);
                attack.transform.position = MeleePos;
            }
        }
        else
        {
            GameObject attack = Instantiate(Global.NautilAttack);
            ObjectPool.NautilMelee.Add(attack);  // at least it makes array's length to 1. 
            attack.SetActive(true);

            attack.transform.position = MeleePos;
        }
    }

    public void MeleeAttack(Vector2 pos)
    {
        if (GameEngine.bGameStart && !GameEngine.bGameOver)
        {
            // Fever allows a melee strike even without enough mana.
            if (GameEngine.Mana >= GameEngine.AttackCost || GameEngine.Fever)
            {
                //LIGHTNING
                if (GameEngine.character == CharacterType.Blitz)
                {
                    MeleePos = pos;
                    LightningPool();
                    GameEngine.SFX.PlayOneShot(Global.LightningSound);
                }
                //LANTERN
                else if (GameEngine.character == CharacterType.Thresh)
                {
                    GameEngine.SFX.PlayOneShot(Global.Thresh_Attack, 0.5f);
                    MeleePos = pos;
                    ThreshMeleePool();
                }
                else if (GameEngine.character == CharacterType.Nautilus)
                {
                    MeleePos = pos;
                    NautilMeleePool();
                    GameEngine.SFX.PlayOneShot(Global.Nautil_Attack);
                }
            }
            else
            {
                GameEngine.SFX.PlayOneShot(Global.Warning);
                engine.txt_NotEnoughMana.SetActive(true);
                engine.txt_NotEnoughMana.GetComponent<UILabel>().text = Global.Strings[0][28];

                engine.txt_NotEnoughMana.GetComponent<TweenAlpha>().ResetToBeginning();
                engine.txt_NotEnoughMana.GetComponent<TweenAlpha>().enabled = true;
                engine.txt_NotEnoughMana.GetComponent<TweenPosition>().ResetToBeginning();
                engine.txt_NotEnoughMana.GetComponent<TweenPosition>().enabled = true;
            }
        }
    }

    public void StartGrab()
	{
        //IF GAMESTART & GAMEOVER IS FALSE & TOUCH IS FALSE
        if (GameEngine.bGameStart && !GameEngine.bGameOver && !bTouch)
        {
            // In the evade mode a grab costs no mana and does not call GrabDirection here.
            // GrabStart aims it from aimPos instead.
            if (GameEngine.gameType == GameType.GRABvsEVADE)
            {
                bTouch = true;          //TOUCH

                //ANIMATION
                anim.SetTrigger("isGrab");
                if (Global.bSelectedDodgeEnemy == 1)
                {
                    //IF CHARACTOR IS BLITZ
                    //IF CHARACTER IS NAUTILUS

                }
                else if (Global.bSelectedDodgeEnemy == 2)
                {
                    //IF CHARACTER IS THRESH
                    GameEngine.SFX.PlayOneShot(Global.Thresh_GrabStart);
                }
                else if (Global.bSelectedDodgeEnemy == 3)
                {
                    //IF CHARACTER IS THRESH
                }

                //GRAB WEAPON COLLIDER ON
                GrabWeapon.GetComponent<BoxCollider2D>().enabled = true;

            }
            else
            {
                //IF THERE ENOUGH MANA (MELEE OF MANA != GRAB OF MANA)
                if (GameEngine.Mana >= GameEngine.GrabCost || GameEngine.Fever)
                {
                    bTouch = true;          //TOUCH

                    //ANIMATION
                    anim.SetTrigger("isGrab");
                    // Always true inside this branch, because GRABvsEVADE is handled above.
                    if (GameEngine.gameType != GameType.GRABvsEVADE)
                    {
                        if (GameEngine.character == CharacterType.Blitz)
                        {
                            //IF CHARACTOR IS BLITZ

                        }
                        else if (GameEngine.character == CharacterType.Thresh)
                        {
                            //IF CHARACTER IS THRESH
                            GameEngine.SFX.PlayOneShot(Global.Thresh_GrabStart);
                        }
                        else if (GameEngine.character == CharacterType.Nautilus)
                        {
                            //IF CHARACTER IS NAUTILUS
                        }
                    }
                    //HAND POSITION IS TOUCH POSITION (FOR MOBILE USER'S CONVENIENCE)
                    GrabDirection(touchPos);

                    //GRAB WEAPON COLLIDER ON
                    GrabWeapon.GetComponent<BoxCollider2D>().enabled = true;
                }
            }
            
        }
	}
	//HAND START FUNCTION (WHEN TOUCH FINISH)
	public void GrabStart()
	{

        //WHEN CHARACTR IS BLITZ
        if (GameEngine.gameType != GameType.GRABvsEVADE)
        {
            if (GameEngine.character == CharacterType.Blitz)
            {
                GameEngine.SFX.PlayOneShot(Global.GrabStart);
            }
            //IF CHARACTER IS NAUTILUS
            else if (GameEngine.character == CharacterType.Nautilus)
            {
                GameEngine.SFX.PlayOneShot(Global.Nautil_GrabStart);
            }
        }
        else if(GameEngine.gameType == GameType.GRABvsEVADE)
        {
            if(Global.bSelectedDodgeEnemy == 1)
            {
                GameEngine.SFX.PlayOneShot(Global.GrabStart);
            } else if(Global.bSelectedDodgeEnemy == 3)
            {
                GameEngine.SFX.PlayOneShot(Global.Nautil_GrabStart);
            }
        }

        if (GameEngine.gameType == GameType.GRABvsEVADE)
        {
            Aim();
            // The direction is measured from the arrow's position, not the hand's, so aimPos and
            // touchPos are both relative to the arrow.
            GrabDirection(aimPos);

            float angle = Mathf.Atan2(dir.y, dir.x) * Mathf.Rad2Deg;

            // As in DragGrab, a downward aim on the left (-90 to -180) snaps to 180 and one on the
            // right (0 to -90) snaps to 0.
            if (angle > -180f && angle < -90f)
            {
                angle = 180f;
            }
            else if (angle < 0f && angle > -90f)
            {
                angle = 0f;
            }

            DirectionArrow.transform.rotation = Quaternion.Euler(0f, 0, angle - 90);
        }
        

        //HAND START
        bGrabStart = true;

		//HAND WEAPON SET VISIBLE
		Hand.SetActive(false);
		GrabWeapon.SetActive(true);

		//TRAJECTORY LINE SET VISIBLE
		if (Line != null)
		Line.gameObject.SetActive(true);

		//GRAB WEAPON IS TOWARDS TOUCH POSITION (WE DID DETECTED DIRECTION ON ANOTHER, SO WE CAN SEE ALREADY FIXED HAND MOVE DIRECTION)
		GrabWeapon.transform.eulerAngles = DirectionArrow.transform.eulerAngles;
    }

    //TOWARDS TO TOUCH POSITION
    void GrabDirection(Vector2 pos)
    {
        dir.x = pos.x - DirectionArrow.transform.position.x;
        dir.y = pos.y - DirectionArrow.transform.position.y;
        // dir is normalized so that GrabSpeed is measured in world units per second.
        dir.Normalize();
    }

	//MOVE HAND
	void Grab(Vector3 pos)
	{
		if (bGrabStart == true && !GameEngine.bPause) {

			//CURRENT POSITION - ORIGINAL POSITION
			float d = (OriginalHandPos - GrabWeapon.transform.position).sqrMagnitude;

			//GRAB WEAPON MOVE TOWARDS TOUCH POSITION AS GRAB SPEED (FROM DISTANCE 0 TO 1000)
			if (d < GrabDist && !bGrabDestination || !bGrabbed && !bGrabDestination) {
				GrabWeapon.transform.position += dir * GrabSpeed * Time.deltaTime;

				//TRAIL RENDERER ON
				if (trail != null)
				{
					trail.enabled = true;
				}

				if (HandParticle != null)
				{
					HandParticle.enableEmission = true;
				}
			}

			// The return starts once the squared range is reached, or as soon as something is
			// grabbed. The collider is turned off so nothing more is caught on the way back.
			if (d >= GrabDist && !bGrabDestination || bGrabbed && !bGrabDestination)
			{
				//GRAB WEAPON COLLIDER OFF
				GrabWeapon.GetComponent<BoxCollider2D> ().enabled = false;

				//CHANGE DESTINATION STATE
				bGrabDestination = true;

				//TRAIL RENDERER OFF
				if (trail != null)
				{
					trail.enabled = false;
				}

				if (HandParticle != null)
				{
					HandParticle.enableEmission = false;
				}
			}

			//BACK TO ORIGINAL POSITION
			if (bGrabDestination)
            {
                // The return runs at 1.75 times the outgoing speed. MoveTowards never overshoots
                // OriginalHandPos.
                if(d != 0)
                GrabWeapon.transform.position = Vector3.MoveTowards(GrabWeapon.transform.position, OriginalHandPos, Time.deltaTime * GrabSpeed * 1.75f);
                

                //IF COME BACK TO ORGINAL OBJECT POSITION
                if (GrabWeapon.transform.position.y <= OriginalHandPos.y)
                {
                    //ENEMY IS GRABBED (REDUCE MANA, CREATE MANA SPHERE, GAIN SCORE)
                    if (bGrabbed && GrabbedEnemy > 0)
                    {
                        // A grab counts as a kill only if an enemy is still held when the weapon
                        // arrives. A grab whose enemy count has dropped to zero does not.
                        bKillGrabEnemy = true;
                    }
					else if(bGrabbed && GrabbedEnemy == 0)
                    {
                        bKillGrabEnemy = false;

                    } else                    //ENEMY IS NOT GRABBED (SKYROCKET IS NOT ADAPTED IN THIS STATEMENT)
                    {
                        //NO COMBO
                        if (!GameEngine.Fever)
                        {
                            // A miss resets the combo and grade, except during Fever.
                            GameEngine.Combo = 0;
                            GameEngine.grade = 0;
                            GameEngine.ComboSystem();
                        }
                        
                        //IF GAMETYPE = ARCADE OR KILL
                        if (GameEngine.gameType == GameType.ARCADE || GameEngine.gameType == GameType.GRAB)
                        {
                            // Mana is deducted only for a miss, and only in ARCADE and GRAB.
                            // Practice modes and the evade mode never charge for a grab.
                            engine.MinusMana(GameEngine.GrabCost);
                        }

						bKillGrabEnemy = false;

                        bEnemyShield = false;
                    }

					//WEAPON HAND IMAGE ON AND GRAB IMANGE OFF
					Hand.SetActive(true);
					GrabWeapon.SetActive(false);

					//TRAJECTORY LINE OFF
					if (Line != null)
					Line.gameObject.SetActive(false);

					//RESET DIRECTION AND ROTATION
					GrabWeapon.transform.eulerAngles = new Vector3(0, 0,0);
					// The weapon snaps exactly to the origin, so the next launch starts from the
					// same point every time.
					GrabWeapon.transform.position = OriginalHandPos;
					
					//END MOVE
					bGrabDestination = false;
					bGrabStart = false;
					bGrabbed = false;

                    //END TOUCH
                    bTouch = false;

                    //ANIM IDLE
                    anim.SetTrigger("isIdle");

                    //FOR GRAB MODE
                    if (GameEngine.gameType == GameType.GRABvsEVADE)
                    {
                        // The position history is cleared and the next automatic grab is
                        // scheduled. This keeps the evade mode firing in a loop.
                        playerPos.Clear();
                        StartCoroutine(GrabTimer());
                    }
                }
            }
            
        }
	}

 

    //FOR ADD NEW POSITION TO LIST
    void AddPosition()
    {
		if (GameEngine.gameType == GameType.GRABvsEVADE && GameEngine.bGameStart) {
			// One sample is taken per frame. The list holds at most QueueStack (20) entries, and
			// the oldest is dropped first.
			playerPos.Add (player.transform.position);

			if (playerPos.Count > QueueStack) {
				playerPos.Remove (playerPos [0]);
			}
		}
    }

    void Aim()
	{

        //GET AVERAGE POSITION BETWEEN QUEUE STACK (ALWAYS NEW POSITION IS ADDED, MORE OLD POSITION IS AUTOMATICALLY REMOVED)
        x = 0;
        y = 0;
        for (int j = playerPos.Count - 1; j > 0; j--)
		{
			// Only the samples recorded since the last grab are read; there may be fewer than 20.
			x += playerPos[j].x - playerPos[j - 1].x;
            y += playerPos[j].y - playerPos[j - 1].y;
            
		}
        int gaps = Mathf.Max(playerPos.Count - 1, 1);
        if (GameEngine.character == CharacterType.Thresh)
        {
            // The summed frame-to-frame movement is divided by the gaps between the samples (19
            // for 20), giving the average step per frame. For example, a total of 3.8 units in x
            // over 20 samples gives an x step of 0.2.
            avg = new Vector3(x / gaps, y / gaps, 0);
        }
        else
        {
            avg = new Vector3(x / gaps, y / gaps, 0);
        }
		
		//make it less accurate
		randomType = Random.Range (0, 2);
		// Early in the round the scale factor is large (50 to 100 either way), and from time 4 to
		// 10 it is medium (25 to 75). Later it is drawn from ±200/GameTimer, which narrows as the
		// timer grows. At GameTimer 20 that range is ±10.
		if (GameEngine.GameTimer < 4) {
			//BIG

			if (randomType == 0) {
				ran = Random.Range (-100f, -50f);
			} else {
				ran = Random.Range (50f, 100f);
			}

		} else if (GameEngine.GameTimer >= 4 && GameEngine.GameTimer < 10) {
			//MEDIUM

			if (randomType == 0) {
				ran = Random.Range (-75f, -25f);
			} else {
				ran = Random.Range (25f, 75f);
			}
		} else {
			//SMALL

			ran = Random.Range (-200 / GameEngine.GameTimer, 200 / GameEngine.GameTimer);
		}

        //adjust
        avg.x *= ran;

		// The aim point is the player's current position pushed ahead by the scaled average step.
		aimPos = new Vector3 (player.transform.position.x + avg.x, player.transform.position.y + avg.y, 0);

    }

    public IEnumerator GrabTimer()
    {
        if(!GameEngine.bGameOver && !GameEngine.bPause && !player.bZhonya)
        {
            // The game state is tested only before the wait. The grab fires after the wait
            // regardless, though StartGrab re-checks game start and game over.
            yield return new WaitForSeconds(grabCooltime);

            StartGrab();

            if (GameEngine.GameTimer < 10)
            {
                // The new cooldown applies to the next cycle. The shortest possible cooldown drops
                // to 2, then 1, then 0.5 seconds as GameTimer passes 10 and 20.
                grabCooltime = Random.Range(2f, 3f);
            }
            else if (GameEngine.GameTimer >= 10 && GameEngine.GameTimer < 20)
            {
                grabCooltime = Random.Range(1f, 3f);
            }
            else
            {
                grabCooltime = Random.Range(0.5f, 3f);
            }
        }   
    }

    public void ZhonyaCheck()
    {
        // While bZhonya is set, the automatic grab loop is not restarted.
        if (player.bZhonya)
            StopAllCoroutines();
        else
            StartCoroutine(GrabTimer());
    }

}
