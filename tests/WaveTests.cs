/*
 * Checks level 1's helicopter waves: spawn timing, the turn to face the player and fire, the wave
 * order with the gunship between waves three and four, and the next-wave box. The box pauses the
 * game until it is tapped. RunUntil steps frames until a condition holds or time runs out.
 * LoadWithoutGroundFire removes the soldiers and the mini-tank bullet, so only helicopters cost
 * health. NextWave waits for the box and dismisses it. Static state on HeliInstantiate,
 * PlayerRotation and the Waves arrays is read directly.
 */
using System;
using UnityEngine;
using Xunit;

// Level 1: the helicopter waves and the next-wave box.
public class WaveTests : LevelTest
{
    static void RunUntil(Func<bool> done, float seconds)
    {
        // The loop steps one frame at a time for at most seconds / deltaTime frames, stopping
        // early once done holds. The final assert fails the test if it never did.
        for (int i = 0; i < seconds / Time.deltaTime && !done(); i++) Host.Frame();
        Assert.True(done());
    }

    // Level 1 with the soldiers and the mini-tank out, so only helicopters take health.
    static void LoadWithoutGroundFire()
    {
        Load(1);
        Find("Soldier1").SetActive(false);
        Find("Soldier2").SetActive(false);
        Find("MiniTankBullet").SetActive(false);
    }

    static void NextWave()
    {
        // 1.1 seconds after a wave's last helicopter is down, the box must be shown and the game
        // paused. A tap at (640, 360) and one frame then close it.
        Host.Run(1.1f);
        Assert.True(HeliInstantiate.isNextBox && PlayerRotation.isPause && Drawn("texNextLevel"));
        Host.Tap(640, 360);
        Host.Frame();
    }

    [Fact]
    public void WaveOneFliesInFacesThePlayerAndFiresAndItsBoxBringsWaveTwo()
    {
        LoadWithoutGroundFire();
        GameObject heli = Waves.wayPoint1[0];
        // The first helicopter must still be inactive at 1.9 seconds and active by 2.1.
        Host.Run(1.9f);
        Assert.False(heli.activeSelf);
        Host.Run(0.2f);
        Assert.True(heli.activeSelf);
        RunUntil(() => HeliInstantiate.isRotateTowardsPlayer, 5);
        // Once it turns to the player, it must sit exactly at HeliSpawn[1].
        Assert.Equal(Waves.HeliSpawn[1].transform.position, heli.transform.position);
        // Only this helicopter shoots: a shot a frame, each landing a second later.
        Host.Run(1.1f);
        // At 0.4 per hit, 1.1 seconds must cost between 0.4 and 2.8.
        Assert.InRange(1000 - Player.playerHealth, 0.4f, 0.4f * 7);
        AimAt(heli.transform.position);
        Fire(1.3f);
        Assert.False(heli.activeSelf);
        Vector3 toPlayer = Find("First Person Controls").transform.position - heli.transform.position;
        // The downed helicopter must still face the player, with a dot product above 0.99.
        Assert.True(Vector3.Dot(heli.transform.forward, toPlayer.normalized) > 0.99f);
        Assert.NotNull(Find("Rocket(Clone)"));
        Host.Run(1.1f);
        float lost = 1000 - Player.playerHealth;
        // Shots already in flight keep landing, so the total loss must be a whole number of 0.4
        // hits, within 0.05 of a hit.
        Assert.True(lost > 0 && Math.Abs(lost / 0.4f - Math.Round(lost / 0.4f)) < 0.05f);
        Assert.False(Find("PauseBtn").activeSelf);
        NextWave();
        Assert.True(Waves.wayPoint2[0].activeSelf && Waves.wayPoint2[1].activeSelf);
        Assert.False(PlayerRotation.isPause || HeliInstantiate.isNextBox);
        Assert.True(Find("PauseBtn").activeSelf);
    }

    [Fact]
    public void WavesComeInOrderWithTheGunshipBetweenThreeAndFourAndEndWhenAllAreDown()
    {
        LoadWithoutGroundFire();
        Host.Run(2.1f);
        GameObject[][] order = { Waves.wayPoint1, Waves.wayPoint2, Waves.wayPoint3, Waves.wayPointCommanche, Waves.wayPoint4, Waves.wayPoint5 };
        for (int w = 0; w < order.Length; w++)
        {
            Assert.All(order[w], h => Assert.True(h.activeSelf));
            // Each group must be fully active while every later group is still inactive.
            for (int later = w + 1; later < order.Length; later++) Assert.All(order[later], h => Assert.False(h.activeSelf));
            if (order[w] == Waves.wayPointCommanche)
            {
                // The gunship flies 15 a second and, hovering, is the only helicopter that shoots.
                Vector3 from = order[w][0].transform.position;
                Host.Run(1);
                // One second must cover 15 units, within 1.
                Assert.Equal(15, Vector3.Distance(from, order[w][0].transform.position), 1);
                RunUntil(() => HeliInstantiate.isRotateTowardsPlayer, 10);
                float health = Player.playerHealth;
                Host.Run(1.5f);
                Assert.InRange(health - Player.playerHealth, 0.4f, 0.4f * 30);
            }
            // Putting away all but the last helicopter must not bring the box. Only the last one
            // ends the wave.
            for (int h = 0; h < order[w].Length - 1; h++) order[w][h].SetActive(false);
            Host.Run(1.1f);
            Assert.False(HeliInstantiate.isNextBox);
            order[w][order[w].Length - 1].SetActive(false);
            NextWave();
        }
    }

    [Fact]
    public void AHelicopterRocketThatHitsThePlayerIsPutAway()
    {
        Load(1);
        // With Waves off, only the placed helicopter fires. A second rocket made at (0, 200, 0)
        // stays inactive, then is switched on to show that removing the rocket that hits leaves
        // other rockets alone.
        Waves.enabled = false;
        GameObject heli = InSight(Waves.wayPoint1[0], 20);
        heli.transform.rotation = Quaternion.LookRotation(Find("First Person Controls").transform.position - heli.transform.position);
        GameObject other = (GameObject)UnityEngine.Object.Instantiate(heli.GetComponent<HeliFiringRockets>().rocket, new Vector3(0, 200, 0), Quaternion.identity);
        other.SetActive(false);
        Host.Run(2.02f);
        GameObject rocket = Find("Rocket(Clone)");
        Assert.True(rocket.activeSelf);
        other.SetActive(true);
        Host.Run(0.4f);
        Assert.False(rocket.activeSelf);
        Assert.True(other.activeSelf);
    }
}
