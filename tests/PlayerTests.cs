/*
 * Drives level 1 and checks the player's side of play: drag aiming, gun and launcher firing,
 * damage to each helicopter kind, score and best score, the health bar, game over, pause and muted
 * sound. Each test loads the level first. It then sets values such as Gun powers or
 * Player.playerHealth directly, and aims with AimAt or InSight. After firing for a set time, it
 * reads back object activity, PlayerPrefs, the host log and drawn GUI text. Tests that need the
 * launcher first tap the weapon button at (90, 190).
 */
using System.Linq;
using UnityEngine;
using Xunit;

// Level 1: the player's aim, weapons, score, health and pause.
public class PlayerTests : LevelTest
{
    [Fact]
    public void DraggingOutsideTheFireButtonTurnsThePlayerAndCamera()
    {
        Load(1);
        // A drag of (40, -10) must end at yaw 32 and pitch 8, which is 0.8 degrees per pixel, and
        // the camera's yaw must match the controls' yaw.
        Host.Drag(40, -10);
        Vector3 turned = Find("First Person Controls").transform.eulerAngles;
        Assert.Equal(32, turned.y, 2);
        Assert.Equal(8, turned.x, 2);
        Assert.Equal(turned.y, Camera.main.transform.eulerAngles.y, 2);
        // A touch at (1200, 100) is on the fire button, so it must leave the yaw at 32.
        Host.Touch(1200, 100, 0);
        Assert.Equal(32, Find("First Person Controls").transform.eulerAngles.y, 2);
    }

    [Fact]
    public void HoldingFireShootsTheGunAndTheRayDecidesTheHit()
    {
        Load(1);
        AimAt(Find("Barrels").transform.position);
        // Holding (1200, 100) for 0.02 seconds is already enough to spawn a muzzle flame and a
        // bullet.
        Host.Touch(1200, 100, 0.02f);
        Assert.NotNull(Find("GunFireFlame(Clone)"));
        Assert.NotNull(Find("GunBullet(Clone)"));
        Fire(0.5f);
        // Half a second of fire must play the fire sound at least four times. The ray's hit shows
        // as a log entry naming Barrels, along with sparks and a turned Barrel1.
        Assert.True(Count("[sound] FireSound") >= 4);
        Assert.Contains("Barrels", Host.log);
        Assert.NotNull(Find("MetalSparks(Clone)"));
        Assert.NotEqual(Quaternion.identity.eulerAngles, Find("Barrel1").transform.localRotation.eulerAngles);
    }

    [Fact]
    public void GunEffectsFollowTheTagOfWhatIsHit()
    {
        Load(1);
        // Starting from 400, one hit on the health box must restore health to exactly 1000 and put
        // the box away.
        Player.playerHealth = 400;
        AimAt(Find("HealthBox").transform.position);
        Fire(0.1f);
        Assert.Equal(1000, Player.playerHealth);
        Assert.False(Find("HealthBox").activeSelf);
        AimAt(Find("Shed").transform.position);
        Fire(0.1f);
        Assert.NotNull(Find("WoodChips(Clone)"));
        // A ground point at (0, 0, 5) must bring the dirt effect instead of sparks or wood chips.
        AimAt(new Vector3(0, 0, 5));
        Fire(0.1f);
        Assert.NotNull(Find("DirtEffect(Clone)"));
    }

    [Fact]
    public void TheGunShootsAHelicopterDownOnlyWhenItsPowerReachesExactlyZero()
    {
        Load(1);
        // With power 2, the first wave-one helicopter survives one 0.1-second burst and falls on
        // the next. gunheliPower[1], used here for the wave-two helicopter, starts at 0.
        Gun.gunheliPower[0] = 2;
        Gun.gunheliPower[1] = 0;
        GameObject first = InSight(Waves.wayPoint1[0]);
        Fire(0.1f);
        Assert.True(first.activeSelf);
        Fire(0.1f);
        Assert.False(first.activeSelf);
        // The kill must log exactly one vibration and show 20 points.
        Assert.Equal(1, Count("[vibrate]"));
        Assert.True(Drawn("\"Score :20\""));
        GameObject second = InSight(Waves.wayPoint2[0]);
        Fire(0.5f);
        Assert.True(second.activeSelf);
        // Power driven below zero leaves the helicopter flying, because only exactly zero brings
        // it down.
        Assert.True(Gun.gunheliPower[1] < 0);
    }

    [Fact]
    public void TheWeaponButtonSwapsGunAndLauncher()
    {
        Load(1);
        // The button toggles, so the second tap returns to the gun.
        Host.Tap(90, 190);
        Assert.Equal(Gun.WEAPON_RL, Gun.SelWeapon);
        Assert.True(Player.RL.activeSelf && !Player.GunMachine.activeSelf);
        Assert.True(Drawn("texSecGun"));
        Host.Tap(90, 190);
        Assert.Equal(Gun.WEAPON_GUN, Gun.SelWeapon);
        Assert.True(!Player.RL.activeSelf && Player.GunMachine.activeSelf);
    }

    [Fact]
    public void ARocketShootsAWaveHelicopterDownAtOnceAndSavesTheCash()
    {
        Load(1);
        Host.Tap(90, 190);
        GameObject heli = InSight(Waves.wayPoint1[0]);
        Fire(0.02f);
        Assert.NotNull(Find("RLRocket(Clone)"));
        // 0.6 seconds lets the rocket arrive. The kill adds 10 to TotalCash in PlayerPrefs and 20
        // to the score.
        Host.Run(0.6f);
        Assert.False(heli.activeSelf);
        Assert.Equal(10, PlayerPrefs.GetInt("TotalCash"));
        Assert.True(Drawn("\"Score :20\""));
        Assert.Contains("[sound] Bomb", Host.log);
    }

    [Fact]
    public void RocketsTake35FromTheTransportChopperAnd25FromTheGunship()
    {
        Load(1);
        Host.Tap(90, 190);
        InSight(Find("HH-65C_Dauphin_USCG_Hul2XHi_GearDN"));
        Fire(0.02f);
        Host.Run(0.6f);
        // One rocket takes the chopper from 100 to 65 and turns on its Fire1 child.
        Assert.Equal(65, Gun.transportChopperPower);
        Assert.True(Find("HH-65C_Dauphin_USCG_Hul2XHi_GearDN").transform.Find("Fire1").gameObject.activeSelf);
        // The chopper is put away, and a second passes before the gunship is aimed at. One rocket
        // takes it from 100 to 75.
        Find("HH-65C_Dauphin_USCG_Hul2XHi_GearDN").SetActive(false);
        Host.Run(1);
        InSight(Waves.wayPointCommanche[0]);
        Fire(0.02f);
        Host.Run(0.6f);
        Assert.Equal(75, Gun.commanchePower);
    }

    [Fact]
    public void TheGunTakesTwoFromTheTransportChopperAndThreeFromTheGunship()
    {
        Load(1);
        GameObject chopper = InSight(Find("HH-65C_Dauphin_USCG_Hul2XHi_GearDN"));
        // From 52, a short burst takes 2, leaving 50, and Fire1 stays off.
        Gun.transportChopperPower = 52;
        Fire(0.02f);
        Assert.Equal(50, Gun.transportChopperPower);
        Assert.False(chopper.transform.Find("Fire1").gameObject.activeSelf);
        // At 2, the next hit reaches zero: the chopper goes down, Fire1 turns on, and the kill
        // pays 50 cash and 100 points.
        Gun.transportChopperPower = 2;
        Host.Run(0.2f);
        Fire(0.02f);
        Host.Run(1);
        Assert.False(chopper.activeSelf);
        Assert.True(chopper.transform.Find("Fire1").gameObject.activeSelf);
        Assert.Equal(50, PlayerPrefs.GetInt("TotalCash"));
        Assert.True(Drawn("\"Score :100\""));
        GameObject gunship = InSight(Waves.wayPointCommanche[0]);
        // The gunship at 4 must fall within 0.2 seconds, raising cash from 50 to 80 and the score
        // from 100 to 170.
        Gun.commanchePower = 4;
        Fire(0.2f);
        Assert.False(gunship.activeSelf);
        Assert.Equal(80, PlayerPrefs.GetInt("TotalCash"));
        Assert.True(Drawn("\"Score :170\""));
    }

    [Fact]
    public void ANewBestScoreIsSavedAndShown()
    {
        // A seeded best of 30 shows on load. One 20-point kill leaves it at 30, and two more raise
        // the score to 60, which replaces it.
        PlayerPrefs.SetInt("bestScore", 30);
        Load(1);
        Assert.True(Drawn("\"Score :0\"") && Drawn("\"Best   : 30\""));
        Gun.gunheliPower[0] = 1;
        InSight(Waves.wayPoint1[0]);
        Fire(0.1f);
        Assert.Equal(30, PlayerPrefs.GetInt("bestScore"));
        Gun.gunheliPower[1] = 1;
        Gun.gunheliPower[2] = 1;
        InSight(Waves.wayPoint2[0]);
        Fire(0.1f);
        InSight(Waves.wayPoint2[1]);
        Fire(0.1f);
        Assert.Equal(60, PlayerPrefs.GetInt("bestScore"));
        Assert.True(Drawn("\"Best   : 60\""));
    }

    [Fact]
    public void TheHealthBarFollowsHealthAndGameOverShowsAtZero()
    {
        Load(1);
        Player.playerHealth = 500;
        Host.Frame();
        // Width is health over 1000, times 216, divided by 1.23. So 500 gives about 87.80 and full
        // health about 175.61.
        Assert.Equal(500f / 1000 * 216 / 1.23f, Host.drawn.First(d => d.content == "clockFG").rect.width, 2);
        Player.playerHealth = 1000;
        Host.Frame();
        Assert.Equal(216 / 1.23f, Host.drawn.First(d => d.content == "clockFG").rect.width, 2);
        // At health 0, a single frame must bring both game-over objects, hide the pause button and
        // draw the text.
        Player.playerHealth = 0;
        Host.Frame();
        Assert.True(Find("GameOverDialogue").activeSelf && Find("HeyZabAdd_GameOver").activeSelf);
        Assert.False(Find("PauseBtn").activeSelf);
        Assert.True(Drawn("\"Game Over\""));
    }

    [Fact]
    public void PauseStopsTheGameAndResumeCarriesOn()
    {
        Load(1);
        // Three seconds lets the Apache appear and start moving before the pause.
        Host.Run(3);
        Host.Send("First Person Controls", "PauseClicked");
        Host.Run(0.6f);
        Assert.True(Drawn("\"Paused\"") && Find("PauseDialogue").activeSelf && !Find("PauseBtn").activeSelf);
        Vector3 heli = Find("Apache").transform.position;
        // While paused, half a second of fire must neither move the Apache nor play a fire sound.
        Fire(0.5f);
        Assert.Equal(heli, Find("Apache").transform.position);
        Assert.Equal(0, Count("[sound] FireSound"));
        Host.Send("First Person Controls", "ResumeClicked");
        Host.Run(0.6f);
        Assert.False(Drawn("\"Paused\""));
        Assert.True(Find("PauseBtn").activeSelf && !Find("PauseDialogue").activeSelf);
        Assert.NotEqual(heli, Find("Apache").transform.position);
    }

    [Fact]
    public void WithSoundOffHelicoptersAreMutedAndNoClipPlays()
    {
        // Sound is passed as the string "False". Both weapons still hit the barrels, but no sound
        // entry may reach the log.
        Load(1, sound: "False");
        Host.Run(3);
        Assert.False(Find("Apache").GetComponent<AudioSource>().enabled);
        AimAt(Find("Barrels").transform.position);
        Fire(0.5f);
        Host.Tap(90, 190);
        Fire(0.1f);
        Assert.Contains("Barrels", Host.log);
        Assert.DoesNotContain(Host.log, l => l.StartsWith("[sound]"));
    }
}
