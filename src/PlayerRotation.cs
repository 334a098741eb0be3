/*
 * Turns the player from touch drags, draws the score, crosshair, health bar, weapon toggle and
 * fire button in OnGUI, and fires a gun or a rocket while the fire area is held. Each shot runs
 * FireWeapon, which spawns projectile objects and starts checkHit. checkHit casts a ray from the
 * centre of the main camera's view and, by the tag of the collider it meets, spawns impact
 * effects, lowers per-target power counters, adds score and adds cash to the "TotalCash"
 * preference. The static hit field carries the current ray result from checkHit to the
 * per-helicopter methods, and LateUpdate copies any new best score into "bestScore". Pausing goes
 * through the static isPause flag, which Update and OnGUI check before acting on input.
 */
using System;
using UnityEngine;
using System.Collections;

[Serializable]
public class PlayerRotation : MonoBehaviour
{
    public GameObject prefebFireEffect;
    public GameObject prefebMetal;
    public GameObject prefebWood;
    public GameObject prefebTerrain;
    /// <summary>
    /// Template rocket. Each launch clones it at its own position and rotation, and FireWeapon
    /// hides it while the launcher reloads and when counterRL is 0.
    /// </summary>
    public GameObject rlRocket;
    /// <summary>
    /// Switched on when a rocket is launched and off again by ReloadWeapon.
    /// </summary>
    public GameObject prefebRLPartical;
    /// <summary>
    /// Muzzle points for the two gun barrels. Bullets and flames spawn at their positions, and both
    /// flames take the rotation of the first one.
    /// </summary>
    public GameObject gunFireFlamePos;
    public GameObject gunFireFlamePos2;
    public GameObject gunFireFlame;
    /// <summary>
    /// The most recently launched rocket. checkHit destroys whatever this refers to one second
    /// after a rocket hit lands.
    /// </summary>
    GameObject prefebRL;
    public GameObject prefabExplosion;
    public GameObject prefabExplosionnew;
    public GameObject enemyFirePos;
    public GameObject gunBullet;
    GameObject prefebgunBullet;
    GameObject prefebgunBullet2;
    /// <summary>
    /// The last explosion spawned by any hit path; each path sets it again before using it.
    /// </summary>
    GameObject explosion;
    public GameObject wayPoint;
    public GameObject metalEffect;
    public GameObject bloodEffect;
    private Vector2 touchDeltaPosition;
    private object y;
    private object x;
    /// <summary>
    /// Degrees of turn per pixel of finger movement. With 0.8, a 10-pixel horizontal drag turns the
    /// player 8 degrees.
    /// </summary>
    public float speed = 0.8f;
    int playerGunBurst = 30;
    int DplayerGunBurst = 8;
    /// <summary>
    /// Rockets per load. FireWeapon spends one per launch, and when the count reaches 0,
    /// ReloadWeapon sets it back to 1.
    /// </summary>
    int rlGunBurst = 1;
    /// <summary>
    /// The gun fires, and changeWeapon shows its model, only while Time.time is past this value.
    /// </summary>
    int timeReload;
    int DtimeReload;
    int countReload = 90;
    /// <summary>
    /// Rocket gate. At 0 or less, the weapon toggle does nothing and the fire button only plays the
    /// empty sound; at exactly 0 the rocket model is hidden after a launch.
    /// </summary>
    int counterRL = 2;
    /// <summary>
    /// Time.time before which no rocket and no empty-launcher click can happen; each of them pushes
    /// it one second ahead.
    /// </summary>
    float DFireTime;
    [NonSerialized]
    public static int heliPower = 25;
    [NonSerialized]
    public static float rotationSpeed = 130f;
    /// <summary>
    /// Remaining gun hits for the tags Heli11 to Heli55, one slot per tag in the order the
    /// heliXXHit methods use (Heli11 is 0, Heli55 is 14). It needs at least 15 elements, and every
    /// object with the same tag shares one slot.
    /// </summary>
    public int[] gunheliPower;
    /// <summary>
    /// Shared power of the TChopper and Commanche targets. A gun hit takes 2 and 3 from them; a
    /// rocket takes 35 and 25.
    /// </summary>
    public int transportChopperPower; public int commanchePower;
    /// <summary>
    /// Score of the current run. Kills add to it, and LateUpdate stores it when it passes the saved
    /// best.
    /// </summary>
    int score;
    int bestScore;
    [NonSerialized]
    public static RaycastHit hit;
    [NonSerialized]
    public static bool isPause;
    bool isRL;
    [NonSerialized]
    public static bool isRocketFire;
    /// <summary>
    /// False for one OnGUI pass while the fire area is pressed, which draws the button at its
    /// pressed size; the drawing step sets it back to true.
    /// </summary>
    bool istexFire = true;
    bool isAdsPause = true;
    public GUIText uiText;
    /// <summary>
    /// Supplies playerHealth, whose full value is 1000, the gun animation that paces gun shots, and
    /// the RL and GunMachine models that changeWeapon switches.
    /// </summary>
    public PlayerProperties SPlayerProperties;
    public AudioClip ReloadSound;
    public AudioClip FireSound;
    public AudioClip TTFireSound;
    public AudioClip EmptyBurstSound;
    public AudioClip RLFireSound;
    public AudioClip woodSound;
    public AudioClip metalSound;
    public AudioClip Bomb;
    public AudioClip metalHit;
    float SW = Screen.width;
    float SH = Screen.height;
    public GUISkin guiSkin;
    Texture texPause;
    Texture texFire;
    Texture texRL;
    Texture texSecGun;
    Texture texDifGun;
    Texture targetPointer;
    Texture targetPointerSmall;
    Texture clockBG;
    Texture clockFG;
    Texture texResume;
    Texture texRestart;
    Texture texMenu;
    Texture texBG;
    public float clockFGMaxWidth;
    /// <summary>
    /// Float copy of playerHealth used to work out the health bar width.
    /// </summary>
    public float currentHealth;
    private object startTime;
    int btnHealthX;
    int btnHealthY;
    int btnHealthWidth;
    int btnHealthHeight;
    public GameObject cameraPos;
    public Vector3 cameraVec;
    public int WEAPON_GUN = 1;
    public int WEAPON_RL = 2;
    /// <summary>
    /// Starts at 2, WEAPON_RL, so a run begins with the rocket launcher selected.
    /// </summary>
    public int SelWeapon = 2;
    /// <summary>
    /// Fire area in touch coordinates, set in Start. Update skips touches inside it, and OnGUI
    /// fires on touches or mouse presses inside it.
    /// </summary>
    private Rect rectFire;
    /// <summary>
    /// Lifted slightly by FireWeapon on each shot as recoil.
    /// </summary>
    public CharacterController character;
    public bool isDeathAds = true;
    [NonSerialized]
    public static AndroidJavaClass pluginClassP;
    [NonSerialized]
    public static AndroidJavaObject jObjectP;
    public GameObject Barrel1;
    public GameObject Barrel2;
    /// <summary>
    /// Barrel spin per gun shot. Each shot turns Barrel1 and Barrel2 by wingsSpeed × Time.deltaTime
    /// × 100 degrees in opposite directions: 10 degrees for a value of 5 at a 0.02-second frame.
    /// </summary>
    public int wingsSpeed = 5;
    [NonSerialized]
    public static int cash;
    /// <summary>
    /// Scratch value for each read, add and write of the "TotalCash" preference.
    /// </summary>
    int AddThisCash;
    /// <summary>
    /// Cash added to "TotalCash" for a rocket kill of a HeliXX target, for a TChopper kill and for
    /// a Commanche kill.
    /// </summary>
    public int cashNormalHeli; public int cashTransportChopper; public int cashCommanche;
    /// <summary>
    /// Explosions spawned when a TChopper or a Commanche is destroyed.
    /// </summary>
    public GameObject ChopperExplosion; public GameObject commancheExplosion;
    public GameObject PauseBtn;
    public GameObject PauseDialogue;
    public GameObject GameOverDialogue;
    public GameObject HeyZabAdd;
    public GameObject HeyZabAdd_GameOver;
    /// <summary>
    /// Hidden on game over, when it is assigned.
    /// </summary>
    public GameObject TransportChopper;
    [NonSerialized]
    public static bool isTchopperOn;


    /// <summary>
    /// Loads HUD textures by name from a Resources folder; Start calls it before OnGUI first draws
    /// them, and a missing asset leaves its field null. The rocket crosshair, targetPointer, comes
    /// from the asset "newPointer", and the smaller gun crosshair comes from the asset
    /// "targetPointer".
    /// </summary>
    public void loadResources()
    {
        texPause = (Texture)Resources.Load("texPause", typeof(Texture));
        texFire = (Texture)Resources.Load("texFire", typeof(Texture));
        texRL = (Texture)Resources.Load("texRL", typeof(Texture));
        texSecGun = (Texture)Resources.Load("texSecGun", typeof(Texture));
        texDifGun = (Texture)Resources.Load("texDifGun", typeof(Texture));
        targetPointer = (Texture)Resources.Load("newPointer", typeof(Texture));
        targetPointerSmall = (Texture)Resources.Load("targetPointer", typeof(Texture));
        clockBG = (Texture)Resources.Load("clockBG", typeof(Texture));
        clockFG = (Texture)Resources.Load("clockFG", typeof(Texture));
        texResume = (Texture)Resources.Load("texResume", typeof(Texture));
        texRestart = (Texture)Resources.Load("texRestart", typeof(Texture));
        texMenu = (Texture)Resources.Load("texMenu", typeof(Texture));
        texBG = (Texture)Resources.Load("texBG", typeof(Texture));
    }

    /// <summary>
    /// Runs every frame. PlayerPrefs.GetInt gives 0 for a missing key, so the first positive score
    /// creates "bestScore". It writes only on frames where score exceeds the stored value, so once
    /// a value is saved it waits for the next rise.
    /// </summary>
    public void LateUpdate()
    {
        if (score > PlayerPrefs.GetInt("bestScore"))
        {
            bestScore = score;
            PlayerPrefs.SetInt("bestScore", bestScore);
            PlayerPrefs.Save();
        }
    }

    /// <summary>
    /// Must be run with StartCoroutine. Play continues for half a second before isPause is set and
    /// the pause dialogue replaces the pause button.
    /// </summary>
    public IEnumerator PauseClicked()
    {
        yield return new WaitForSeconds(0.5f);
        isPause = true;
        PauseBtn.SetActive(false);
        PauseDialogue.SetActive(true);
    }

    /// <summary>
    /// The reverse of PauseClicked, also after half a second; input stays blocked until the wait
    /// ends.
    /// </summary>
    public IEnumerator ResumeClicked()
    {
        yield return new WaitForSeconds(0.5f);
        isPause = false;
        PauseDialogue.SetActive(false);
        PauseBtn.SetActive(true);
    }

    void Start()
    {
        loadResources();
        // The fire button as drawn in OnGUI, in touch coordinates (origin bottom left).
        rectFire = new Rect(Screen.width - Screen.height * 0.237f, Screen.height * 0.084f, Screen.height * 0.216f, Screen.height * 0.216f);
        // Health bar geometry, scaled by screen height. A 720-pixel-high screen gives X 14, Y 7,
        // width 216 and height 43 after truncation to int.
        btnHealthX = (int)(Screen.height * 0.02f);
        btnHealthY = (int)(Screen.height * 0.01f);
        btnHealthWidth = (int)(Screen.height * 0.3f);
        btnHealthHeight = (int)(Screen.height * 0.06f);
    }

    // A finger that moves outside the fire button turns the player, and the camera with it.
    void Update()
    {
        // No turning while paused or once health has reached 0.
        if (isPause || SPlayerProperties.playerHealth <= 0)
            return;
        // Each moving finger adds its own turn, so two fingers dragging together add both deltas
        // in one frame.
        for (int i = 0; i < Input.touchCount; i++)
        {
            Touch touch = Input.GetTouch(i);
            if (touch.phase == TouchPhase.Moved && !rectFire.Contains(touch.position))
            {
                touchDeltaPosition = touch.deltaPosition;
                // An upward drag lowers the x angle, which tilts the view up; a sideways drag
                // changes yaw; roll is forced to 0.
                transform.eulerAngles = new Vector3(transform.eulerAngles.x - touchDeltaPosition.y * speed, transform.eulerAngles.y + touchDeltaPosition.x * speed, 0);
            }
        }
    }

    /// <summary>
    /// Draws the HUD and also handles firing: holding the fire area starts FireWeapon from here,
    /// with gun shots paced by the gun animation and rockets by DFireTime. Unity calls OnGUI for
    /// each GUI event, so it can run more than once per frame.
    /// </summary>
    public void OnGUI()
    {
        GUI.skin = guiSkin;
        // The best score is read straight from PlayerPrefs, so it shows the value LateUpdate
        // saved.
        GUI.Label(new Rect(Screen.height * 0.02f, Screen.height * 0.08f, Screen.height * 0.2f, Screen.height * 0.2f), "Score :" + score, guiSkin.customStyles[0]);
        GUI.Label(new Rect(Screen.height * 0.02f, Screen.height * 0.114f, Screen.height * 0.2f, Screen.height * 0.2f), "Best   : " + PlayerPrefs.GetInt("bestScore"), guiSkin.customStyles[0]);

        if (SPlayerProperties.playerHealth > 0 && !isPause)
        {
            if (SelWeapon == WEAPON_GUN)
            {
                // Gun crosshair at half its texture size, offset from the screen centre by width /
                // 3.7 and height / 3.4. A 128-pixel texture is drawn 64 pixels wide, with its left
                // edge 34.6 pixels left of centre.
                GUI.DrawTexture(new Rect(Screen.width / 2 - targetPointerSmall.width / 3.7f, Screen.height / 2 - targetPointerSmall.height / 3.4f, targetPointerSmall.width / 2, targetPointerSmall.height / 2), targetPointerSmall);
            }
            else if (SelWeapon == WEAPON_RL)
            {
                // Rocket crosshair placed at 44% of the screen width and 40% of the height, 0.23 ×
                // screen height wide and 1.27 times as tall.
                GUI.DrawTexture(new Rect(Screen.width * 0.44f, Screen.height * 0.4f, Screen.height * 0.23f, (Screen.height * 0.23f) * 1.27f), targetPointer);
            }
        }
        // Repeated on every OnGUI pass while health is 0 or less: the game-over UI goes on, the
        // pause button goes off, and EnemyFakeAI.playerDead is set.
        if (SPlayerProperties.playerHealth <= 0)
        {
            HeyZabAdd_GameOver.SetActive(true);
            GameOverDialogue.SetActive(true);
            PauseBtn.SetActive(false);
            EnemyFakeAI.playerDead = true;
            GUI.Label(new Rect(Screen.width * 0.32f, Screen.height * 0.25f, Screen.height * 0.5f, Screen.height * 0.2f), "Game Over", guiSkin.customStyles[2]);
            if (TransportChopper)
                TransportChopper.SetActive(false);
        }
        else
            GameOverDialogue.SetActive(false);

        if (!isPause)
        {
            // Keeps the AudioSource of an object named "Apache(Clone)" switched on whenever the
            // game is not paused; the object is looked up by name on each pass.
            if (GameObject.Find("Apache(Clone)"))
            {
                if (((AudioSource)GameObject.Find("Apache(Clone)").GetComponent(typeof(AudioSource))).enabled == false)
                {
                    ((AudioSource)GameObject.Find("Apache(Clone)").GetComponent(typeof(AudioSource))).enabled = true;
                }
            }

            float currWidth;
            // At full health (1000), the bar is full. Otherwise currentHealth follows playerHealth
            // on a 0 to 1000 scale. For example, 500 health with btnHealthWidth 200 gives
            // 500 / 1000 × 200 / 1.23 ≈ 81.3 px.
            if (SPlayerProperties.playerHealth == 1000)
            {
                currWidth = btnHealthWidth / 1.23f;
            }
            else
            {
                currentHealth = SPlayerProperties.playerHealth;
                currWidth = ((currentHealth / 1000) * btnHealthWidth) / 1.23f;
            }
            // The bar height works out to −0.6 × btnHealthHeight and its top to 2.8 × btnHealthY;
            // with height 43 and Y 7, that is −25.8 and 19.6.
            GUI.DrawTexture(new Rect(Screen.height * 0.059f, (btnHealthY + (btnHealthY * 1.8f)), currWidth, (btnHealthHeight - (btnHealthHeight * 1.6f))), clockFG);

            // Drawn after the bar, so it is layered on top of it.
            GUI.DrawTexture(new Rect(btnHealthX, btnHealthY, btnHealthWidth, btnHealthHeight), clockBG);


            if (SelWeapon == WEAPON_GUN)
            {
                // While the gun is selected, the toggle shows the rocket icon, and a press
                // switches to the launcher only while counterRL is above 0.
                if (GUI.Button(new Rect(Screen.height * 0.02f, Screen.height * 0.21f, Screen.height * 0.23f, Screen.height * 0.116f), texRL, guiSkin.customStyles[0]))
                {
                    if (counterRL > 0)
                    {
                        if (SelWeapon == WEAPON_GUN)
                        {
                            SelWeapon = WEAPON_RL;
                            changeWeapon();
                        }
                        else if (SelWeapon == WEAPON_RL)
                        {
                            SelWeapon = WEAPON_GUN;
                            changeWeapon();
                        }
                    }
                }
            }
            if (SelWeapon == WEAPON_RL)
            {

                // While the launcher is selected, the toggle shows the second-gun icon, and a
                // press switches back to the gun only while counterRL is above 0. With no rockets
                // left, the player stays on the launcher.
                if (GUI.Button(new Rect(Screen.height * 0.02f, Screen.height * 0.21f, Screen.height * 0.23f, Screen.height * 0.116f), texSecGun, guiSkin.customStyles[0]))
                {
                    if (counterRL > 0)
                    {
                        if (SelWeapon == WEAPON_GUN)
                        {
                            SelWeapon = WEAPON_RL;
                            changeWeapon();
                        }
                        else if (SelWeapon == WEAPON_RL)
                        {
                            SelWeapon = WEAPON_GUN;
                            changeWeapon();
                        }
                    }
                }
            }

            // Touch platforms fire from touches, and the Windows editor uses the left mouse button
            // instead; any other platform gets no fire button.
            if ((Application.platform == RuntimePlatform.Android) || (Application.platform == RuntimePlatform.WP8Player) || (Application.platform == RuntimePlatform.IPhonePlayer))
            {
                for (int i = 0; i < Input.touchCount; i++)
                {
                    // Every touch inside the area fires, while any touch outside sets istexFire
                    // back to true, so the pressed look follows the last touch in the list. With
                    // one finger on the button and a later one elsewhere, shots fire but the
                    // button is drawn unpressed.
                    if (rectFire.Contains(Input.GetTouch(i).position) && (Input.touchCount > 0))
                    {
                        istexFire = false;
                        if (SelWeapon == WEAPON_GUN)
                        {
                            // The gun fires only after timeReload and while its "Fire" animation,
                            // started by FireWeapon, is not playing, so the animation length sets
                            // the fire rate.
                            if (Time.time > timeReload && !SPlayerProperties.AKGun.animation.isPlaying)
                            {
                                GameObject gunFlame = (GameObject)Instantiate(gunFireFlame, gunFireFlamePos.transform.position, gunFireFlamePos.transform.rotation);
                                GameObject gunFlame2 = (GameObject)Instantiate(gunFireFlame, gunFireFlamePos2.transform.position, gunFireFlamePos.transform.rotation);
                                Destroy(gunFlame, 0.1f);
                                Destroy(gunFlame2, 0.1f);
                                StartCoroutine(FireWeapon());
                            }
                        }
                        if (SelWeapon == WEAPON_RL)
                        {
                            // Launcher empty: at most one empty click per second.
                            if (counterRL <= 0)
                            {
                                // The next rocket is allowed one second after this one.
                                if (Time.time > DFireTime)
                                {
                                    DFireTime = Time.time + 1;
                                    // Sound plays only when the SoundOn preference is exactly
                                    // "True".
                                    if (PlayerPrefs.GetString("SoundOn") == "True")
                                        AudioSource.PlayClipAtPoint(EmptyBurstSound, transform.position);
                                }
                            }
                            else
                            {
                                // Loaded launcher: at most one rocket per second, the same gap
                                // FireWeapon waits before showing the rocket model again.
                                if (Time.time > DFireTime)
                                {
                                    DFireTime = Time.time + 1;
                                    StartCoroutine(FireWeapon());
                                }
                            }
                        }
                    }
                    else
                    {
                        istexFire = true;
                    }
                }
                // The pressed look is 5 pixels up and left and 0.02 × screen height larger.
                // Resetting the flag here means the next pass draws the normal button unless a
                // touch presses it again.
                if (istexFire == false)
                {
                    istexFire = true;
                    GUI.DrawTexture(new Rect(Screen.width - Screen.height * 0.237f - 5, Screen.height * 0.7f - 5, Screen.height * 0.236f, Screen.height * 0.236f), texFire);
                }
                else
                {
                    // This is the same area as rectFire. Touch y counts from the bottom, so the
                    // area's 0.084 × height offset plus its 0.216 × height size puts its top at
                    // 0.7 × height in GUI coordinates, which count from the top.
                    GUI.DrawTexture(new Rect(Screen.width - Screen.height * 0.237f, Screen.height * 0.7f, Screen.height * 0.216f, Screen.height * 0.216f), texFire);
                }
            }
            else if (Application.platform == RuntimePlatform.WindowsEditor)
            {
                // Input.mousePosition also counts from the bottom left, so rectFire needs no
                // conversion for the mouse.
                if (rectFire.Contains(Input.mousePosition) && (Input.GetMouseButton(0)))
                {
                    istexFire = false;
                    if (SelWeapon == WEAPON_GUN)
                    {
                        if (Time.time > timeReload && !SPlayerProperties.AKGun.animation.isPlaying)
                        {
                            GameObject gunFlame = (GameObject)Instantiate(gunFireFlame, gunFireFlamePos.transform.position, gunFireFlamePos.transform.rotation);
                            GameObject gunFlame2 = (GameObject)Instantiate(gunFireFlame, gunFireFlamePos2.transform.position, gunFireFlamePos.transform.rotation);
                            Destroy(gunFlame, 0.1f);
                            Destroy(gunFlame2, 0.1f);
                            StartCoroutine(FireWeapon());
                        }
                    }
                    if (SelWeapon == WEAPON_RL)
                    {
                        if (counterRL <= 0)
                        {
                            if (Time.time > DFireTime)
                            {
                                DFireTime = Time.time + 1;
                                if (PlayerPrefs.GetString("SoundOn") == "True")
                                    AudioSource.PlayClipAtPoint(EmptyBurstSound, transform.position);
                            }
                        }
                        else
                        {
                            if (Time.time > DFireTime)
                            {
                                DFireTime = Time.time + 1;
                                StartCoroutine(FireWeapon());
                            }
                        }
                    }
                }
                else
                {
                    istexFire = true;
                }
                if (istexFire == false)
                {
                    istexFire = true;
                    GUI.DrawTexture(new Rect(Screen.width - Screen.height * 0.237f - 5, Screen.height * 0.7f - 5, Screen.height * 0.236f, Screen.height * 0.236f), texFire);
                }
                else
                {
                    GUI.DrawTexture(new Rect(Screen.width - Screen.height * 0.237f, Screen.height * 0.7f, Screen.height * 0.216f, Screen.height * 0.216f), texFire);
                }

            }

        }
        // The paused label appears only for a living player and while HeliInstantiate.isNextBox is
        // false.
        if (isPause && SPlayerProperties.playerHealth > 0 && !HeliInstantiate.isNextBox)
        {
            if (isAdsPause)
                isAdsPause = false;
            GUI.Label(new Rect(Screen.width * 0.37f, Screen.height * 0.25f, Screen.height * 0.4f, Screen.height * 0.2f), "Paused", guiSkin.customStyles[2]);

        }

    }

    /// <summary>
    /// Fires the selected weapon: it spawns projectiles, plays the sound, starts the hit check, and
    /// lifts the character slightly as recoil (0.01 for the gun, 0.05 for the rocket).
    /// </summary>
    public IEnumerator FireWeapon()
    {
        // Two bullets, one from each muzzle, are pushed along this object's forward axis with
        // 20000 units of force and removed after one second. Damage in this class comes from
        // checkHit's ray, not from these objects.
        if (SelWeapon == WEAPON_GUN)
        {
            prefebgunBullet = (GameObject)Instantiate(gunBullet, gunFireFlamePos.transform.position, Quaternion.identity);
            prefebgunBullet2 = (GameObject)Instantiate(gunBullet, gunFireFlamePos2.transform.position, Quaternion.identity);
            prefebgunBullet.rigidbody.AddForce(transform.TransformDirection(new Vector3(0, 0, 20000)));
            prefebgunBullet2.rigidbody.AddForce(transform.TransformDirection(new Vector3(0, 0, 20000)));
            Destroy(prefebgunBullet, 1);
            Destroy(prefebgunBullet2, 1);
            // Starting this animation is what holds back the next gun shot, since OnGUI waits
            // until it stops playing.
            SPlayerProperties.AKGun.animation.Play("Fire");
            if (PlayerPrefs.GetString("SoundOn") == "True")
            {
                audio.clip = FireSound;
                audio.Play();
            }
            // The two barrels turn in opposite directions on each shot.
            Barrel2.transform.Rotate(0, wingsSpeed * Time.deltaTime * 100, 0);
            Barrel1.transform.Rotate(0, -wingsSpeed * Time.deltaTime * 100, 0);
            StartCoroutine(checkHit());
            // The character's new y comes from this object's y plus 0.01.
            float newY = transform.position.y + 0.01f;
            Vector3 returnvec = character.transform.position;
            returnvec.y = newY;
            character.transform.position = returnvec;
        }

        if (SelWeapon == WEAPON_RL)
        {
            prefebRLPartical.gameObject.SetActive(true);
            // The rocket is cloned from rlRocket's current transform, pushed forward with 5000
            // units of force and removed after four seconds if nothing destroys it first.
            prefebRL = (GameObject)Instantiate(rlRocket, rlRocket.transform.position, rlRocket.transform.rotation);
            prefebRL.rigidbody.AddForce(transform.TransformDirection(new Vector3(0, 0, 5000)));
            Destroy(prefebRL, 4);
            // With one rocket per load, each launch runs the hit check and recoil and brings
            // rlGunBurst to 0, so the reload below follows every launch.
            if (rlGunBurst > 0)
            {
                StartCoroutine(checkHit());
                if (PlayerPrefs.GetString("SoundOn") == "True")
                    AudioSource.PlayClipAtPoint(RLFireSound, transform.position);
                float newY = transform.position.y + 0.05f;
                Vector3 returnvec = character.transform.position;
                returnvec.y = newY;
                character.transform.position = returnvec;
                rlGunBurst--;
            }
            if (rlGunBurst <= 0)
            {
                // The launcher model stays hidden for one second while ReloadWeapon refills the
                // load.
                rlRocket.gameObject.SetActive(false);
                ReloadWeapon();
                yield return new WaitForSeconds(1);
                rlRocket.gameObject.SetActive(true);
            }
            // Runs after the one-second wait, so with counterRL at 0 the launcher model is hidden
            // again right after being shown.
            if (counterRL == 0)
                rlRocket.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Only the launcher reloads: its particle goes off and one rocket is loaded again. For the
    /// gun, nothing happens.
    /// </summary>
    public void ReloadWeapon()
    {
        if (SelWeapon == WEAPON_RL)
        {
            prefebRLPartical.gameObject.SetActive(false);
            rlGunBurst = 1;
        }
    }

    public IEnumerator checkHit()
    {
        // Started by FireWeapon for each shot. The ray runs from the centre of the main camera's
        // view with no length limit and takes the first collider it meets.
        Ray ray = Camera.main.ViewportPointToRay(new Vector3(0.5f, 0.5f, 0));

        // This shot's own result, so a later shot's raycast cannot change it during a wait below.
        // The static field hands it to the heliXXHit methods, which run before any wait.
        RaycastHit hit;
        // A ray that meets nothing ends the check with no effect.
        if (Physics.Raycast(ray, out hit))
        {
            PlayerRotation.hit = hit;
            print(hit.collider.gameObject.name);
            // Gun hits go through two separate tag chains. The first picks an impact effect and
            // handles Enemy1; the second applies the other results. A tag listed in both gets
            // both, so a Metal hit plays both metal effects.
            if (SelWeapon == WEAPON_GUN)
            {
                if (hit.collider.tag == "Heli11" || hit.collider.tag == "Heli21" || hit.collider.tag == "Heli22" ||
                    hit.collider.tag == "Heli31" || hit.collider.tag == "Heli32" || hit.collider.tag == "Heli33" ||
                    hit.collider.tag == "Heli41" || hit.collider.tag == "Heli42" || hit.collider.tag == "Heli43" || hit.collider.tag == "Heli44" ||
                    hit.collider.tag == "Heli51" || hit.collider.tag == "Heli52" || hit.collider.tag == "Heli53" || hit.collider.tag == "Heli54" ||
                    hit.collider.tag == "Heli55" || hit.collider.tag == "Metal")
                {
                    GameObject effect = (GameObject)Instantiate(metalEffect, hit.point, transform.rotation);
                    Destroy(effect, 1);

                    if (PlayerPrefs.GetString("SoundOn") == "True")
                        audio.PlayOneShot(metalHit, 0.3f);

                }
                else if (hit.collider.tag == "TChopper")
                {
                    GameObject effectChopper = (GameObject)Instantiate(metalEffect, hit.point, transform.rotation);
                    Destroy(effectChopper, 1);
                    if (PlayerPrefs.GetString("SoundOn") == "True")
                        audio.PlayOneShot(metalHit, 0.3f);
                }
                else if (hit.collider.tag == "Commanche")
                {
                    GameObject effectCommanche = (GameObject)Instantiate(metalEffect, hit.point, transform.rotation);
                    Destroy(effectCommanche, 1);
                    if (PlayerPrefs.GetString("SoundOn") == "True")
                        audio.PlayOneShot(metalHit, 0.3f);
                }
                else if (hit.collider.tag == "Enemy1")
                {
                    GameObject effectblood = (GameObject)Instantiate(bloodEffect, hit.point, transform.rotation);
                    Destroy(effectblood, 1);

                    // myHealth is held per soldier, so only the soldier that was hit loses it.
                    ((EnemyFakeAI)hit.collider.gameObject.GetComponent(typeof(EnemyFakeAI))).myHealth--;
                    if (((EnemyFakeAI)hit.collider.gameObject.GetComponent(typeof(EnemyFakeAI))).myHealth <= 0)
                    {
                        // On death the score rises by 15, and the agent and collider are switched
                        // off so later rays pass through. Destroy waits four seconds, so the
                        // object still exists when its EnemyFakeAI is turned off half a second
                        // later.
                        hit.collider.gameObject.animation.Play("Daying_on_belt", PlayMode.StopAll);
                        score = score + 15;
                        ((NavMeshAgent)hit.collider.gameObject.GetComponent(typeof(NavMeshAgent))).enabled = false;
                        hit.collider.gameObject.collider.enabled = false;
                        Destroy(hit.collider.gameObject, 4f);
                        yield return new WaitForSeconds(0.5f);
                        ((EnemyFakeAI)hit.collider.gameObject.GetComponent(typeof(EnemyFakeAI))).enabled = false;
                    }

                }
                // The second chain. For Enemy1 it runs after that branch's wait, but no branch
                // here matches.
                if (hit.collider.tag == "Container")
                {
                    GameObject metalEffect = (GameObject)Instantiate(prefebMetal, hit.point, transform.rotation);
                    if (PlayerPrefs.GetString("SoundOn") == "True")
                        AudioSource.PlayClipAtPoint(metalSound, transform.position);
                    Destroy(metalEffect, 0.25f);
                }
                else if (hit.collider.tag == "Health")
                {
                    // Shooting a health pickup hides it and restores full health, 1000, which
                    // fills the health bar.
                    hit.collider.gameObject.SetActive(false);
                    SPlayerProperties.playerHealth = 1000;
                }
                else if (hit.collider.tag == "Metal" || hit.collider.tag == "Vehicle")
                {
                    GameObject metalHitEffect = (GameObject)Instantiate(prefebMetal, hit.point, transform.rotation);
                    Destroy(metalHitEffect, 1);
                    if (PlayerPrefs.GetString("SoundOn") == "True")
                        audio.PlayOneShot(metalHit, 2);

                }
                else if (hit.collider.tag == "Tower" || hit.collider.tag == "HouseObject" || hit.collider.tag == "Wood")
                {
                    GameObject woodEffect = (GameObject)Instantiate(prefebWood, hit.point, transform.rotation);
                    Destroy(woodEffect, 0.75f);

                }
                else if (hit.collider.tag == "Terrain" || hit.collider.tag == "Untagged" || hit.collider.tag == "DirtAndDust")
                {
                    GameObject terrainEffect = (GameObject)Instantiate(prefebTerrain, hit.point, transform.rotation);
                    Destroy(terrainEffect, 0.75f);
                }
                else if (hit.collider.tag == "Heli11")
                {
                    // Each HeliXX tag calls its own method, which counts down that tag's slot in
                    // gunheliPower.
                    heli11Hit();
                }
                else if (hit.collider.tag == "Heli21")
                {
                    heli21Hit();
                }
                else if (hit.collider.tag == "Heli22")
                {
                    heli22Hit();
                }
                else if (hit.collider.tag == "Heli31")
                {
                    heli31Hit();
                }
                else if (hit.collider.tag == "Heli32")
                {
                    heli32Hit();
                }
                else if (hit.collider.tag == "Heli33")
                {
                    heli33Hit();
                }
                else if (hit.collider.tag == "Heli41")
                {
                    heli41Hit();
                }
                else if (hit.collider.tag == "Heli42")
                {
                    heli42Hit();
                }
                else if (hit.collider.tag == "Heli43")
                {
                    heli43Hit();
                }
                else if (hit.collider.tag == "Heli44")
                {
                    heli44Hit();
                }
                else if (hit.collider.tag == "Heli51")
                {
                    heli51Hit();
                }
                else if (hit.collider.tag == "Heli52")
                {
                    heli52Hit();
                }
                else if (hit.collider.tag == "Heli53")
                {
                    heli53Hit();
                }
                else if (hit.collider.tag == "Heli54")
                {
                    heli54Hit();
                }
                else if (hit.collider.tag == "Heli55")
                {
                    heli55Hit();
                }
                else if (hit.collider.tag == "TChopper")
                {
                    // TChopperHit runs as a coroutine because it waits before hiding the chopper.
                    // It copies hit at its start, before that wait.
                    StartCoroutine(TChopperHit());
                }
                else if (hit.collider.tag == "Commanche")
                {
                    CommancheHit();
                }
            }
            // Rocket results. Tags not listed below, such as Health, Metal, Wood or DirtAndDust,
            // get no effect from a rocket.
            if (SelWeapon == WEAPON_RL)
            {
                if (hit.collider.tag == "Heli11" || hit.collider.tag == "Heli21" || hit.collider.tag == "Heli22" ||
                   hit.collider.tag == "Heli31" || hit.collider.tag == "Heli32" || hit.collider.tag == "Heli33" ||
                   hit.collider.tag == "Heli41" || hit.collider.tag == "Heli42" || hit.collider.tag == "Heli43" || hit.collider.tag == "Heli44" ||
                   hit.collider.tag == "Heli51" || hit.collider.tag == "Heli52" || hit.collider.tag == "Heli53" || hit.collider.tag == "Heli54" ||
                   hit.collider.tag == "Heli55")
                {
                    // Any HeliXX is destroyed by a single rocket, unlike the gun, which needs
                    // gunheliPower hits. The collider is off during the wait, so a second rocket
                    // passes through and cannot pay for the same kill.
                    hit.collider.gameObject.collider.enabled = false;
                    yield return new WaitForSeconds(0.5f);
                    // Range(0, 2) returns 0 or 1, so the two explosion prefabs are picked about
                    // equally often.
                    if (UnityEngine.Random.Range(0, 2) == 1)
                    {
                        explosion = (GameObject)Instantiate(prefabExplosionnew, hit.point, transform.rotation);
                        print(UnityEngine.Random.Range(0, 2));
                    }
                    else
                    {
                        explosion = (GameObject)Instantiate(prefabExplosion, hit.point, transform.rotation);
                    }
                    Destroy(explosion, 2);
                    hit.collider.gameObject.collider.enabled = false;
                    Handheld.Vibrate();
                    score = score + 20;
                    // Adds the kill reward to the stored cash and saves it at once, so the total
                    // survives even if the run ends right after.
                    AddThisCash = PlayerPrefs.GetInt("TotalCash") + cashNormalHeli;
                    PlayerPrefs.SetInt("TotalCash", AddThisCash);
                    PlayerPrefs.Save();
                    print("Total Cash is :   " + PlayerPrefs.GetInt("TotalCash"));
                    Destroy(prefebRL, 1);
                    hit.collider.gameObject.SetActive(false);
                    heliPower = 10;
                    if (PlayerPrefs.GetString("SoundOn") == "True")
                        PlayAudioClip(Bomb, transform.position, 1f);
                }
                else if (hit.collider.tag == "TChopper")
                {
                    // Rocket damage is applied before the wait, and rays pass through while the
                    // collider is off. With 100 power, the third rocket kills: 100, 65, 30, then
                    // −5.
                    hit.collider.gameObject.collider.enabled = false;
                    transportChopperPower = transportChopperPower - 35;
                    yield return new WaitForSeconds(0.5f);
                    hit.collider.gameObject.collider.enabled = true;
                    Destroy(prefebRL, 1);
                    explosion = (GameObject)Instantiate(prefabExplosion, hit.point, transform.rotation);
                    // Every rocket hit lights the Fire1 child, whatever power remains; the gun
                    // lights it only below 50.
                    hit.collider.gameObject.transform.Find("Fire1").gameObject.SetActive(true);
                    // Parenting the explosion keeps it on the moving target.
                    explosion.transform.parent = hit.collider.gameObject.transform;
                    if (transportChopperPower <= 0)
                    {
                        hit.collider.gameObject.collider.enabled = false;

                        AddThisCash = PlayerPrefs.GetInt("TotalCash") + cashTransportChopper;
                        PlayerPrefs.SetInt("TotalCash", AddThisCash);
                        PlayerPrefs.Save();
                        Handheld.Vibrate();

                        // A kill adds 100 to the score and cashTransportChopper to the cash, and
                        // the chopper is hidden one second after its explosion starts.
                        score = score + 100;
                        explosion = (GameObject)Instantiate(ChopperExplosion, hit.point, transform.rotation);
                        if (PlayerPrefs.GetString("SoundOn") == "True")
                            PlayAudioClip(Bomb, transform.position, 1f);
                        yield return new WaitForSeconds(1f);
                        hit.collider.gameObject.SetActive(false);
                    }
                }
                else if (hit.collider.tag == "Commanche")
                {
                    hit.collider.gameObject.collider.enabled = false;
                    // The Commanche takes 25 per rocket, so 100 power needs four rockets (75, 50,
                    // 25, 0); on the kill it is hidden at once.
                    commanchePower = commanchePower - 25;
                    yield return new WaitForSeconds(0.5f);
                    hit.collider.gameObject.collider.enabled = true;
                    Destroy(prefebRL, 1);
                    explosion = (GameObject)Instantiate(prefabExplosion, hit.point, transform.rotation);
                    hit.collider.gameObject.transform.Find("Fire1").gameObject.SetActive(true);
                    explosion.transform.parent = hit.collider.gameObject.transform;
                    if (commanchePower <= 0)
                    {
                        hit.collider.gameObject.collider.enabled = false;
                        hit.collider.gameObject.SetActive(false);
                        AddThisCash = PlayerPrefs.GetInt("TotalCash") + cashCommanche;
                        PlayerPrefs.SetInt("TotalCash", AddThisCash);
                        PlayerPrefs.Save();
                        Handheld.Vibrate();
                        score = score + 70;
                        explosion = (GameObject)Instantiate(commancheExplosion, hit.point, transform.rotation);
                        if (PlayerPrefs.GetString("SoundOn") == "True")
                            PlayAudioClip(Bomb, transform.position, 1f);
                    }
                }
                else if (hit.collider.tag == "Enemy1")
                {
                    // One rocket kills an Enemy1 without touching its myHealth; the object is
                    // removed half a second after the explosion.
                    yield return new WaitForSeconds(0.5f);
                    explosion = (GameObject)Instantiate(prefabExplosion, hit.point, transform.rotation);
                    Destroy(explosion, 2);
                    Destroy(hit.collider.gameObject, 0.5f);
                    score = score + 15;
                    Destroy(prefebRL, 1);
                }
                else if (hit.collider.tag == "Container")
                {
                    yield return new WaitForSeconds(1);
                    // The container explosion is moved 10 units along world z from the impact
                    // point.
                    explosion = (GameObject)Instantiate(prefabExplosion, hit.point + new Vector3(0, 0, 10), transform.rotation);
                    Destroy(explosion, 2);
                    Destroy(prefebRL, 1);
                }
                else if (hit.collider.tag == "Vehicle")
                {
                    yield return new WaitForSeconds(1);
                    explosion = (GameObject)Instantiate(prefabExplosion, hit.point, transform.rotation);
                    // A vehicle hit by a rocket is destroyed outright after a one-second wait.
                    Destroy(hit.collider.gameObject);
                    Destroy(explosion, 2);
                    Destroy(prefebRL, 1);
                }
                else if (hit.collider.tag == "Tower" || hit.collider.tag == "Terrain" || hit.collider.tag == "Untagged")
                {
                    // Tower, terrain and untagged surfaces only get an explosion.
                    yield return new WaitForSeconds(0.5f);
                    explosion = (GameObject)Instantiate(prefabExplosion, hit.point, transform.rotation);
                    Destroy(explosion, 2);
                    Destroy(prefebRL, 1);
                }
            }
        }
    }

    /// <summary>
    /// Hides both weapon models, then shows the selected one; the gun model is shown only once
    /// Time.time is past timeReload. isRL mirrors whether the launcher is selected.
    /// </summary>
    public void changeWeapon()
    {
        SPlayerProperties.RL.SetActive(false);
        SPlayerProperties.GunMachine.SetActive(false);
        isRL = false;
        if (SelWeapon == WEAPON_RL)
        {
            isRL = true;
            SPlayerProperties.RL.SetActive(true);
        }
        if (SelWeapon == WEAPON_GUN)
        {
            if (Time.time > timeReload)
                SPlayerProperties.GunMachine.SetActive(true);
        }
    }

    /// <summary>
    /// Starts the large-style activity indicator on the device; the zero-second wait then ends the
    /// coroutine.
    /// </summary>
    public IEnumerator Load()
    {
        Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.Large);
        Handheld.StartActivityIndicator();
        yield return new WaitForSeconds(0f);
    }

    /// <summary>
    /// Gun damage for tag Heli11, slot 0, at one per call. The kill fires only when the count lands
    /// exactly on 0, so a slot starting at 5 kills on the fifth hit, and later calls go negative
    /// without a second kill. The target comes from the static hit, which must hold the current
    /// shot.
    /// </summary>
    public void heli11Hit()
    {
        gunheliPower[0] = gunheliPower[0] - 1;
        if (gunheliPower[0] == 0)
        {
            explosion = (GameObject)Instantiate(prefabExplosion, hit.point, transform.rotation);
            Destroy(explosion, 2);
            Handheld.Vibrate();
            // Only the hit collider's object is hidden. A gun kill adds 20 to the score but,
            // unlike a rocket kill, adds no cash.
            score = score + 20; hit.collider.gameObject.SetActive(false);
            if (PlayerPrefs.GetString("SoundOn") == "True")
                AudioSource.PlayClipAtPoint(Bomb, transform.position);
        }
    }
    /// <summary>
    /// Heli21, slot 1; same steps as heli11Hit.
    /// </summary>
    public void heli21Hit()
    {
        gunheliPower[1] = gunheliPower[1] - 1;
        if (gunheliPower[1] == 0)
        {
            explosion = (GameObject)Instantiate(prefabExplosion, hit.point, transform.rotation);
            Destroy(explosion, 2);
            Handheld.Vibrate();
            score = score + 20; hit.collider.gameObject.SetActive(false);
            if (PlayerPrefs.GetString("SoundOn") == "True")
                AudioSource.PlayClipAtPoint(Bomb, transform.position);
        }
    }
    /// <summary>
    /// Heli22, slot 2; same steps as heli11Hit.
    /// </summary>
    public void heli22Hit()
    {
        gunheliPower[2] = gunheliPower[2] - 1;
        if (gunheliPower[2] == 0)
        {
            explosion = (GameObject)Instantiate(prefabExplosion, hit.point, transform.rotation);
            Destroy(explosion, 2);
            Handheld.Vibrate();
            score = score + 20; hit.collider.gameObject.SetActive(false);
            if (PlayerPrefs.GetString("SoundOn") == "True")
                AudioSource.PlayClipAtPoint(Bomb, transform.position);
        }
    }
    /// <summary>
    /// Heli31, slot 3; same steps as heli11Hit.
    /// </summary>
    public void heli31Hit()
    {
        gunheliPower[3] = gunheliPower[3] - 1;
        if (gunheliPower[3] == 0)
        {
            explosion = (GameObject)Instantiate(prefabExplosion, hit.point, transform.rotation);
            Destroy(explosion, 2);
            Handheld.Vibrate();
            score = score + 20; hit.collider.gameObject.SetActive(false);
            if (PlayerPrefs.GetString("SoundOn") == "True")
                AudioSource.PlayClipAtPoint(Bomb, transform.position);
        }
    }
    /// <summary>
    /// Heli32, slot 4; same steps as heli11Hit.
    /// </summary>
    public void heli32Hit()
    {
        gunheliPower[4] = gunheliPower[4] - 1;
        if (gunheliPower[4] == 0)
        {
            explosion = (GameObject)Instantiate(prefabExplosion, hit.point, transform.rotation);
            Destroy(explosion, 2);
            Handheld.Vibrate();
            score = score + 20; hit.collider.gameObject.SetActive(false);
            if (PlayerPrefs.GetString("SoundOn") == "True")
                AudioSource.PlayClipAtPoint(Bomb, transform.position);
        }
    }
    /// <summary>
    /// Heli33, slot 5; same steps as heli11Hit.
    /// </summary>
    public void heli33Hit()
    {
        gunheliPower[5] = gunheliPower[5] - 1;
        if (gunheliPower[5] == 0)
        {
            explosion = (GameObject)Instantiate(prefabExplosion, hit.point, transform.rotation);
            Destroy(explosion, 2);
            Handheld.Vibrate();
            score = score + 20; hit.collider.gameObject.SetActive(false);
            if (PlayerPrefs.GetString("SoundOn") == "True")
                AudioSource.PlayClipAtPoint(Bomb, transform.position);
        }
    }
    /// <summary>
    /// Heli41, slot 6; same steps as heli11Hit.
    /// </summary>
    public void heli41Hit()
    {
        gunheliPower[6] = gunheliPower[6] - 1;
        if (gunheliPower[6] == 0)
        {
            explosion = (GameObject)Instantiate(prefabExplosion, hit.point, transform.rotation);
            Destroy(explosion, 2);
            Handheld.Vibrate();
            score = score + 20; hit.collider.gameObject.SetActive(false);
            if (PlayerPrefs.GetString("SoundOn") == "True")
                AudioSource.PlayClipAtPoint(Bomb, transform.position);
        }
    }
    /// <summary>
    /// Heli42, slot 7; same steps as heli11Hit.
    /// </summary>
    public void heli42Hit()
    {
        gunheliPower[7] = gunheliPower[7] - 1;
        if (gunheliPower[7] == 0)
        {
            explosion = (GameObject)Instantiate(prefabExplosion, hit.point, transform.rotation);
            Destroy(explosion, 2);
            Handheld.Vibrate();
            score = score + 20; hit.collider.gameObject.SetActive(false);
            if (PlayerPrefs.GetString("SoundOn") == "True")
                AudioSource.PlayClipAtPoint(Bomb, transform.position);
        }
    }
    /// <summary>
    /// Heli43, slot 8; same steps as heli11Hit.
    /// </summary>
    public void heli43Hit()
    {
        gunheliPower[8] = gunheliPower[8] - 1;
        if (gunheliPower[8] == 0)
        {
            explosion = (GameObject)Instantiate(prefabExplosion, hit.point, transform.rotation);
            Destroy(explosion, 2);
            Handheld.Vibrate();
            score = score + 20; hit.collider.gameObject.SetActive(false);
            if (PlayerPrefs.GetString("SoundOn") == "True")
                AudioSource.PlayClipAtPoint(Bomb, transform.position);
        }
    }
    /// <summary>
    /// Heli44, slot 9; same steps as heli11Hit.
    /// </summary>
    public void heli44Hit()
    {
        gunheliPower[9] = gunheliPower[9] - 1;
        if (gunheliPower[9] == 0)
        {
            explosion = (GameObject)Instantiate(prefabExplosion, hit.point, transform.rotation);
            Destroy(explosion, 2);
            Handheld.Vibrate();
            score = score + 20; hit.collider.gameObject.SetActive(false);
            if (PlayerPrefs.GetString("SoundOn") == "True")
                AudioSource.PlayClipAtPoint(Bomb, transform.position);
        }
    }
    /// <summary>
    /// Heli51, slot 10; same steps as heli11Hit.
    /// </summary>
    public void heli51Hit()
    {
        gunheliPower[10] = gunheliPower[10] - 1;
        if (gunheliPower[10] == 0)
        {
            explosion = (GameObject)Instantiate(prefabExplosion, hit.point, transform.rotation);
            Destroy(explosion, 2);
            Handheld.Vibrate();
            score = score + 20; hit.collider.gameObject.SetActive(false);
            if (PlayerPrefs.GetString("SoundOn") == "True")
                AudioSource.PlayClipAtPoint(Bomb, transform.position);
        }
    }
    /// <summary>
    /// Heli52, slot 11; same steps as heli11Hit.
    /// </summary>
    public void heli52Hit()
    {
        gunheliPower[11] = gunheliPower[11] - 1;
        if (gunheliPower[11] == 0)
        {
            explosion = (GameObject)Instantiate(prefabExplosion, hit.point, transform.rotation);
            Destroy(explosion, 2);
            Handheld.Vibrate();
            score = score + 20; hit.collider.gameObject.SetActive(false);
            if (PlayerPrefs.GetString("SoundOn") == "True")
                AudioSource.PlayClipAtPoint(Bomb, transform.position);
        }
    }
    /// <summary>
    /// Heli53, slot 12; same steps as heli11Hit.
    /// </summary>
    public void heli53Hit()
    {
        gunheliPower[12] = gunheliPower[12] - 1;
        if (gunheliPower[12] == 0)
        {
            explosion = (GameObject)Instantiate(prefabExplosion, hit.point, transform.rotation);
            Destroy(explosion, 2);
            Handheld.Vibrate();
            score = score + 20; hit.collider.gameObject.SetActive(false);
            if (PlayerPrefs.GetString("SoundOn") == "True")
                AudioSource.PlayClipAtPoint(Bomb, transform.position);
        }
    }
    /// <summary>
    /// Heli54, slot 13; same steps as heli11Hit.
    /// </summary>
    public void heli54Hit()
    {
        gunheliPower[13] = gunheliPower[13] - 1;
        if (gunheliPower[13] == 0)
        {
            explosion = (GameObject)Instantiate(prefabExplosion, hit.point, transform.rotation);
            Destroy(explosion, 2);
            Handheld.Vibrate();
            score = score + 20; hit.collider.gameObject.SetActive(false);
            if (PlayerPrefs.GetString("SoundOn") == "True")
                AudioSource.PlayClipAtPoint(Bomb, transform.position);
        }
    }
    /// <summary>
    /// Heli55, slot 14, the last slot gunheliPower must have; same steps as heli11Hit.
    /// </summary>
    public void heli55Hit()
    {
        gunheliPower[14] = gunheliPower[14] - 1;
        if (gunheliPower[14] == 0)
        {
            explosion = (GameObject)Instantiate(prefabExplosion, hit.point, transform.rotation);
            Destroy(explosion, 2);
            Handheld.Vibrate();
            score = score + 20; hit.collider.gameObject.SetActive(false);
            if (PlayerPrefs.GetString("SoundOn") == "True")
                AudioSource.PlayClipAtPoint(Bomb, transform.position);
        }
    }

    /// <summary>
    /// Gun damage to the TChopper at 2 per hit. From 100 power, Fire1 lights on the 26th hit (48),
    /// and the kill comes on the 50th (0).
    /// </summary>
    public IEnumerator TChopperHit()
    {
        // A local copy taken before the one-second wait, so the chopper hidden afterwards is the
        // one this shot hit, even if another shot updates the static hit in the meantime.
        RaycastHit hit = PlayerRotation.hit;
        transportChopperPower = transportChopperPower - 2;
        if (transportChopperPower < 50)
            hit.collider.gameObject.transform.Find("Fire1").gameObject.SetActive(true);
        if (transportChopperPower <= 0)
        {
            // The collider goes off so that further rays pass through during the wait.
            hit.collider.gameObject.collider.enabled = false;

            AddThisCash = PlayerPrefs.GetInt("TotalCash") + cashTransportChopper;
            PlayerPrefs.SetInt("TotalCash", AddThisCash);
            PlayerPrefs.Save();
            Handheld.Vibrate();

            score = score + 100;
            explosion = (GameObject)Instantiate(ChopperExplosion, hit.point, transform.rotation);
            if (PlayerPrefs.GetString("SoundOn") == "True")
                PlayAudioClip(Bomb, transform.position, 1f);
            yield return new WaitForSeconds(1f);
            hit.collider.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Gun damage to the Commanche at 3 per hit. From 100 power, Fire1 lights on the 17th hit (49),
    /// and the kill comes on the 34th (−2). It reads the static hit directly, runs without waiting,
    /// and hides the Commanche in the same call.
    /// </summary>
    public void CommancheHit()
    {
        commanchePower = commanchePower - 3;
        if (commanchePower < 50)
            hit.collider.gameObject.transform.Find("Fire1").gameObject.SetActive(true);
        if (commanchePower <= 0)
        {
            AddThisCash = PlayerPrefs.GetInt("TotalCash") + cashCommanche;
            PlayerPrefs.SetInt("TotalCash", AddThisCash);
            PlayerPrefs.Save();
            Handheld.Vibrate();
            score = score + 70;
            explosion = (GameObject)Instantiate(commancheExplosion, hit.point, transform.rotation);
            Destroy(explosion, 2.5f);
            if (PlayerPrefs.GetString("SoundOn") == "True")
                PlayAudioClip(Bomb, transform.position, 1f);
            hit.collider.gameObject.SetActive(false);
        }

    }

    /// <summary>
    /// Plays a clip on a temporary object instead of using AudioSource.PlayClipAtPoint, so the
    /// source settings can be chosen. The object is destroyed after the clip's length.
    /// </summary>
    public void PlayAudioClip(AudioClip clip, Vector3 position, float volume)
    {
        GameObject go = new GameObject("One shot audio");
        go.transform.position = position;
        AudioSource source = (AudioSource)go.AddComponent(typeof(AudioSource));
        // Full volume within 500 units, a 150-degree spread, and priority 256, the lowest Unity
        // allows.
        source.minDistance = 500;
        source.clip = clip;
        source.volume = volume;
        source.spread = 150;
        source.priority = 256;
        source.Play();
        Destroy(go, clip.length);
    }

}
