/*
 * Moves and animates a touch-controlled player. Update tests each touch against three on-screen
 * button rectangles, laid out for a 1024x600 screen, and sets the lButton, rButton and uButton
 * flags. OnGUI draws those buttons and turns the flags into velocity changes, facing, fireDir and
 * a state string. FixedUpdate caps horizontal speed, then runs weapon, sprite and audio handling
 * in that order. The state string links these parts: input writes it, and Sprite, Audio and
 * LoadZzz read it. Weapons are components added to or destroyed on "Player(Clone)", chosen by
 * Gadget.gadgets and limited by a countdown that starts when the attack button is pressed.
 */
using UnityEngine;

[System.Serializable]
public class PlayerMove : MonoBehaviour
{
    /// <summary>
    /// Horizontal speed cap applied in FixedUpdate; Update sets it to 30 while LeftShift is held
    /// and 20 otherwise.
    /// </summary>
    private float WalkSpeed = 20;

    [System.NonSerialized]
    public static float playerHealth = 10;
    public bool ReadyToFire = false;
    [System.NonSerialized]
    public static bool gunOn = false;
    /// <summary>
    /// Time since level load at which the attack button was pressed; the weapon expires at
    /// powerOnTime + powerStartTime.
    /// </summary>
    public float powerStartTime = 0;
    [System.NonSerialized]
    public static bool doubleShootOn = false;
    [System.NonSerialized]
    public static bool powerCoatOn = false;
    /// <summary>
    /// Added to or taken from x velocity on each OnGUI call while a direction button is held;
    /// FixedUpdate's WalkSpeed clamp bounds the result.
    /// </summary>
    private float speed = 0.6f;
    public bool grounded;
    public bool playerMoveUnlock = true;
    [System.NonSerialized]
    public static int coin = 0;
    public bool movePlayer = false;
    [System.NonSerialized]
    public static float powerOnTime = 0;
    public bool timer = false;

    [System.NonSerialized]
    public static int fireDir = 1;

    /// <summary>
    /// Sprite compares this with "Normal", "Walk", "jump", "WalkWithGun", "jumpWithGun", "shoot"
    /// and "sleeping"; OnGUI builds the walk and jump values by appending gunName, which is "" or
    /// "WithGun".
    /// </summary>
    public string state = "Normal";
    //Sprite
    public int uvAnimationTileX = 0; //Here you can place the number of columns of your sheet.
    public float framesPerSecond = 0; //Here you can adjust the speed of the animation
    /// <summary>
    /// With a single row, the walk and sleeping frames always fall in row 0, because their index is
    /// wrapped to fewer than uvAnimationTileX frames.
    /// </summary>
    private int uvAnimationTileY = 1; //Here you can place the number of rows of your sheet.

    public int index = 0;
    Vector2 size;
    float uIndex;
    int vIndex;
    Vector2 offset;

    /// <summary>
    /// Sprite picks one texture by state: 0 normal, 1 walk, 2 jump, 3 walk with gun, 4 shoot, 5
    /// jump with gun.
    /// </summary>
    public Texture[] spriteTex = new Texture[6];
    /// <summary>
    /// Cleared on each unlocked Update and OnGUI pass and set again while a direction button is
    /// held, so Sprite plays walk frames only while moving input is present.
    /// </summary>
    public bool playerPause = true;
    public bool rightButtonOn = false;
    public string gunName;

    /// <summary>
    /// Y position at jump take-off; Sprite measures jump frames from it.
    /// </summary>
    public float playerGroundPos;
    public float  playerCurrentPos;
    public float playerJumpDistance;

    /// <summary>
    /// Set when the OnGUI countdown reaches zero; WeaponsFunctionalities then removes the weapon
    /// components.
    /// </summary>
    public bool weaponDestroy = false;
    public GUIStyle attackTex;

    public Bullet1 bullet1;
    public Bullet2 bullet2;
    public Texture2D texBullet;

    public GUIStyle customWeaponTimer;

    public AudioSource audioSource1;
    public AudioSource audioSource2;

    GameObject spark;

    //Button Control
    Rect lRect = new Rect(50,400,120,80);
    /// <summary>
    /// The three button rectangles are in 1024x600 layout units. OnGUI draws them under a scaling
    /// matrix, and Update scales them with AutoAdjustPosSize before hit-testing, so drawing and
    /// touch testing cover the same screen area.
    /// </summary>
    Rect rRect = new Rect(800,400,120,80);
    Rect uRect = new Rect(440,440,120,80);

    /// <summary>
    /// Each flag is 0 or 1 and indexes the matching texture array, so each array needs a released
    /// entry at 0 and a pressed entry at 1.
    /// </summary>
    public int lButton;
    public int rButton;
    public int uButton;
    public Texture2D[] lTex;
    public Texture2D[] rTex;
    public Texture2D[] uTex;
    
    /// <summary>
    /// Clips by index: 0 coin, 1 enemy, 2 fast walking, 3 door button, 4 medicine, 5 objective.
    /// </summary>
    public AudioClip[] audioManager;

    void Awake(){
        // PlayerPrefs.GetInt returns 0 when the "Coins" key has never been saved.
        coin =  PlayerPrefs.GetInt("Coins");
    }
    
    void Start () {
    
        attackTex.normal.background = Resources.Load("Texture/Buttons/Normal Mode/ActivateWeapon") as Texture2D;
        attackTex.active.background = Resources.Load("Texture/Buttons/Active Mode/ActivateWeapon") as Texture2D;

        // Pickup and hit sounds get their own new source on "DeadGroundGroup", so they do not
        // replace the walking clip on audioSource1.
        audioSource2 = GameObject.Find("DeadGroundGroup").AddComponent<AudioSource>();
        audioSource1 = GameObject.Find("Player(Clone)").GetComponent<AudioSource>();
        
        //EntrySpeech
        InvokeRepeating("LoadZzz",0.3f,2);
        InvokeRepeating("LoadZzz",0.6f,2);
        InvokeRepeating("LoadZzz",0.9f,2);

        // Loading after scheduling works because the first LoadZzz call comes 0.3 s later.
        prefZ = Resources.Load("Prefabs/Zzz") as GameObject;
    }

    void FixedUpdate () {
        RaycastHit hit;
        // Distance the body covers this physics step at its current velocity; SweepTest looks for
        // a hit along the velocity within that distance.
        float dist = rigidbody.velocity.magnitude*Time.fixedDeltaTime;

        if (rigidbody.SweepTest(rigidbody.velocity, out hit, dist))
        {
            // A coming hit on anything but an "Enemies"-tagged object, the Door or the Objective
            // zeroes x velocity so the player stops against it; y and z are kept.
            if(hit.collider.gameObject.tag != "Enemies" 
            && hit.collider.gameObject.name != "Door"
            && hit.collider.gameObject.name != "Objective")
            {
                rigidbody.velocity = new Vector3(0, rigidbody.velocity.y, rigidbody.velocity.z);
          
            }
        }    

        //Walk Speed Control
        if(rigidbody.velocity.x > WalkSpeed)
            rigidbody.velocity = new Vector3(WalkSpeed, rigidbody.velocity.y, rigidbody.velocity.z);
        // Together with the line above, this clamps x velocity to plus or minus WalkSpeed.
        if(rigidbody.velocity.x < -WalkSpeed)
            rigidbody.velocity = new Vector3(-WalkSpeed, rigidbody.velocity.y, rigidbody.velocity.z);

        // Weapons run first, so a "shoot" state set there is drawn by Sprite in the same step.
        WeaponsFunctionalities();
        Sprite();
        Audio();
    }

    
    public virtual bool IsGrounded(){
        // The ray runs from the center down half the collider height plus 0.1, so ground up to 0.1
        // below the collider's bottom counts. A collider 2 units tall casts 1.1 units.
        return Physics.Raycast(transform.position, -Vector3.up, collider.bounds.extents.y + 0.1f);
    }

    void Update () {
        if(!PauseMenu.isPaused)
        {
            //TestMode PC
            if (Input.touchCount > 0)
                lastKeyPressed = Time.timeSinceLevelLoad;

            //if Unlock
            if(playerMoveUnlock)
            {
                // Scaled to real screen pixels for touch testing; on a 2048x1200 screen lRect
                // (50,400,120,80) becomes (100,800,240,160).
                Rect leftRect = AutoAdjustPosSize(lRect);
                Rect rightRect = AutoAdjustPosSize(rRect);
                Rect upRect = AutoAdjustPosSize(uRect);
                
                playerPause = false;
                if (Input.touchCount > 0)
                {
                    // The buttons are cleared first, so each is on only while a finger is on it.
                    rButton = lButton = uButton = 0;
                    foreach (Touch touch in Input.touches)                        {
                        // Touch positions start at the bottom-left and GUI rects at the top-left.
                        // Subtracting from (0, Screen.height) flips y, and Abs restores x: a touch
                        // at (100,150) on a 600-high screen gives (-100,450), then (100,450).
                        Vector2 fingerPos = new Vector2(0, Screen.height) - touch.position;
                        fingerPos.x = Mathf.Abs(fingerPos.x);  
                        print(fingerPos+"M"+leftRect);
                        
                        // Each branch clears the opposite flag, so if fingers rest on both left
                        // and right, the last such finger in the touch list decides the direction.
                        if(leftRect.Contains(fingerPos))
                        {
                            lButton = 1;
                            rButton = 0;
                            // Sets the smoke child's local x velocity to the pressed direction: -1
                            // for left, +1 for right.
                            Vector3 smokeVelocity = transform.FindChild("smoke").GetComponent<ParticleEmitter>().particleEmitter.localVelocity;
                            smokeVelocity.x = -1;
                            transform.FindChild("smoke").GetComponent<ParticleEmitter>().particleEmitter.localVelocity = smokeVelocity;
                        }
                        else if(rightRect.Contains(fingerPos))
                        {
                            rButton = 1;
                            lButton = 0;
                            Vector3 smokeVelocity = transform.FindChild("smoke").GetComponent<ParticleEmitter>().particleEmitter.localVelocity;
                            smokeVelocity.x = 1;
                            transform.FindChild("smoke").GetComponent<ParticleEmitter>().particleEmitter.localVelocity = smokeVelocity;
                        }
                        
                        // Any finger on the jump button counts, whatever its place in the list.
                        if(upRect.Contains(fingerPos))
                            uButton = 1;
                        
                    }
                    
                }
                else
                    rButton = lButton = uButton = 0;
                
                // Smoke Emission Control
                if (Mathf.Abs(rigidbody.velocity.x) > 5)
                {
                    // Smoke emits only while grounded with |vx| above 5 and below 15; at vx 10 it
                    // emits, at vx 16 or in the air it stops.
                    if (!(Mathf.Abs(rigidbody.velocity.x) >= 15) && IsGrounded())
                        transform.FindChild("smoke").GetComponent<ParticleEmitter>().particleEmitter.emit = true;
                    else
                        transform.FindChild("smoke").GetComponent<ParticleEmitter>().particleEmitter.emit = false;
                }
                else
                    transform.FindChild("smoke").GetComponent<ParticleEmitter>().particleEmitter.emit = false;

             
                  //Run
                if( Input.GetKey( KeyCode.LeftShift ) )
                    WalkSpeed = 30;
                else
                    WalkSpeed = 20;
            }
        }
    }

    /// <summary>
    /// x and width scale by Screen.width/1024, y and height by Screen.height/600.
    /// </summary>
    public Rect AutoAdjustPosSize (Rect rect){
        return new Rect(
            rect.x * Screen.width / 1024.0f,
            rect.y * Screen.height / 600.0f,
            rect.width * Screen.width / 1024.0f,
            rect.height * Screen.height / 600.0f);
    }

    
    //Function
    void OnGUI(){
        // Scales all following GUI drawing from the 1024x600 layout to the screen, so every rect
        // in OnGUI, including the timer and attack button, is in layout units.
        GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, new Vector3(Screen.width/1024.0f, Screen.height/600.0f, 1));
        
        if(!PauseMenu.isPaused)
        {
            if(playerMoveUnlock)
            {
                playerPause = false;
                // Texture 0 shows the released button and 1 the pressed one.
                GUI.DrawTexture(lRect, lTex[lButton]); 
                GUI.DrawTexture(rRect, rTex[rButton]); 
                GUI.DrawTexture(uRect, uTex[uButton]);
                
                if(lButton == 1)
                {
                    rigidbody.velocity = new Vector3(rigidbody.velocity.x - speed, rigidbody.velocity.y, rigidbody.velocity.z);
                    if(IsGrounded())
                        state = "Walk" + gunName;
                    // Facing comes from the sign of the 0.01 x scale, which mirrors the sprite;
                    // fireDir records the same direction for shooting.
                    transform.localScale = new Vector3(-0.01f, transform.localScale.y, transform.localScale.z);
                    playerPause = true;
                    fireDir = -1;  
                }
                if(rButton == 1)
                {
                    rigidbody.velocity = new Vector3(rigidbody.velocity.x + speed, rigidbody.velocity.y, rigidbody.velocity.z);
                    transform.localScale = new Vector3(0.01f, transform.localScale.y, transform.localScale.z);
                    if(IsGrounded())
                        state = "Walk" + gunName;
                    playerPause = true;
                    rightButtonOn = true;
                    fireDir = 1;
                }
                // A jump is possible only from the ground; it sets y velocity to 10 and stores the
                // take-off height used by Sprite's jump frames.
                if(uButton == 1 && IsGrounded())
                {
                    rigidbody.velocity = new Vector3(rigidbody.velocity.x, 10, rigidbody.velocity.z);
                    state = "jump" + gunName;

                    playerGroundPos = transform.position.y;
                }

                //Sleeping
                if(!Input.anyKeyDown && Time.timeSinceLevelLoad - lastKeyPressed > 3){
                    // After more than 3 seconds since the last touch, with no key pressed this
                    // event, the state becomes sleeping; LoadZzz then spawns Zzz objects and
                    // Sprite shows the sleeping sheet.
                    prefZStart = true;
                    state = "sleeping";
                }
            }

            // Weapon Display Timer
            if(timer)
            {
                // Remaining time is split by truncation, and seconds are not padded: 95.5 s left
                // gives "1 : 35", 65 s gives "1 : 5".
                int minutes = (int) (((powerOnTime+powerStartTime) - Time.timeSinceLevelLoad) / 60);
                int seconds = (int) (((powerOnTime+powerStartTime) - Time.timeSinceLevelLoad) % 60);
                GUI.Label(new Rect(900,100,80,50),
                    minutes+" : "+seconds, customWeaponTimer );
                
                // On expiry, weaponDestroy hands removal to WeaponsFunctionalities in the next
                // FixedUpdate.
                if((powerOnTime+powerStartTime) - Time.timeSinceLevelLoad <= 0)
                {
                    weaponDestroy = true;
                    timer = false;
                } 
            }
            
            // Weapon Attack Button Control
            if(gunOn && GUI.Button(new Rect(800,70,100,80), "", attackTex))
            {
                powerStartTime = Time.timeSinceLevelLoad;
                gunOn = false;
                timer = true;
                ReadyToFire = true;
                SpriteAction();
            }
        }

    }


    
    /// <summary>
    /// First removes the expired weapon, then adds a new one when ReadyToFire is set, choosing it
    /// by Gadget.gadgets.
    /// </summary>
    public virtual void WeaponsFunctionalities(){
        // Weapon Destroy
        if(powerOnTime+powerStartTime <= Time.timeSinceLevelLoad && weaponDestroy)
        {
            // Bullet1 is removed only while its static fireOn1 flag is set, and only this branch
            // clears weaponDestroy.
            if(GameObject.Find("Player(Clone)").GetComponent("Bullet1") 
            && (Bullet1.fireOn1))
            {
                Destroy(GameObject.Find("Player(Clone)").GetComponent("Bullet1"));
                   
                gunName = "";
                weaponDestroy = false;
            }

            if(GameObject.Find("Player(Clone)").GetComponent("Bullet2") 
            && (Bullet2.fireOn2))
            {
                Destroy(GameObject.Find("Player(Clone)").GetComponent("Bullet2"));
                
                gunName = "";
            }
            
            if(GameObject.Find("Player(Clone)").GetComponent("PowerCoat"))
            {
                Destroy(GameObject.Find("Player(Clone)").GetComponent("PowerCoat"));
                // Removing PowerCoat also restores the white material color and destroys the spark
                // effect created when it was added.
                renderer.material.color = Color.white;
                Destroy(spark);
            }
        }

        // Weapon Instantiate
        if(ReadyToFire)
        {
            // Gadget.gadgets picks the weapon: 1 adds Bullet1, 2 Bullet2, 3 PowerCoat. Resetting
            // it to 0 and clearing ReadyToFire makes each press add a weapon once.
            if(Gadget.gadgets == 1)
            {
                state = "shoot";
                GameObject.Find("Player(Clone)").AddComponent("Bullet1");
                bullet1 = GameObject.Find("Player(Clone)").GetComponent("Bullet1") as Bullet1;
                Gadget.gadgets = 0;
                ReadyToFire = false;
            }
            
            if(Gadget.gadgets == 2)
            {
                state = "shoot";
                GameObject.Find("Player(Clone)").AddComponent("Bullet2");
                bullet2 = GameObject.Find("Player(Clone)").GetComponent("Bullet2") as Bullet2;
                Gadget.gadgets = 0;
                ReadyToFire = false;
            }
            
            if(Gadget.gadgets == 3)
            {
                GameObject.Find("Player(Clone)").AddComponent("PowerCoat");
                Gadget.gadgets = 0;
                ReadyToFire = false;
                
                //Spark Effect
                spark = Instantiate(Resources.Load("Prefabs/Sparkle Rising"), 
                    new Vector3(transform.position.x,transform.position.y,0), 
                    Quaternion.identity) as GameObject;
                // Parenting the spark to the player makes it follow; it spawns at the player's x
                // and y with z 0.
                spark.transform.parent = gameObject.transform;
                
            }
        }
    }

    
    
    /// <summary>
    /// Picks a texture and UV window by state. For sheet animations the frame's column is index mod
    /// uvAnimationTileX, the scale is one tile, and the offset is the tile's corner, with rows
    /// counted down from the top of the texture.
    /// </summary>
    public virtual void Sprite(){
        //Normal
        if(state == "Normal")
        {
            renderer.material.mainTexture = spriteTex[0];
            renderer.material.SetTextureOffset ("_MainTex", new Vector2(1, 1));
            renderer.material.SetTextureScale  ("_MainTex", new Vector2(1, 1));
        }

        //Walk Sprite
        if(state == "Walk" && playerPause && IsGrounded())
        {
            uvAnimationTileX = 7;
            framesPerSecond = 20;
            
            renderer.material.mainTexture = spriteTex[1];
            // Frame from elapsed time: at Time.time 1.3 and 20 fps, index 26 mod 7 = 5, giving
            // offset x 5/7 ≈ 0.714 and scale x 1/7.
            index = (int) (Time.time * framesPerSecond);
            index = index % (uvAnimationTileX * uvAnimationTileY);
            
            size = new Vector2(1.0f / uvAnimationTileX, 1.0f / uvAnimationTileY);
            
            uIndex = index % uvAnimationTileX;
            vIndex = index / uvAnimationTileX;
            
            // UV v runs upward, so row 0 sits at 1 - size.y; with one row the offset y is 0.
            offset = new Vector2(uIndex * size.x, 1.0f - size.y - vIndex * size.y);
            
            renderer.material.SetTextureOffset ("_MainTex", offset);
            renderer.material.SetTextureScale  ("_MainTex", size);
        }
        
        //State change for animation
        if(state == "jump")
        {
            uvAnimationTileX = 6;
            
            renderer.material.mainTexture = spriteTex[2];
            playerCurrentPos = transform.position.y;
            
            // The jump frame comes from height above take-off: 3 frames per 5 units. Rising 4
            // units gives floor(2.4) = 2. Falling rounds up, so frame 0 is only reached on
            // landing; landing at any height returns to "Normal".
            if(rigidbody.velocity.y > 0)
                index = Mathf.FloorToInt((playerCurrentPos - playerGroundPos)/5*3);
            else
            {
                index = Mathf.CeilToInt((playerCurrentPos - playerGroundPos)/5*3);
                if(index == 0 || IsGrounded())
                    state = "Normal";
            }
            
            size = new Vector2(1.0f / uvAnimationTileX, 1.0f / uvAnimationTileY);
            
            uIndex = index % uvAnimationTileX;
            vIndex = index / uvAnimationTileX;
            
            offset = new Vector2(uIndex * size.x, 1.0f - size.y - vIndex * size.y);
            
            renderer.material.SetTextureOffset ("_MainTex", offset);
            renderer.material.SetTextureScale  ("_MainTex", size);
        }

        // Weapon Sprite
        if(state == "WalkWithGun" && playerPause &&  IsGrounded())
        {
            uvAnimationTileX = 7;
            framesPerSecond = 20;
            
            renderer.material.mainTexture = spriteTex[3];
            index = (int) (Time.time * framesPerSecond);
            index = index % (uvAnimationTileX * uvAnimationTileY);
            
            size = new Vector2(1.0f / uvAnimationTileX, 1.0f / uvAnimationTileY);
            
            uIndex = index % uvAnimationTileX;
            vIndex = index / uvAnimationTileX;
            
            offset = new Vector2(uIndex * size.x, 1.0f - size.y - vIndex * size.y);
            
            renderer.material.SetTextureOffset ("_MainTex", offset);
            renderer.material.SetTextureScale  ("_MainTex", size);
        }
 
        // Weapon Animation
        if(state == "jumpWithGun")
        {
            // Same jump frame logic as "jump", drawn from the gun jump sheet.
            uvAnimationTileX = 6;
            
            renderer.material.mainTexture = spriteTex[5];
            playerCurrentPos = transform.position.y;
            
            if(rigidbody.velocity.y > 0)
                index = Mathf.FloorToInt((playerCurrentPos - playerGroundPos)/5*3);
            else
            {
                index = Mathf.CeilToInt((playerCurrentPos - playerGroundPos)/5*3);
                if(index == 0 || IsGrounded())
                    state = "Normal";
            }
            
            size = new Vector2(1.0f / uvAnimationTileX, 1.0f / uvAnimationTileY);
            
            uIndex = index % uvAnimationTileX;
            vIndex = index / uvAnimationTileX;
            
            offset = new Vector2(uIndex * size.x, 1.0f - size.y - vIndex * size.y);
            
            renderer.material.SetTextureOffset ("_MainTex", offset);
            renderer.material.SetTextureScale  ("_MainTex", size);
        }
 
        // Weapon Sprite
        if(state == "shoot")
        {
            // Shows the whole shoot texture with no animation; it stays until input changes the
            // state.
            renderer.material.mainTexture = spriteTex[4];
            renderer.material.SetTextureOffset ("_MainTex", new Vector2(0, 0));
            renderer.material.SetTextureScale  ("_MainTex", new Vector2(1, 1));
        }

        //Sleeping Sprite
        if(state == "sleeping")
        {        
            // Three frames at 1 fps, so the cycle repeats every 3 seconds.
            renderer.material.mainTexture = spriteTex[6];
            uvAnimationTileX = 3;
            framesPerSecond = 1;
            
            index = (int) (Time.time * framesPerSecond);
            index = index % (uvAnimationTileX * uvAnimationTileY);
            
            size = new Vector2(1.0f / uvAnimationTileX, 1.0f / uvAnimationTileY);
            
            uIndex = index % uvAnimationTileX;
            vIndex = index / uvAnimationTileX;
            
            offset = new Vector2(uIndex * size.x, 1.0f - size.y - vIndex * size.y);
            
            renderer.material.SetTextureOffset ("_MainTex", offset);
            renderer.material.SetTextureScale  ("_MainTex", size);
        }
    }
    
    

    //Zzz Vocal
    GameObject prefZ;
    bool prefZStart = false;

    //Zzz Prefab Loader
    public virtual void LoadZzz(){
        // Called by the repeating invokes from Start; a Zzz spawns one unit above the player only
        // while sleeping.
        if(state == "sleeping"){
            Instantiate(prefZ, 
                transform.position+new Vector3(0,1,0), Quaternion.identity);
        }
    }
    
    //ReadyToAttack -> Attack Button
    
    //Weapon Sprite
    public virtual void SpriteAction(){
        // Only the gun gadgets 1 and 2 set gunName, so later walk and jump states use the gun
        // sheets; PowerCoat leaves state and gunName unchanged.
        if(Gadget.gadgets == 1 || Gadget.gadgets == 2)
        {
            gunName = "WithGun";
            state = "shoot";
        }
    }

    /// <summary>
    /// Updated in Update on every frame that has a touch; OnGUI enters sleeping more than 3 seconds
    /// after that time.
    /// </summary>
    float lastKeyPressed = 0;

    
    /// <summary>
    /// The first matching tag or name picks the clip; setting a new clip and calling Play on
    /// audioSource2 cuts off any sound already playing there.
    /// </summary>
    public virtual void OnTriggerEnter(Collider hit){
        if(hit.gameObject.tag == "Coins"){
            audioSource2.clip = audioManager[0];
            audioSource2.Play();
        }
        
        else if(hit.gameObject.tag == "EnemiesSmall" || hit.gameObject.tag == "Enemies"){
            audioSource2.clip = audioManager[1];
            audioSource2.Play();
        }
        else if(hit.gameObject.name == "DoorOpenButton"){
            audioSource2.clip = audioManager[3];
            audioSource2.Play();
        }
        else if(hit.gameObject.tag == "Medicine"){
            audioSource2.clip = audioManager[4];
            audioSource2.Play();
        }
        else if(hit.gameObject.name == "Objective")
        {
            audioSource2.clip = audioManager[5];
            audioSource2.Play();
        }
    }
    
    public virtual void Audio(){
            // The fast-walk clip starts only while walking with |vx| at least 15 and is not
            // restarted while playing; nothing here stops it when those conditions end.
            if(state == "Walk" || state == "WalkWithGun")
            {
                if(Mathf.Abs(rigidbody.velocity.x) >= 15)
                {
                    audioSource1.clip = audioManager[2];
                    if(!audioSource1.isPlaying)
                        audioSource1.Play();
                }
            }

    }
    
    public virtual void Main(){
    }
}
