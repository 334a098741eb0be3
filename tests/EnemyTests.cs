/*
 * Tests of the level 1 enemies, each run through the static Host. Every test loads level 1, which
 * stores the sound preference and runs one frame. It then switches objects off or moves them,
 * advances play time with Host.Run or single Host.Frame calls, and checks script fields, playing
 * animations, log lines and recorded GUI draws.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// Level 1: soldiers, the transport chopper, mini-tank bullets and the fade.
public class EnemyTests : LevelTest
{
    [Fact]
    public void SoldiersRunToADestinationThenFaceThePlayerAndFireUntilIdleOrDead()
    {
        Load(1);
        // With the bullet and the second soldier off, Soldier1 is the only thing that can hurt the
        // player, so any health loss below comes from its fire.
        Find("MiniTankBullet").SetActive(false);
        Find("Soldier2").SetActive(false);
        GameObject soldier = Find("Soldier1");
        Assert.True(soldier.animation.IsPlaying("IDLE"));
        Host.Run(2.1f);
        Waves.enabled = false;
        Assert.Contains(Host.log, l => l.StartsWith("CurrentDest: Destination"));
        Assert.True(soldier.animation.IsPlaying("run"));
        EnemyFakeAI ai = soldier.GetComponent<EnemyFakeAI>();
        // The 500-frame cap bounds the wait, and the loop stops as soon as the muzzle flash is
        // active, which shows that firing has begun.
        for (int i = 0; i < 500 && !ai.myFlash.activeSelf; i++) Host.Frame();
        Assert.True(soldier.animation.IsPlaying("Fire_standing") || soldier.animation.IsPlaying("Fire_squat"));
        Assert.True(Vector3.Distance(soldier.transform.position, ai.currentDest.position) < 5);
        float health = Player.playerHealth;
        Host.Run(0.5f);
        // The expected loss is 25 × 0.2 = 5 over the half second, compared to two decimal places.
        Assert.Equal(health - 25 * 0.2f, Player.playerHealth, 2);
        Vector3 toPlayer = Find("First Person Controls").transform.position - soldier.transform.position;
        // The height difference is dropped so only the heading counts; a dot product above 0.95
        // means the soldier faces within about 18 degrees of the player.
        Assert.True(Vector3.Dot(soldier.transform.forward, new Vector3(toPlayer.x, 0, toPlayer.z).normalized) > 0.95f);
        Player.playerHealth = 0;
        // One frame lets the soldier react to the zero health before the new baseline is taken, so
        // the check that follows shows that no more damage is dealt.
        Host.Frame();
        health = Player.playerHealth;
        Host.Run(0.5f);
        Assert.Equal(health, Player.playerHealth);
        Assert.True(soldier.animation.IsPlaying("IDLE") && !ai.myFlash.activeSelf);
        // The loop ends when the script disables itself, and the Time.time range shows when that
        // happens.
        for (int i = 0; i < 1000 && ai.enabled; i++) Host.Frame();
        Assert.InRange(Time.time, 15, 19.1f);
        Assert.True(soldier.animation.IsPlaying("Daying_on_belt"));
    }

    [Fact]
    public void GunHitsCountAgainstEachSoldiersOwn5Health()
    {
        Load(1);
        // InSight places the soldier 30 units along the camera's centre ray, where the held fire
        // button hits it.
        EnemyFakeAI first = InSight(Find("Soldier1")).GetComponent<EnemyFakeAI>();
        Fire(0.25f);
        // Going from 5 health to 2 means three hits landed in the quarter second.
        Assert.Equal(2, first.myHealth);
        Assert.NotNull(Find("BloodEffect(Clone)"));
        // Raising the first soldier by 50 units takes it off the centre ray, and the second one is
        // placed at 20 units, nearer than the first.
        first.transform.position += Vector3.up * 50;
        Host.Run(0.1f);
        EnemyFakeAI second = InSight(Find("Soldier2"), 20).GetComponent<EnemyFakeAI>();
        Fire(0.25f);
        Assert.Equal(2, second.myHealth);
        // The shots after the kill pass through the dying soldier into the sky during its wait.
        Fire(0.7f);
        // The collider, the NavMeshAgent and the AI script are all off once the soldier is dead,
        // while the first soldier stays untouched.
        Assert.False(second.collider.enabled || second.gameObject.GetComponent<NavMeshAgent>().enabled || second.enabled);
        Assert.True(second.animation.IsPlaying("Daying_on_belt"));
        Assert.True(first.enabled && first.collider.enabled);
        Assert.True(Drawn("\"Score :15\""));
        Host.Run(4);
        // After 4 more seconds the dead soldier has been removed from the scene.
        Assert.Null(Find("Soldier2"));
    }

    [Fact]
    public void TheTransportChopperAppearsAfterARandomDelayWithItsGunSoundOnlyWhenSoundIsOn()
    {
        Load(1);
        GameObject chopper = Find("HH-65C_Dauphin_USCG_Hul2XHi_GearDN");
        Assert.True(chopper.transform.Find("Gun/HeliGunSound").gameObject.activeSelf);
        // At 19.9 seconds the chopper is still hidden; the frame loop then waits, up to 1000
        // frames, for it to appear between 20 and 40 seconds.
        Host.Run(19.9f);
        Assert.False(chopper.activeSelf);
        for (int i = 0; i < 1000 && !chopper.activeSelf; i++) Host.Frame();
        Assert.True(chopper.activeSelf && PlayerRotation.isTchopperOn);
        Assert.InRange(Time.time, 20, 40);

        // Reloading the level with the sound preference set to "False" leaves the gun sound object
        // inactive from the start.
        Load(1, sound: "False");
        Assert.False(Find("HH-65C_Dauphin_USCG_Hul2XHi_GearDN").transform.Find("Gun/HeliGunSound").gameObject.activeSelf);
    }

    [Fact]
    public void AMiniTankBulletThatReachesThePlayerTakes7Health()
    {
        Load(1);
        Find("Soldier1").SetActive(false);
        Find("Soldier2").SetActive(false);
        // With both soldiers off, only the mini-tank bullet can do damage: health is still 1000 at
        // 3.5 seconds and 1000 − 7 = 993 one second later.
        Host.Run(3.5f);
        Assert.Equal(1000, Player.playerHealth);
        Host.Run(1);
        Assert.Equal(993, Player.playerHealth);
    }

    [Fact]
    public void TheFadeOverlayStartsAt07AndFades()
    {
        Load(1);
        // Last takes the most recent draw of the overlay, so the alpha seen drops from 0.7 to 0.5
        // over the 2 seconds.
        Assert.Equal(0.7f, Host.drawn.Last(d => d.content == "texBG").alpha, 2);
        Host.Run(2);
        Assert.Equal(0.5f, Host.drawn.Last(d => d.content == "texBG").alpha, 2);
    }
}
