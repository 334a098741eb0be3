/*
 * Runs a fixed sequence of helicopter waves against the player: waves one, two and three, then a
 * single gunship, then waves four and five. Each wave is made up of scene objects that get
 * switched on, and it ends once those objects are inactive. While the game is not paused, Update
 * starts the current wave's coroutine every frame. That coroutine activates the wave once, starts
 * the matching movement coroutine and, when the wave is gone, marks it cleared, pauses the game
 * and raises isNextBox. The movement coroutines fly each group between HeliSpawn points and park
 * it. While a group is parked, the static isRotateTowardsPlayer flag lets Update turn it toward
 * the player and queue Shoot raycasts that cost the player health. The next-wave box in OnGUI
 * calls Reset, because every wave shares the same progress fields.
 */
using UnityEngine;
using System;
using System.Collections;

[System.Serializable]
public class HeliInstantiate : MonoBehaviour
{
    public Transform heli;
    public Transform[] heliStartPosition;
    /// <summary>
    /// Holds the result of the latest raycast made by Shoot; each queued shot overwrites it.
    /// </summary>
    public RaycastHit hit;
    /// <summary>
    /// Compared with Time.time, which counts seconds since the game started. After the first two
    /// seconds of play, a wave's objects are activated on the very first frame its coroutine runs.
    /// </summary>
    int instantiateTime = 2;
    int NUMBER_OF_HELI_POSITION = 7;
    /// <summary>
    /// Whole-second time at which a parked group leaves for its next point. It is set from
    /// Time.time plus the stop length, and the cast to int drops the fraction.
    /// </summary>
    int HeliStopTime;
    float nextHeliTime;
    int i;
    /// <summary>
    /// Index into HeliSpawn of the point the current group is flying to; helicopter k of a wave
    /// heads for HeliSpawn[randomNumber + k]. It starts at 1 and Reset puts it back to 1 before
    /// each new wave.
    /// </summary>
    int randomNumber = 1;
    int way = 1;
    /// <summary>
    /// Set on the one frame a wave's objects are activated, so later passes only move them and
    /// check for the end; Reset clears it for the next wave.
    /// </summary>
    bool isHeliInstantiate;
    /// <summary>
    /// Set together with isHeliInstantiate and cleared only by Reset. The wave coroutines check it
    /// before starting their movement coroutine.
    /// </summary>
    bool isHeliMove;
    /// <summary>
    /// False while a group flies to its first point or sits on a point waiting to pick the next
    /// one; true from the moment it picks a new point until a wait after reaching it. It chooses
    /// which branch of the movement coroutines runs.
    /// </summary>
    bool isHeliStop;
    /// <summary>
    /// Completion flags, set in the order 1, 2, 3, gunship, 4, 5. Update and RotateTowardsPlayer
    /// read combinations of them to tell which wave is current, and nothing here clears them, so
    /// once a wave is cleared it stays behind the player.
    /// </summary>
    bool isWayPointClear1;
    bool isWayPointClear2;
    bool isWayPointClear3;
    bool isWayPointClear4;
    bool isWayPointClear5;
    bool isWayPointCommancheClear;
    /// <summary>
    /// Static, so all instances share it; Update reads it every frame. The movement coroutines set
    /// it while a group is parked and clear it while it flies; while it is set, the current wave
    /// turns toward the player, enables its rockets and queues shots.
    /// </summary>
    [System.NonSerialized]
    public static bool isRotateTowardsPlayer;
    /// <summary>
    /// Static. It is set when any wave ends and blocks every wave from starting in Update. The
    /// next-wave box's button in OnGUI clears it, so the next wave waits for that tap.
    /// </summary>
    [System.NonSerialized]
    public static bool isNextBox;
    /// <summary>
    /// Latch that lets only one of the many per-frame wave coroutines carry out the end-of-wave
    /// step. The step clears it on entry, and the next-wave button sets it again.
    /// </summary>
    public bool isWayPlus = true;
    /// <summary>
    /// Points the groups fly between. Wave five reads up to randomNumber + 4 with randomNumber at
    /// most 5, so indices as high as 9 are read.
    /// </summary>
    public GameObject[] HeliSpawn;
    /// <summary>
    /// wayPoint1 to wayPoint5 hold each wave's helicopters. The end checks read entries 0 to n-1
    /// for waves of 1, 2, 3, 4 and 5 helicopters, and those same entries map onto gunheliPower
    /// blocks in the movement coroutines.
    /// </summary>
    public GameObject[] wayPoint1;
    public GameObject[] wayPoint2;
    public GameObject[] wayPoint3;
    public GameObject[] wayPoint4;
    public GameObject[] wayPoint5;
    /// <summary>
    /// The gunship wave; only entry 0 is read.
    /// </summary>
    public GameObject[] wayPointCommanche;
    /// <summary>
    /// Origin of every Shoot raycast, one position for all helicopters.
    /// </summary>
    public GameObject heliGunPos;
    Transform Apache;
    public GameObject Player;
    Texture texBG;
    Texture texNextLevel;
    /// <summary>
    /// Supplies gunheliPower, which the movement coroutines read to switch on smoke and fire
    /// effects.
    /// </summary>
    public PlayerRotation SPlayerRotation;
    /// <summary>
    /// Each Shoot that hits lowers playerHealth on this component.
    /// </summary>
    public PlayerProperties SPlayerProperties;
    public GUISkin mySkin;
    public GameObject mainCamera;
    /// <summary>
    /// Hidden for as long as the next-wave box is drawn, and shown again when its button is
    /// pressed.
    /// </summary>
    public GameObject PauseBtn;
    int stopMiniTankFireing;
    int countBullets;
    bool isMachineFire;
    float nextFire;
    float fireRate = 3;
    float bulletSpeed = 1;
    public Transform bulletPosition;
    public Transform bullet;
    public virtual void Start()
    {
        // Loads the images for the next-wave box from a Resources folder; OnGUI draws them only
        // while isNextBox is set.
        texBG = (Texture)Resources.Load("texBG", typeof(Texture));
        texNextLevel = (Texture)Resources.Load("texNextLevel", typeof(Texture));
    }
    /// <summary>
    /// The next-wave box shown while isNextBox is set. Its button starts the next wave.
    /// </summary>
    public virtual void OnGUI()
    {
        if (!isNextBox)
            return;
        GUI.skin = mySkin;
        PauseBtn.SetActive(false);
        // Covers the screen with the background, then centres a button sized from the screen
        // height. On 1920x1080 the button sits at x = 960 - 216 = 744, y = 432, and measures 432
        // by 216.
        GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), texBG);
        if (GUI.Button(new Rect(Screen.width * 0.5f - Screen.height * 0.2f, Screen.height * 0.4f, Screen.height * 0.4f, Screen.height * 0.2f), texNextLevel, mySkin.customStyles[0]))
        {
            // Reset clears the shared wave state before isNextBox drops. This way the first Update
            // after the tap activates the next wave's objects rather than treating that wave as
            // already started. isWayPlus is set again so the new wave can end.
            Reset();
            isWayPlus = true;
            isNextBox = false;
            // Lifting the pause lets Update run again, and that is what starts the next wave's
            // coroutine.
            PlayerRotation.isPause = false;
            PauseBtn.SetActive(true);
        }
    }
    /// <summary>
    /// Starts a new coroutine for every condition that matches, so the current wave's coroutine
    /// begins once per frame and does one step of work. A coroutine without a yield finishes inside
    /// StartCoroutine. Only the end-of-wave step and the movement waits span several frames.
    /// </summary>
    public virtual void Update()
    {
        // The end of every wave sets this pause, so no wave advances and no helicopter turns while
        // the next-wave box is up.
        if (PlayerRotation.isPause)
            return;
        if (!isWayPointClear1 && !isNextBox)
            StartCoroutine(heliOne());
        // This also matches during wave four; heliCommanche then returns at once because
        // isWayPointCommancheClear is already set.
        if (isWayPointClear1 && isWayPointClear2 && isWayPointClear3 && !isWayPointClear4 && !isNextBox)
            StartCoroutine(heliCommanche());
        if (isWayPointClear1 && !isWayPointClear2 && !isNextBox)
            StartCoroutine(heliTwo());
        if (isWayPointClear1 && isWayPointClear2 && !isWayPointClear3 && !isNextBox)
            StartCoroutine(heliThree());
        // Wave four waits for the gunship as well as waves one to three.
        if (isWayPointClear1 && isWayPointClear2 && isWayPointClear3 && isWayPointCommancheClear && !isWayPointClear4 && !isNextBox)
            StartCoroutine(heliFour());
        if (isWayPointClear1 && isWayPointClear2 && isWayPointClear3 && isWayPointCommancheClear && isWayPointClear4 && !isWayPointClear5 && !isNextBox)
            StartCoroutine(heliFive());
        // Runs after the wave step so the turn uses the flag as the movement coroutines left it
        // this frame.
        if (isRotateTowardsPlayer)
            RotateTowardsPlayer();
    }
    /// <summary>
    /// Each call is one delayed shot. After a second it casts a ray from heliGunPos toward the main
    /// camera, and if the first collider hit is tagged Player it takes 0.4 from playerHealth.
    /// RotateTowardsPlayer queues one call per helicopter per frame, so at 60 frames per second two
    /// parked helicopters queue 120 shots a second, up to 48 health.
    /// </summary>
    public virtual IEnumerator Shoot()
    {
        yield return new WaitForSeconds(1f);
        // Aims at the main camera's position, whereas the turn in RotateTowardsPlayer aims at the
        // Player object.
        Vector3 targetDir = Camera.main.transform.position - heliGunPos.transform.position;
        if (Physics.Raycast(heliGunPos.transform.position, targetDir, out hit))
            if (hit.collider.tag == "Player")
                SPlayerProperties.playerHealth = SPlayerProperties.playerHealth - 0.4f;
    }
    /// <summary>
    /// Clears only the state that all waves share, so the next wave starts unactivated and heads
    /// for HeliSpawn[1]. The completion flags stay as they are, and the caller sets isWayPlus.
    /// </summary>
    public virtual void Reset()
    {
        HeliStopTime = 0;
        nextHeliTime = 0;
        instantiateTime = 2;
        isHeliInstantiate = false;
        isHeliMove = false;
        isHeliStop = false;
        randomNumber = 1;
        i = 0;
    }
    /// <summary>
    /// One frame's step of the gunship wave. It follows the same pattern as heliOne, on
    /// wayPointCommanche[0], and ends by setting isWayPointCommancheClear, which opens wave four.
    /// </summary>
    public virtual IEnumerator heliCommanche()
    {
        if (isWayPointCommancheClear)
            yield break;
        if (Time.time > instantiateTime && !isHeliInstantiate)
        {
            isHeliInstantiate = true;
            wayPointCommanche[0].gameObject.SetActive(true);

            // Mutes the gunship's AudioSource when the saved SoundOn setting is the string
            // "False".
            if (PlayerPrefs.GetString("SoundOn") == "False") ((AudioSource) wayPointCommanche[0].GetComponent(typeof(AudioSource))).enabled = false;
            isHeliMove = true;
        }
        // Movement is started only while the gunship object is still active.
        if (isHeliMove && wayPointCommanche[0].gameObject.activeSelf)
            StartCoroutine(heliCommancheMove());
        // The inactive gunship object is the end condition, and isWayPlus keeps the passes started
        // during the one-second wait from repeating this block.
        if (isHeliInstantiate && isWayPlus && !wayPointCommanche[0].gameObject.activeSelf)
        {
            isWayPlus = false;
            yield return new WaitForSeconds(1);
            isWayPointCommancheClear = true;
            way++;
            isNextBox = true;
            PlayerRotation.isPause = true;
        }
    }
    /// <summary>
    /// One frame's step of wave one, which Update starts anew each frame until isWayPointClear1 is
    /// set. On the first pass it activates the helicopter; every pass then starts heliOneMove; and
    /// once the object is inactive it ends the wave.
    /// </summary>
    public virtual IEnumerator heliOne()
    {
        if (isWayPointClear1)
            yield break;
        // With instantiateTime at 2, a Time.time of 2.5 passes; isHeliInstantiate limits the
        // activation to a single frame.
        if (Time.time > instantiateTime && !isHeliInstantiate)
        {
            isHeliInstantiate = true;
            wayPoint1[0].gameObject.SetActive(true);
            
            if (PlayerPrefs.GetString("SoundOn") == "False") ((AudioSource) wayPoint1[0].GetComponent(typeof(AudioSource))).enabled = false;
            isHeliMove = true;
        }
        // Movement runs only while the helicopter object is active.
        if (isHeliMove && wayPoint1[0].gameObject.activeSelf)
            StartCoroutine(heliOneMove());
        // Passes started during the wait below find isWayPlus already false, so they only start
        // movement.
        if (isHeliInstantiate && isWayPlus && !wayPoint1[0].gameObject.activeSelf)
        {
            isWayPlus = false;
            // The one-second wait spans many frames, which is why the latch above is cleared
            // before it.
            yield return new WaitForSeconds(1);
            isWayPointClear1 = true;
            way++;
            // Raising isNextBox and pausing hands control to OnGUI until the player taps the
            // button.
            isNextBox = true;
            PlayerRotation.isPause = true;
        }
    }
    /// <summary>
    /// One frame's step of wave two, on the same pattern as heliOne. It activates every entry of
    /// wayPoint2, and its end check reads entries 0 and 1.
    /// </summary>
    public virtual IEnumerator heliTwo()
    {
        if (isWayPointClear2)
            yield break;
        if (Time.time > instantiateTime && !isHeliInstantiate)
        {
            isHeliInstantiate = true;
            for (i = 0; i < wayPoint2.Length; i++)
            {
                wayPoint2[i].gameObject.SetActive(true);

                if (PlayerPrefs.GetString("SoundOn") == "False") ((AudioSource) wayPoint2[i].GetComponent(typeof(AudioSource))).enabled = false;
            }
            isHeliMove = true;
        }
        // Here movement is started on every pass without checking that the objects are active.
        if (isHeliMove)
            StartCoroutine(heliTwoMove());
        if (isHeliInstantiate && isWayPlus && !wayPoint2[0].gameObject.activeSelf && !wayPoint2[1].gameObject.activeSelf)
        {
            isWayPlus = false;
            yield return new WaitForSeconds(1);
            isWayPointClear2 = true;
            way++;
            isNextBox = true;
            PlayerRotation.isPause = true;
            // Wave one's helicopter is destroyed only once wave two ends. This class reads
            // wayPoint1[0] only while isWayPointClear1 is false.
            Destroy(wayPoint1[0].gameObject);
        }
    }
    /// <summary>
    /// One frame's step of wave three: it activates wayPoint3, and the end check reads entries 0 to
    /// 2.
    /// </summary>
    public virtual IEnumerator heliThree()
    {
        if (isWayPointClear3)
            yield break;
        if (Time.time > instantiateTime && !isHeliInstantiate)
        {
            isHeliInstantiate = true;
            for (i = 0; i < wayPoint3.Length; i++)
            {
                wayPoint3[i].gameObject.SetActive(true);

                if (PlayerPrefs.GetString("SoundOn") == "False") ((AudioSource) wayPoint3[i].GetComponent(typeof(AudioSource))).enabled = false;
            }
            isHeliMove = true;
        }
        if (isHeliMove)
            StartCoroutine(heliThreeMove());
        if (isHeliInstantiate && isWayPlus && !wayPoint3[0].gameObject.activeSelf && !wayPoint3[1].gameObject.activeSelf && !wayPoint3[2].gameObject.activeSelf)
        {
            isWayPlus = false;
            yield return new WaitForSeconds(1);
            isWayPointClear3 = true;
            way++;
            isNextBox = true;
            PlayerRotation.isPause = true;
            // Wave two's helicopters are likewise destroyed one wave later, when wave three ends.
            for (i = 0; i < wayPoint2.Length; i++)
                Destroy(wayPoint2[i].gameObject);
        }
    }
    /// <summary>
    /// One frame's step of wave four, which Update starts only after the gunship is cleared; the
    /// end check reads entries 0 to 3 of wayPoint4.
    /// </summary>
    public virtual IEnumerator heliFour()
    {
        if (isWayPointClear4)
            yield break;
        if (Time.time > instantiateTime && !isHeliInstantiate)
        {
            isHeliInstantiate = true;
            for (i = 0; i < wayPoint4.Length; i++)
            {
                wayPoint4[i].gameObject.SetActive(true);

                if (PlayerPrefs.GetString("SoundOn") == "False") ((AudioSource) wayPoint4[i].GetComponent(typeof(AudioSource))).enabled = false;
            }
            isHeliMove = true;
        }
        if (isHeliMove)
            StartCoroutine(heliFourMove());
        if (isHeliInstantiate && isWayPlus && !wayPoint4[0].gameObject.activeSelf && !wayPoint4[1].gameObject.activeSelf && !wayPoint4[2].gameObject.activeSelf && !wayPoint4[3].gameObject.activeSelf)
        {
            isWayPlus = false;
            yield return new WaitForSeconds(1);
            isWayPointClear4 = true;
            way++;
            isNextBox = true;
            PlayerRotation.isPause = true;
        }
    }
    /// <summary>
    /// One frame's step of wave five, the last in the sequence; the end check reads entries 0 to 4.
    /// Once isWayPointClear5 is set, no condition in Update matches any more.
    /// </summary>
    public virtual IEnumerator heliFive()
    {
        if (isWayPointClear5)
            yield break;
        if (Time.time > instantiateTime && !isHeliInstantiate)
        {
            isHeliInstantiate = true;
            for (i = 0; i < wayPoint5.Length; i++)
            {
                wayPoint5[i].gameObject.SetActive(true);
                if (PlayerPrefs.GetString("SoundOn") == "False") ((AudioSource)wayPoint5[i].GetComponent(typeof(AudioSource))).enabled = false;
            }
            isHeliMove = true;
        }
        if (isHeliMove)
            StartCoroutine(heliFiveMove());
        if (isHeliInstantiate && isWayPlus && !wayPoint5[0].gameObject.activeSelf && !wayPoint5[1].gameObject.activeSelf && !wayPoint5[2].gameObject.activeSelf && !wayPoint5[3].gameObject.activeSelf && !wayPoint5[4].gameObject.activeSelf)
        {
            isWayPlus = false;
            yield return new WaitForSeconds(1);
            isWayPointClear5 = true;
            way++;
            isNextBox = true;
            PlayerRotation.isPause = true;
        }
    }
    /// <summary>
    /// Turns every helicopter of the current wave (the gunship during its own wave) toward the
    /// player, enables its rockets and queues a shot.
    /// </summary>
    public virtual void RotateTowardsPlayer()
    {
        Vector3 targetDir;
        float speed;
        Vector3 newDir;
        if (!isWayPointClear1)
        {
            targetDir = Player.gameObject.transform.position - wayPoint1[0].transform.position;
            // RotateTowards with a maxRadiansDelta of 2 * deltaTime turns at most 2 radians (about
            // 115 degrees) per second. The magnitude delta of 0 keeps the length of the forward
            // vector.
            speed = 2 * Time.deltaTime;
            newDir = Vector3.RotateTowards(wayPoint1[0].transform.forward, targetDir, speed, 0);
            wayPoint1[0].transform.rotation = Quaternion.LookRotation(newDir);
            // Wave one queues a shot but, unlike the later waves, does not touch
            // HeliFiringRockets.
            StartCoroutine(Shoot());
        }
        // Gunship branch; it matches from the end of wave three until the gunship is cleared.
        if (isWayPointClear1 && isWayPointClear2 && isWayPointClear3 && !isWayPointCommancheClear)
        {
            targetDir = Player.gameObject.transform.position - wayPointCommanche[0].transform.position;
            speed = 2 * Time.deltaTime;
            newDir = Vector3.RotateTowards(wayPointCommanche[0].transform.forward, targetDir, speed, 0);
            wayPointCommanche[0].transform.rotation = Quaternion.LookRotation(newDir);
            if (wayPointCommanche[0].GetComponent(typeof(HeliFiringRockets)))
                ((HeliFiringRockets) wayPointCommanche[0].GetComponent(typeof(HeliFiringRockets))).enabled = true;
            StartCoroutine(Shoot());
        }
        // Each remaining branch repeats the same turn for every helicopter of its wave. It enables
        // HeliFiringRockets on those that carry it and queues one Shoot per helicopter.
        if (isWayPointClear1 && !isWayPointClear2)
        {
            for (i = 0; i < wayPoint2.Length; i++)
            {
                targetDir = Player.gameObject.transform.position - wayPoint2[i].transform.position;
                speed = 2 * Time.deltaTime;
                newDir = Vector3.RotateTowards(wayPoint2[i].transform.forward, targetDir, speed, 0);
                wayPoint2[i].transform.rotation = Quaternion.LookRotation(newDir);
                if (wayPoint2[i].GetComponent(typeof(HeliFiringRockets)))
                    ((HeliFiringRockets) wayPoint2[i].GetComponent(typeof(HeliFiringRockets))).enabled = true;
                StartCoroutine(Shoot());
            }
        }
        if (isWayPointClear1 && isWayPointClear2 && !isWayPointClear3)
        {
            for (i = 0; i < wayPoint3.Length; i++)
            {
                targetDir = Player.gameObject.transform.position - wayPoint3[i].transform.position;
                speed = 2 * Time.deltaTime;
                newDir = Vector3.RotateTowards(wayPoint3[i].transform.forward, targetDir, speed, 0);
                wayPoint3[i].transform.rotation = Quaternion.LookRotation(newDir);
                if (wayPoint3[i].GetComponent(typeof(HeliFiringRockets)))
                    ((HeliFiringRockets) wayPoint3[i].GetComponent(typeof(HeliFiringRockets))).enabled = true;
                StartCoroutine(Shoot());
            }
        }
        // Wave four's branch also requires the gunship to be cleared, in line with the condition
        // in Update.
        if (isWayPointClear1 && isWayPointClear2 && isWayPointClear3 && isWayPointCommancheClear && !isWayPointClear4)
        {
            for (i = 0; i < wayPoint4.Length; i++)
            {
                targetDir = Player.gameObject.transform.position - wayPoint4[i].transform.position;
                speed = 2 * Time.deltaTime;
                newDir = Vector3.RotateTowards(wayPoint4[i].transform.forward, targetDir, speed, 0);
                wayPoint4[i].transform.rotation = Quaternion.LookRotation(newDir);
                if (wayPoint4[i].GetComponent(typeof(HeliFiringRockets)))
                    ((HeliFiringRockets) wayPoint4[i].GetComponent(typeof(HeliFiringRockets))).enabled = true;
                StartCoroutine(Shoot());
            }
        }
        if (isWayPointClear1 && isWayPointClear2 && isWayPointClear3 && isWayPointClear4 && !isWayPointClear5)
        {
            for (i = 0; i < wayPoint5.Length; i++)
            {
                targetDir = Player.gameObject.transform.position - wayPoint5[i].transform.position;
                speed = 2 * Time.deltaTime;
                newDir = Vector3.RotateTowards(wayPoint5[i].transform.forward, targetDir, speed, 0);
                wayPoint5[i].transform.rotation = Quaternion.LookRotation(newDir);
                if (wayPoint5[i].GetComponent(typeof(HeliFiringRockets)))
                    ((HeliFiringRockets) wayPoint5[i].GetComponent(typeof(HeliFiringRockets))).enabled = true;
                StartCoroutine(Shoot());
            }
        }
    }
    /// <summary>
    /// One frame's step of the gunship's flight. It runs the same fly-park cycle as heliOneMove at
    /// 15 units per second instead of 25, switches its rockets off while flying, and has no damage
    /// effects.
    /// </summary>
    public virtual IEnumerator heliCommancheMove()
    {
        if (isWayPointCommancheClear)
            yield break;
        if (!isHeliStop)
        {
            if (wayPointCommanche[0].GetComponent(typeof(HeliFiringRockets)))
                ((HeliFiringRockets) wayPointCommanche[0].GetComponent(typeof(HeliFiringRockets))).enabled = false;
            isRotateTowardsPlayer = false;
            HeliMainWingSpin.isWait = false;
            RotatetowardsTarget.rotateTowardPoint(HeliSpawn[randomNumber], wayPointCommanche[0]);
            // MoveTowards lands exactly on the target once the target is within one step, so the
            // arrival checks below can compare positions with ==. At 60 frames per second, a step
            // here is 0.25 units.
            wayPointCommanche[0].gameObject.transform.position = Vector3.MoveTowards(wayPointCommanche[0].gameObject.transform.position, HeliSpawn[randomNumber].transform.position, Time.deltaTime * 15);
        }
        if (!isHeliStop && wayPointCommanche[0].gameObject.transform.position == HeliSpawn[randomNumber].transform.position)
        {
            isRotateTowardsPlayer = true;
            // The integer overload of Range excludes its upper bound, so this yields 0 to 7.
            randomNumber = UnityEngine.Random.Range(0, 8);
            isHeliStop = true;
            // For example, Time.time 12.7 + 3 = 15.7 truncates to 15, so the stop lasts between 2
            // and 3 seconds.
            HeliStopTime = (int) (Time.time + 3);
        }
        if (Time.time > HeliStopTime && isHeliStop)
        {
            isRotateTowardsPlayer = false;
            RotatetowardsTarget.rotateTowardPoint(HeliSpawn[randomNumber], wayPointCommanche[0]);
            wayPointCommanche[0].gameObject.transform.position = Vector3.MoveTowards(wayPointCommanche[0].gameObject.transform.position, HeliSpawn[randomNumber].transform.position, Time.deltaTime * 15);
        }
        if (wayPointCommanche[0].gameObject.transform.position == HeliSpawn[randomNumber].transform.position && isHeliStop)
        {
            isRotateTowardsPlayer = true;
            yield return new WaitForSeconds(3);
            isHeliStop = false;
        }
    }
    /// <summary>
    /// Drives wave one's helicopter through a cycle controlled by isHeliStop. While the flag is
    /// false, the helicopter flies to HeliSpawn[randomNumber]; on arrival it picks the next index,
    /// sets isHeliStop and a leave time. Once Time.time passes that time, it flies to the new point
    /// with turning off. When it reaches that point, the player-facing turn is switched on, and
    /// after a 3-second wait isHeliStop is cleared, so the cycle starts again.
    /// </summary>
    public virtual IEnumerator heliOneMove()
    {
        if (isWayPointClear1)
            yield break;
        // Damage effects: at gunheliPower[0] of 8 or less the "Detailed Smoke" child is shown, and
        // at 5 or less "Fire1" as well. This code never switches either of them back off.
        if (SPlayerRotation.gunheliPower[0] <= 8)
            wayPoint1[0].transform.Find("Detailed Smoke").gameObject.SetActive(true);
        if (SPlayerRotation.gunheliPower[0] <= 5)
            wayPoint1[0].transform.Find("Fire1").gameObject.SetActive(true);
        if (!isHeliStop)
        {
            // While the helicopter flies, RotateTowardsPlayer is kept from running, so it neither
            // turns toward the player nor shoots.
            isRotateTowardsPlayer = false;
            HeliMainWingSpin.isWait = false;
            RotatetowardsTarget.rotateTowardPoint(HeliSpawn[randomNumber], wayPoint1[0]);
            wayPoint1[0].gameObject.transform.position = Vector3.MoveTowards(wayPoint1[0].gameObject.transform.position, HeliSpawn[randomNumber].transform.position, Time.deltaTime * 25);
        }
        // Arrival at the first point: the helicopter parks facing the player while a new
        // destination is drawn for after the stop.
        if (!isHeliStop && wayPoint1[0].gameObject.transform.position == HeliSpawn[randomNumber].transform.position)
        {
            isRotateTowardsPlayer = true;
            randomNumber = UnityEngine.Random.Range(0, 8);
            isHeliStop = true;
            HeliStopTime = (int) (Time.time + 3);
        }
        // Leaving the stop: the turn toward the player is switched off while the helicopter flies
        // to the point drawn on arrival.
        if (Time.time > HeliStopTime && isHeliStop)
        {
            isRotateTowardsPlayer = false;
            RotatetowardsTarget.rotateTowardPoint(HeliSpawn[randomNumber], wayPoint1[0]);
            wayPoint1[0].gameObject.transform.position = Vector3.MoveTowards(wayPoint1[0].gameObject.transform.position, HeliSpawn[randomNumber].transform.position, Time.deltaTime * 25);
        }
        if (wayPoint1[0].gameObject.transform.position == HeliSpawn[randomNumber].transform.position && isHeliStop)
        {
            isRotateTowardsPlayer = true;
            // Every pass started while the helicopter sits parked here reaches this block, so
            // several waits run at once and each clears isHeliStop when it ends.
            yield return new WaitForSeconds(3);
            isHeliStop = false;
        }
    }
    /// <summary>
    /// The same cycle for two helicopters flying side by side to HeliSpawn[randomNumber] and
    /// HeliSpawn[randomNumber + 1]. It uses 5-second stops, and arrival requires both helicopters
    /// to be on their points.
    /// </summary>
    public virtual IEnumerator heliTwoMove()
    {
        if (isWayPointClear2)
            yield break;
        // Helicopter i reads gunheliPower[i + 1], that is indices 1 and 2, right after wave one's
        // index 0.
        for (i = 0; i < wayPoint2.Length; i++)
            if (SPlayerRotation.gunheliPower[i + 1] <= 8)
                wayPoint2[i].transform.Find("Detailed Smoke").gameObject.SetActive(true);
        for (i = 0; i < wayPoint2.Length; i++)
            if (SPlayerRotation.gunheliPower[i + 1] <= 5)
                wayPoint2[i].transform.Find("Fire1").gameObject.SetActive(true);
        if (!isHeliStop)
        {
            // Only wayPoint2[0] has its rockets switched off while flying.
            if (wayPoint2[0].GetComponent(typeof(HeliFiringRockets)))
                ((HeliFiringRockets) wayPoint2[0].GetComponent(typeof(HeliFiringRockets))).enabled = false;
            isRotateTowardsPlayer = false;
            HeliMainWingSpin.isWait = false;
            RotatetowardsTarget.rotateTowardPoint(HeliSpawn[randomNumber], wayPoint2[0]);
            RotatetowardsTarget.rotateTowardPoint(HeliSpawn[randomNumber + 1], wayPoint2[1]);
            wayPoint2[0].gameObject.transform.position = Vector3.MoveTowards(wayPoint2[0].gameObject.transform.position, HeliSpawn[randomNumber].transform.position, Time.deltaTime * 25);
            wayPoint2[1].gameObject.transform.position = Vector3.MoveTowards(wayPoint2[1].gameObject.transform.position, HeliSpawn[randomNumber + 1].transform.position, Time.deltaTime * 25);
        }
        if (!isHeliStop && wayPoint2[0].gameObject.transform.position == HeliSpawn[randomNumber].transform.position && wayPoint2[1].gameObject.transform.position == HeliSpawn[randomNumber + 1].transform.position)
        {
            isRotateTowardsPlayer = true;
            // With randomNumber up to 7, the second helicopter's point reaches HeliSpawn[8].
            randomNumber = UnityEngine.Random.Range(0, 8);
            isHeliStop = true;
            // For example, 20.4 + 5 truncates to 25, a stop of between 4 and 5 seconds.
            HeliStopTime = (int) (Time.time + 5);
        }
        if (Time.time > HeliStopTime && isHeliStop)
        {
            if (wayPoint2[0].GetComponent(typeof(HeliFiringRockets)))
                ((HeliFiringRockets) wayPoint2[0].GetComponent(typeof(HeliFiringRockets))).enabled = false;
            isRotateTowardsPlayer = false;
            RotatetowardsTarget.rotateTowardPoint(HeliSpawn[randomNumber], wayPoint2[0]);
            wayPoint2[0].gameObject.transform.position = Vector3.MoveTowards(wayPoint2[0].gameObject.transform.position, HeliSpawn[randomNumber].transform.position, Time.deltaTime * 25);
            RotatetowardsTarget.rotateTowardPoint(HeliSpawn[randomNumber + 1], wayPoint2[1]);
            wayPoint2[1].gameObject.transform.position = Vector3.MoveTowards(wayPoint2[1].gameObject.transform.position, HeliSpawn[randomNumber + 1].transform.position, Time.deltaTime * 25);
        }
        if (wayPoint2[0].gameObject.transform.position == HeliSpawn[randomNumber].transform.position && wayPoint2[1].gameObject.transform.position == HeliSpawn[randomNumber + 1].transform.position && isHeliStop)
        {
            isRotateTowardsPlayer = true;
            yield return new WaitForSeconds(5);
            isHeliStop = false;
        }
    }
    /// <summary>
    /// The same cycle for three helicopters on consecutive HeliSpawn points, with 5-second stops.
    /// </summary>
    public virtual IEnumerator heliThreeMove()
    {
        if (isWayPointClear3)
            yield break;
        // Helicopter i reads gunheliPower[i + 3], that is indices 3 to 5.
        for (i = 0; i < wayPoint3.Length; i++)
            if (SPlayerRotation.gunheliPower[i + 3] <= 8)
                wayPoint3[i].transform.Find("Detailed Smoke").gameObject.SetActive(true);
        for (i = 0; i < wayPoint3.Length; i++)
            if (SPlayerRotation.gunheliPower[i + 3] <= 5)
                wayPoint3[i].transform.Find("Fire1").gameObject.SetActive(true);
        if (!isHeliStop)
        {
            if (wayPoint3[0].GetComponent(typeof(HeliFiringRockets)))
                ((HeliFiringRockets) wayPoint3[0].GetComponent(typeof(HeliFiringRockets))).enabled = false;
            isRotateTowardsPlayer = false;
            HeliMainWingSpin.isWait = false;
            RotatetowardsTarget.rotateTowardPoint(HeliSpawn[randomNumber], wayPoint3[0]);
            wayPoint3[0].gameObject.transform.position = Vector3.MoveTowards(wayPoint3[0].gameObject.transform.position, HeliSpawn[randomNumber].transform.position, Time.deltaTime * 25);
            RotatetowardsTarget.rotateTowardPoint(HeliSpawn[randomNumber + 1], wayPoint3[1]);
            wayPoint3[1].gameObject.transform.position = Vector3.MoveTowards(wayPoint3[1].gameObject.transform.position, HeliSpawn[randomNumber + 1].transform.position, Time.deltaTime * 25);
            RotatetowardsTarget.rotateTowardPoint(HeliSpawn[randomNumber + 2], wayPoint3[2]);
            wayPoint3[2].gameObject.transform.position = Vector3.MoveTowards(wayPoint3[2].gameObject.transform.position, HeliSpawn[randomNumber + 2].transform.position, Time.deltaTime * 25);
        }
        if (!isHeliStop && wayPoint3[0].gameObject.transform.position == HeliSpawn[randomNumber].transform.position && wayPoint3[1].gameObject.transform.position == HeliSpawn[randomNumber + 1].transform.position && wayPoint3[2].gameObject.transform.position == HeliSpawn[randomNumber + 2].transform.position)
        {
            isRotateTowardsPlayer = true;
            // The range narrows to 0 to 5 here, so randomNumber + 2 stays at or below 7.
            randomNumber = UnityEngine.Random.Range(0, 6);
            isHeliStop = true;
            HeliStopTime = (int) (Time.time + 5);
        }
        if (Time.time > HeliStopTime && isHeliStop)
        {
            if (wayPoint3[0].GetComponent(typeof(HeliFiringRockets)))
                ((HeliFiringRockets) wayPoint3[0].GetComponent(typeof(HeliFiringRockets))).enabled = false;
            isRotateTowardsPlayer = false;
            RotatetowardsTarget.rotateTowardPoint(HeliSpawn[randomNumber], wayPoint3[0]);
            RotatetowardsTarget.rotateTowardPoint(HeliSpawn[randomNumber + 1], wayPoint3[1]);
            RotatetowardsTarget.rotateTowardPoint(HeliSpawn[randomNumber + 2], wayPoint3[2]);
            wayPoint3[0].gameObject.transform.position = Vector3.MoveTowards(wayPoint3[0].gameObject.transform.position, HeliSpawn[randomNumber].transform.position, Time.deltaTime * 25);
            wayPoint3[1].gameObject.transform.position = Vector3.MoveTowards(wayPoint3[1].gameObject.transform.position, HeliSpawn[randomNumber + 1].transform.position, Time.deltaTime * 25);
            wayPoint3[2].gameObject.transform.position = Vector3.MoveTowards(wayPoint3[2].gameObject.transform.position, HeliSpawn[randomNumber + 2].transform.position, Time.deltaTime * 25);
        }
        if (wayPoint3[0].gameObject.transform.position == HeliSpawn[randomNumber].transform.position && wayPoint3[1].gameObject.transform.position == HeliSpawn[randomNumber + 1].transform.position && wayPoint3[2].gameObject.transform.position == HeliSpawn[randomNumber + 2].transform.position && isHeliStop)
        {
            isRotateTowardsPlayer = true;
            yield return new WaitForSeconds(5);
            isHeliStop = false;
        }
    }
    /// <summary>
    /// The same cycle for wave four's four helicopters on consecutive HeliSpawn points, with
    /// 5-second stops.
    /// </summary>
    public virtual IEnumerator heliFourMove()
    {
        if (isWayPointClear4)
            yield break;
        // Helicopter i reads gunheliPower[i + 6], that is indices 6 to 9.
        for (i = 0; i < wayPoint4.Length; i++)
            if (SPlayerRotation.gunheliPower[i + 6] <= 8)
                wayPoint4[i].transform.Find("Detailed Smoke").gameObject.SetActive(true);
        for (i = 0; i < wayPoint4.Length; i++)
            if (SPlayerRotation.gunheliPower[i + 6] <= 5)
                wayPoint4[i].transform.Find("Fire1").gameObject.SetActive(true);
        if (!isHeliStop)
        {
            if (wayPoint4[0].GetComponent(typeof(HeliFiringRockets)))
                ((HeliFiringRockets) wayPoint4[0].GetComponent(typeof(HeliFiringRockets))).enabled = false;
            isRotateTowardsPlayer = false;
            HeliMainWingSpin.isWait = false;
            RotatetowardsTarget.rotateTowardPoint(HeliSpawn[randomNumber], wayPoint4[0]);
            wayPoint4[0].gameObject.transform.position = Vector3.MoveTowards(wayPoint4[0].gameObject.transform.position, HeliSpawn[randomNumber].transform.position, Time.deltaTime * 25);
            RotatetowardsTarget.rotateTowardPoint(HeliSpawn[randomNumber + 1], wayPoint4[1]);
            wayPoint4[1].gameObject.transform.position = Vector3.MoveTowards(wayPoint4[1].gameObject.transform.position, HeliSpawn[randomNumber + 1].transform.position, Time.deltaTime * 25);
            RotatetowardsTarget.rotateTowardPoint(HeliSpawn[randomNumber + 2], wayPoint4[2]);
            wayPoint4[2].gameObject.transform.position = Vector3.MoveTowards(wayPoint4[2].gameObject.transform.position, HeliSpawn[randomNumber + 2].transform.position, Time.deltaTime * 25);
            RotatetowardsTarget.rotateTowardPoint(HeliSpawn[randomNumber + 3], wayPoint4[3]);
            wayPoint4[3].gameObject.transform.position = Vector3.MoveTowards(wayPoint4[3].gameObject.transform.position, HeliSpawn[randomNumber + 3].transform.position, Time.deltaTime * 25);
        }
        if (!isHeliStop && wayPoint4[0].gameObject.transform.position == HeliSpawn[randomNumber].transform.position && wayPoint4[1].gameObject.transform.position == HeliSpawn[randomNumber + 1].transform.position && wayPoint4[2].gameObject.transform.position == HeliSpawn[randomNumber + 2].transform.position && wayPoint4[3].gameObject.transform.position == HeliSpawn[randomNumber + 3].transform.position)
        {
            isRotateTowardsPlayer = true;
            // With randomNumber up to 5, the fourth helicopter's point reaches HeliSpawn[8].
            randomNumber = UnityEngine.Random.Range(0, 6);
            isHeliStop = true;
            HeliStopTime = (int) (Time.time + 5);
        }
        if (Time.time > HeliStopTime && isHeliStop)
        {
            if (wayPoint4[0].GetComponent(typeof(HeliFiringRockets)))
                ((HeliFiringRockets) wayPoint4[0].GetComponent(typeof(HeliFiringRockets))).enabled = false;
            isRotateTowardsPlayer = false;
            RotatetowardsTarget.rotateTowardPoint(HeliSpawn[randomNumber], wayPoint4[0]);
            RotatetowardsTarget.rotateTowardPoint(HeliSpawn[randomNumber + 1], wayPoint4[1]);
            RotatetowardsTarget.rotateTowardPoint(HeliSpawn[randomNumber + 2], wayPoint4[2]);
            RotatetowardsTarget.rotateTowardPoint(HeliSpawn[randomNumber + 3], wayPoint4[3]);
            wayPoint4[0].gameObject.transform.position = Vector3.MoveTowards(wayPoint4[0].gameObject.transform.position, HeliSpawn[randomNumber].transform.position, Time.deltaTime * 25);
            wayPoint4[1].gameObject.transform.position = Vector3.MoveTowards(wayPoint4[1].gameObject.transform.position, HeliSpawn[randomNumber + 1].transform.position, Time.deltaTime * 25);
            wayPoint4[2].gameObject.transform.position = Vector3.MoveTowards(wayPoint4[2].gameObject.transform.position, HeliSpawn[randomNumber + 2].transform.position, Time.deltaTime * 25);
            wayPoint4[3].gameObject.transform.position = Vector3.MoveTowards(wayPoint4[3].gameObject.transform.position, HeliSpawn[randomNumber + 3].transform.position, Time.deltaTime * 25);
        }
        if (wayPoint4[0].gameObject.transform.position == HeliSpawn[randomNumber].transform.position && wayPoint4[1].gameObject.transform.position == HeliSpawn[randomNumber + 1].transform.position && wayPoint4[2].gameObject.transform.position == HeliSpawn[randomNumber + 2].transform.position && wayPoint4[3].gameObject.transform.position == HeliSpawn[randomNumber + 3].transform.position && isHeliStop)
        {
            isRotateTowardsPlayer = true;
            yield return new WaitForSeconds(5);
            isHeliStop = false;
        }
    }
    /// <summary>
    /// The same cycle for wave five's five helicopters on consecutive HeliSpawn points, with
    /// 5-second stops.
    /// </summary>
    public virtual IEnumerator heliFiveMove()
    {
        if (isWayPointClear5)
            yield break;
        // Helicopter i reads gunheliPower[i + 10], that is indices 10 to 14, following wave four's
        // block.
        for (i = 0; i < wayPoint5.Length; i++)
            if (SPlayerRotation.gunheliPower[i + 10] <= 8)
                wayPoint5[i].transform.Find("Detailed Smoke").gameObject.SetActive(true);
        for (i = 0; i < wayPoint5.Length; i++)
            if (SPlayerRotation.gunheliPower[i + 10] <= 5)
                wayPoint5[i].transform.Find("Fire1").gameObject.SetActive(true);
        if (!isHeliStop)
        {
            // In this wave it is wayPoint5[3] whose rockets are switched off while flying.
            if (wayPoint5[3].GetComponent(typeof(HeliFiringRockets)))
                ((HeliFiringRockets) wayPoint5[3].GetComponent(typeof(HeliFiringRockets))).enabled = false;
            isRotateTowardsPlayer = false;
            HeliMainWingSpin.isWait = false;
            RotatetowardsTarget.rotateTowardPoint(HeliSpawn[randomNumber], wayPoint5[0]);
            wayPoint5[0].gameObject.transform.position = Vector3.MoveTowards(wayPoint5[0].gameObject.transform.position, HeliSpawn[randomNumber].transform.position, Time.deltaTime * 25);
            RotatetowardsTarget.rotateTowardPoint(HeliSpawn[randomNumber + 1], wayPoint5[1]);
            wayPoint5[1].gameObject.transform.position = Vector3.MoveTowards(wayPoint5[1].gameObject.transform.position, HeliSpawn[randomNumber + 1].transform.position, Time.deltaTime * 25);
            RotatetowardsTarget.rotateTowardPoint(HeliSpawn[randomNumber + 2], wayPoint5[2]);
            wayPoint5[2].gameObject.transform.position = Vector3.MoveTowards(wayPoint5[2].gameObject.transform.position, HeliSpawn[randomNumber + 2].transform.position, Time.deltaTime * 25);
            RotatetowardsTarget.rotateTowardPoint(HeliSpawn[randomNumber + 3], wayPoint5[3]);
            wayPoint5[3].gameObject.transform.position = Vector3.MoveTowards(wayPoint5[3].gameObject.transform.position, HeliSpawn[randomNumber + 3].transform.position, Time.deltaTime * 25);
            RotatetowardsTarget.rotateTowardPoint(HeliSpawn[randomNumber + 4], wayPoint5[4]);
            wayPoint5[4].gameObject.transform.position = Vector3.MoveTowards(wayPoint5[4].gameObject.transform.position, HeliSpawn[randomNumber + 4].transform.position, Time.deltaTime * 25);
        }
        if (!isHeliStop && wayPoint5[0].gameObject.transform.position == HeliSpawn[randomNumber].transform.position && wayPoint5[1].gameObject.transform.position == HeliSpawn[randomNumber + 1].transform.position && wayPoint5[2].gameObject.transform.position == HeliSpawn[randomNumber + 2].transform.position && wayPoint5[3].gameObject.transform.position == HeliSpawn[randomNumber + 3].transform.position && wayPoint5[4].gameObject.transform.position == HeliSpawn[randomNumber + 4].transform.position)
        {
            isRotateTowardsPlayer = true;
            // With randomNumber up to 5, the fifth helicopter's point reaches HeliSpawn[9], the
            // highest index this class reads.
            randomNumber = UnityEngine.Random.Range(0, 6);
            isHeliStop = true;
            HeliStopTime = (int) (Time.time + 5);
        }
        if (Time.time > HeliStopTime && isHeliStop)
        {
            if (wayPoint5[3].GetComponent(typeof(HeliFiringRockets)))
                ((HeliFiringRockets) wayPoint5[3].GetComponent(typeof(HeliFiringRockets))).enabled = false;
            // When leaving a stop, wayPoint5[1]'s rockets are switched off as well.
            if (wayPoint5[1].GetComponent(typeof(HeliFiringRockets)))
                ((HeliFiringRockets) wayPoint5[1].GetComponent(typeof(HeliFiringRockets))).enabled = false;
            isRotateTowardsPlayer = false;
            RotatetowardsTarget.rotateTowardPoint(HeliSpawn[randomNumber], wayPoint5[0]);
            RotatetowardsTarget.rotateTowardPoint(HeliSpawn[randomNumber + 1], wayPoint5[1]);
            RotatetowardsTarget.rotateTowardPoint(HeliSpawn[randomNumber + 2], wayPoint5[2]);
            RotatetowardsTarget.rotateTowardPoint(HeliSpawn[randomNumber + 3], wayPoint5[3]);
            RotatetowardsTarget.rotateTowardPoint(HeliSpawn[randomNumber + 4], wayPoint5[4]);
            wayPoint5[0].gameObject.transform.position = Vector3.MoveTowards(wayPoint5[0].gameObject.transform.position, HeliSpawn[randomNumber].transform.position, Time.deltaTime * 25);
            wayPoint5[1].gameObject.transform.position = Vector3.MoveTowards(wayPoint5[1].gameObject.transform.position, HeliSpawn[randomNumber + 1].transform.position, Time.deltaTime * 25);
            wayPoint5[2].gameObject.transform.position = Vector3.MoveTowards(wayPoint5[2].gameObject.transform.position, HeliSpawn[randomNumber + 2].transform.position, Time.deltaTime * 25);
            wayPoint5[3].gameObject.transform.position = Vector3.MoveTowards(wayPoint5[3].gameObject.transform.position, HeliSpawn[randomNumber + 3].transform.position, Time.deltaTime * 25);
            wayPoint5[4].gameObject.transform.position = Vector3.MoveTowards(wayPoint5[4].gameObject.transform.position, HeliSpawn[randomNumber + 4].transform.position, Time.deltaTime * 25);
        }
        if (wayPoint5[0].gameObject.transform.position == HeliSpawn[randomNumber].transform.position && wayPoint5[1].gameObject.transform.position == HeliSpawn[randomNumber + 1].transform.position && wayPoint5[2].gameObject.transform.position == HeliSpawn[randomNumber + 2].transform.position && wayPoint5[3].gameObject.transform.position == HeliSpawn[randomNumber + 3].transform.position && wayPoint5[4].gameObject.transform.position == HeliSpawn[randomNumber + 4].transform.position && isHeliStop)
        {
            isRotateTowardsPlayer = true;
            yield return new WaitForSeconds(5);
            isHeliStop = false;
        }
    }
    public virtual void Main()
    {
    }
}
