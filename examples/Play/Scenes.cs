// The levels of the start, built as their Unity scenes would build them: 0 the menu, 1 the game,
// 2 the newer menu. Values that the Inspector would set are the level's, stated here once.
// Prefabs are kept inactive and out of harm's way; effects and bullets that are only seen get no
// collider, and rockets and bullets that must not stop a ray are on the Ignore Raycast layer (2).
using System;
using UnityEngine;

/// <summary>
/// Host.Load calls each builder with Host.building set, then sends OnEnable to every live
/// behaviour. This means scripts see all the fields set here before OnEnable, and Start follows on
/// the first frame.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// The numbers are the ones Host.Load and the start's argument use; registering a number again
    /// replaces its builder.
    /// </summary>
    public static void Register()
    {
        Host.Register(0, Menu);
        Host.Register(1, Game);
        Host.Register(2, MenuNew);
    }

    /// <summary>
    /// The parent is set before the position, so x, y, z are local to the parent; with no parent
    /// they are world coordinates.
    /// </summary>
    static GameObject Obj(string name, float x, float y, float z, GameObject parent = null, string tag = "Untagged", bool active = true)
    {
        GameObject go = new GameObject(name) { tag = tag };
        if (parent != null) go.transform.parent = parent.transform;
        go.transform.localPosition = new Vector3(x, y, z);
        go.SetActive(active);
        return go;
    }

    /// <summary>
    /// Being inactive, a prefab is left out of Host.Live and Host.Colliders, so its scripts get no
    /// messages and no ray or collision reaches it.
    /// </summary>
    static GameObject Prefab(string name) => Obj(name, 0, -500, 0, active: false);

    /// <summary>
    /// The radius is that of the sphere round the object's position, the one shape the physics here
    /// tests.
    /// </summary>
    static Collider Solid(GameObject go, float radius)
    {
        Collider c = go.AddComponent<Collider>();
        c.radius = radius;
        return c;
    }

    static GUISkin Skin() => new GUISkin { name = "GUISkin", customStyles = new[] { new GUIStyle(), new GUIStyle(), new GUIStyle() } };

    static AudioClip Clip(string name) => new AudioClip { name = name };

    /// <summary>
    /// The clip's length and wrap mode decide how long Animation.IsPlaying holds after Play: "Fire"
    /// at 0.1 s and Once is playing for 0.1 s, while a Loop clip plays until stopped.
    /// </summary>
    static AnimationClip Anim(Animation animation, string name, float length, WrapMode wrapMode)
    {
        AnimationClip clip = new AnimationClip { name = name, length = length };
        animation.AddClip(clip, name);
        animation[name].wrapMode = wrapMode;
        return clip;
    }

    static void Menu()
    {
        menu m = Obj("Menu", 0, 0, 0).AddComponent<menu>();
        m.mySkin = Skin();
        m.MenuAudio = Obj("MenuAudio", 0, 0, 0);
        m.MenuAudio.AddComponent<AudioSource>().clip = Clip("MenuMusic");
        GameObject heli = Obj("MenuHelicopter", 0, 2, 10);
        HeliMenuWingSpin spin = heli.AddComponent<HeliMenuWingSpin>();
        RotateWings wings = heli.AddComponent<RotateWings>();
        // Both rotor scripts get the same two fan objects, so both turn one model's rotors.
        wings.backFan = spin.backFan = Obj("BackFan", 0, 1, -6, heli);
        wings.topfan = spin.topfan = Obj("TopFan", 0, 2, 0, heli);
        Obj("Ads", 0, 0, 0).AddComponent<showAd>();
    }

    static void MenuNew()
    {
        menu_new m = Obj("Menu", 0, 0, 0).AddComponent<menu_new>();
        m.mySkin = Skin();
        m.MenuAudio = Obj("MenuAudio", 0, 0, 0);
        m.MenuAudio.AddComponent<AudioSource>().clip = Clip("MenuMusic");
        m.QuitDialogue = Obj("QuitDialogue", 0, 0, 0, active: false);
        m.GUIButtons = Obj("GUIButtons", 0, 0, 0);
        // The four sound and music buttons are children of GUIButtons, so deactivating GUIButtons
        // takes all four out of activeInHierarchy at once.
        m.soundOn = Obj("soundOn", 0, 0, 0, m.GUIButtons);
        m.soundOff = Obj("soundOff", 0, 0, 0, m.GUIButtons);
        m.musicOn = Obj("musicOn", 0, 0, 0, m.GUIButtons);
        m.musicOff = Obj("musicOff", 0, 0, 0, m.GUIButtons);
    }

    static void Game()
    {
        GUISkin skin = Skin();
        // A centre at y -1000 with radius 1000 puts the top of the ground's sphere at y 0, where
        // rays from above strike it.
        Solid(Obj("Ground", 0, -1000, 0, tag: "Terrain"), 1000);
        Solid(Obj("Barrels", 16, 1.6f, 25.6f, tag: "Metal"), 1.5f);
        Solid(Obj("HealthBox", 25.6f, 1.6f, -16, tag: "Health"), 1);
        Solid(Obj("Shed", -25.6f, 1.6f, -16, tag: "Wood"), 2);
        Solid(Obj("WoodenTower", 0, 5, -40, tag: "WoodenTower"), 3);

        // The player, with the camera, the machine gun and the rocket launcher.
        GameObject player = Obj("First Person Controls", 0, 1, 0, tag: "Player");
        CharacterController character = player.AddComponent<CharacterController>();
        // The camera sits 0.6 above the player's centre, inside this radius 1 sphere, so
        // Physics.Raycast from the camera never hits the player's own collider.
        character.radius = 1;
        player.AddComponent<AudioSource>();
        PlayerProperties properties = player.AddComponent<PlayerProperties>();
        PlayerRotation rotation = player.AddComponent<PlayerRotation>();
        GameObject camera = Obj("Main Camera", 0, 0.6f, 0, player, "MainCamera");
        camera.AddComponent<Camera>();
        FadeInOut fade = camera.AddComponent<FadeInOut>();
        fade.fadeOutTexture = (Texture2D)Resources.Load("texBG", typeof(Texture2D));
        fade.fadeSpeed = 0.1f;
        properties.SPlayerRotation = rotation;
        // The gun hangs right of, below and ahead of the camera: at world (0.3, 1.3, 0.5) while
        // the player is unturned.
        properties.GunMachine = Obj("GunMachine", 0.3f, -0.3f, 0.5f, camera);
        properties.AKGun = Obj("AKGun", 0, 0, 0, properties.GunMachine);
        Anim(properties.AKGun.AddComponent<Animation>(), "Fire", 0.1f, WrapMode.Once);
        // The rocket launcher takes the same place as the gun and starts inactive, matching
        // SelWeapon set to the gun below.
        properties.RL = Obj("RL", 0.3f, -0.3f, 0.5f, camera, active: false);
        rotation.rlRocket = Obj("RLRocket", 0, 0, 0.5f, properties.RL);
        rotation.rlRocket.AddComponent<Rigidbody>();
        rotation.prefebRLPartical = Obj("RLPartical", 0, 0, 1, properties.RL, active: false);
        // The two barrels sit 0.05 either side of the gun's centre, and the flame positions below
        // are the same two offsets further ahead.
        rotation.Barrel1 = Obj("Barrel1", -0.05f, 0, 0.6f, properties.AKGun);
        rotation.Barrel2 = Obj("Barrel2", 0.05f, 0, 0.6f, properties.AKGun);
        rotation.gunFireFlamePos = Obj("GunFireFlamePos", -0.05f, 0, 1.2f, properties.GunMachine);
        rotation.gunFireFlamePos2 = Obj("GunFireFlamePos2", 0.05f, 0, 1.2f, properties.GunMachine);
        rotation.gunFireFlame = Prefab("GunFireFlame");
        rotation.gunBullet = Prefab("GunBullet");
        rotation.gunBullet.AddComponent<Rigidbody>();
        rotation.metalEffect = Prefab("MetalEffect");
        rotation.bloodEffect = Prefab("BloodEffect");
        rotation.prefebMetal = Prefab("MetalSparks");
        rotation.prefebWood = Prefab("WoodChips");
        rotation.prefebTerrain = Prefab("DirtEffect");
        rotation.prefabExplosion = Prefab("Explosion");
        rotation.prefabExplosionnew = Prefab("ExplosionNew");
        rotation.ChopperExplosion = Prefab("ChopperExplosion");
        rotation.commancheExplosion = Prefab("CommancheExplosion");
        rotation.FireSound = Clip("FireSound");
        rotation.RLFireSound = Clip("RLFireSound");
        rotation.EmptyBurstSound = Clip("EmptyBurstSound");
        rotation.metalSound = Clip("metalSound");
        rotation.metalHit = Clip("metalHit");
        rotation.Bomb = Clip("Bomb");
        rotation.SPlayerProperties = properties;
        rotation.character = character;
        rotation.guiSkin = skin;
        rotation.SelWeapon = rotation.WEAPON_GUN;
        rotation.gunheliPower = new int[15];
        for (int i = 0; i < 15; i++) rotation.gunheliPower[i] = 10;
        rotation.transportChopperPower = 100;
        rotation.commanchePower = 100;
        rotation.cashNormalHeli = 10;
        rotation.cashTransportChopper = 50;
        rotation.cashCommanche = 30;
        // PauseBtn stays active while the three dialogues start hidden; the same PauseBtn object
        // is handed to HeliInstantiate below.
        rotation.PauseBtn = Obj("PauseBtn", 0, 0, 0);
        rotation.PauseDialogue = Obj("PauseDialogue", 0, 0, 0, active: false);
        rotation.GameOverDialogue = Obj("GameOverDialogue", 0, 0, 0, active: false);
        rotation.HeyZabAdd = Obj("HeyZabAdd", 0, 0, 0, active: false);
        rotation.HeyZabAdd_GameOver = Obj("HeyZabAdd_GameOver", 0, 0, 0, active: false);

        // The helicopter waves, flying between ten spawn points in an arc before the player.
        GameObject rocket = Prefab("Rocket");
        rocket.layer = 2;
        // The Host's Move tests a pair only when one side has a rigidbody, which this rocket has.
        // A fired rocket therefore meets the player's radius 1 collider once their centres are
        // closer than 1.5.
        Solid(rocket, 0.5f);
        rocket.AddComponent<Rigidbody>();
        rocket.AddComponent<RocketCollision>();
        HeliInstantiate waves = Obj("HeliInstantiate", 0, 0, 0).AddComponent<HeliInstantiate>();
        waves.HeliSpawn = new GameObject[10];
        for (int i = 0; i < 10; i++)
        {
            // The angles run from -54 to +54 degrees in steps of 12, on a circle of radius 70 at
            // height 25. For example, i = 0 gives x = 70 sin(-54°) ≈ -56.6 and z ≈ 41.1, so every
            // point lies ahead of the player on +z.
            double angle = (-54 + 12 * i) * Math.PI / 180;
            waves.HeliSpawn[i] = Obj("HeliSpawn" + (i + 1), (float)(70 * Math.Sin(angle)), 25, (float)(70 * Math.Cos(angle)));
        }
        // Wave n holds n Apaches 20 apart from x -40, tagged by n and position. For example,
        // wave(3) gives tags Heli31, Heli32 and Heli33 at x -40, -20 and 0.
        Func<int, GameObject[]> wave = n =>
        {
            GameObject[] helis = new GameObject[n];
            for (int i = 0; i < n; i++) helis[i] = Helicopter("Apache", "Heli" + n + (i + 1), -40 + 20 * i, 30, 120, rocket);
            return helis;
        };
        waves.wayPoint1 = wave(1);
        waves.wayPoint2 = wave(2);
        waves.wayPoint3 = wave(3);
        waves.wayPoint4 = wave(4);
        waves.wayPoint5 = wave(5);
        waves.wayPointCommanche = new[] { Helicopter("Commanche", "Commanche", 0, 30, 140, rocket) };
        waves.heliGunPos = Obj("HeliGunPos", 0, 12, 30);
        waves.Player = player;
        waves.SPlayerRotation = rotation;
        waves.SPlayerProperties = properties;
        waves.mySkin = skin;
        waves.mainCamera = camera;
        // The same object as rotation.PauseBtn, so both scripts show and hide one button.
        waves.PauseBtn = rotation.PauseBtn;

        // The transport chopper, shown after a random delay.
        GameObject chopper = Obj("HH-65C_Dauphin_USCG_Hul2XHi_GearDN", -30, 22, 70, tag: "TChopper", active: false);
        Solid(chopper, 4);
        Obj("Fire1", 0, 0, 0, chopper, active: false);
        // Gun is active but HeliGunSound is not. AudioSource logs a sound only when its object is
        // active in the hierarchy, so nothing is heard until HeliGunSound is activated.
        Obj("HeliGunSound", 0, 0, 0, Obj("Gun", 0, -1, 2, chopper), active: false).AddComponent<AudioSource>().clip = Clip("HeliGunSound");
        rotation.TransportChopper = chopper;
        ActiveSomething trigger = Obj("TransportChopperTrigger", 0, 0, 0).AddComponent<ActiveSomething>();
        trigger.objectToActive = chopper;
        trigger.activeTimeStartLimit = 20;
        trigger.activeTimeEndLimit = 40;

        // Two soldiers running between eight destinations to the left front of the player.
        Transform[] destinations = new Transform[8];
        for (int i = 0; i < 8; i++)
            destinations[i] = Obj("Destination" + (i + 1), -10 - 20 * (i % 2), 1, 15 + 10 * (i / 2)).transform;
        for (int i = 0; i < 2; i++)
        {
            // Soldier1 starts at (-12, 1, 20) heading for Destination1, and Soldier2 starts at
            // (-20, 1, 30) heading for Destination2.
            GameObject soldier = Obj("Soldier" + (i + 1), -12 - 8 * i, 1, 20 + 10 * i, tag: "Enemy1");
            // Without a rigidbody a soldier collides only with bodies that have one, such as
            // bullets, but rays from the camera can still hit it.
            Solid(soldier, 1);
            NavMeshAgent agent = soldier.AddComponent<NavMeshAgent>();
            // The Host moves an agent in a straight line toward its destination at this many units
            // per second, with no path.
            agent.speed = 4;
            Animation animation = soldier.AddComponent<Animation>();
            // IDLE is only registered, not handed to a script, so it runs only if something plays
            // it by name.
            Anim(animation, "IDLE", 1, WrapMode.Loop);
            GameObject flash = Obj("Flash", 0, 0.5f, 0.5f, soldier, active: false);
            EnemyFakeAI ai = soldier.AddComponent<EnemyFakeAI>();
            ai.AllDestinations = destinations;
            ai.currentDest = destinations[i];
            ai.navAgent = agent;
            ai.runAnim = Anim(animation, "run", 0.8f, WrapMode.Loop);
            ai.StaticAnimations = new[] { Anim(animation, "Fire_standing", 1, WrapMode.Once), Anim(animation, "Fire_squat", 1, WrapMode.Once) };
            ai.myFlash = flash;
            ai.SPlayerProperties = properties;
            IamDead death = soldier.AddComponent<IamDead>();
            // At 1.5 s and Once, the death clip reports playing for 1.5 s after it starts.
            death.deathAnim = Anim(animation, "Daying_on_belt", 1.5f, WrapMode.Once);
            death.navAgent = agent;
            death.myFlash = flash;
        }

        // A mini-tank bullet on its way to the player.
        GameObject bullet = Obj("MiniTankBullet", 5, 1, 40);
        bullet.layer = 2;
        Solid(bullet, 0.3f);
        // The direction points from (5, 1, 40) to the player's centre at (0, 1, 0), 40.3 away. At
        // 10 units per second the bullet enters the player's radius 1 sphere, within 0.3 + 1 =
        // 1.3, after about 3.9 s.
        bullet.AddComponent<Rigidbody>().velocity = new Vector3(-5, 0, -40).normalized * 10;
        bullet.AddComponent<MIniTanksBulletCollision>().playerObject = properties;
    }

    static GameObject Helicopter(string name, string tag, float x, float y, float z, GameObject rocket)
    {
        // The helicopter starts inactive, so neither its rotors nor its rockets run. When it comes
        // to life, HeliFiringRockets' OnEnable delays the first rocket by fireRate.
        GameObject heli = Obj(name, x, y, z, tag: tag, active: false);
        Solid(heli, 3);
        heli.AddComponent<AudioSource>().clip = Clip("HeliSound");
        HeliFiringRockets rockets = heli.AddComponent<HeliFiringRockets>();
        rockets.rocket = rocket;
        // The fire point is 4 from the helicopter's centre, and the radii are 3 + 0.5. Move counts
        // an overlap only below 3.5, so a rocket spawned here does not hit its own helicopter.
        rockets.firePoint = Obj("FirePoint", 0, 0, 4, heli);
        HeliMainWingSpin spin = heli.AddComponent<HeliMainWingSpin>();
        spin.backFan = Obj("BackFan", 0, 1, -6, heli);
        spin.topfan = Obj("TopFan", 0, 2, 0, heli);
        // Smoke and fire start hidden under the helicopter, ready to be activated.
        Obj("Detailed Smoke", 0, 1, 0, heli, active: false);
        Obj("Fire1", 0, 1, 0, heli, active: false);
        return heli;
    }
}
