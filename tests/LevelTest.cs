using System;
using System.Linq;
using UnityEngine;
using Xunit;

// The host is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts a new run of the start: fresh time, preferences and script statics, then a level.
public abstract class LevelTest : IDisposable
{
    // A script's exception is logged by the host as Unity would; none is expected.
    public void Dispose() => Assert.DoesNotContain(Host.log, l => l.StartsWith("[exception]"));

    static LevelTest() => Scenes.Register();

    protected LevelTest()
    {
        Host.Reset();
        PlayerPrefs.DeleteAll();
        menu.isQuit = menu_new.isQuit = false;
        PlayerRotation.isPause = PlayerRotation.isTchopperOn = false;
        HeliInstantiate.isNextBox = HeliInstantiate.isRotateTowardsPlayer = false;
    }

    protected static void Load(int level, string sound = "True")
    {
        PlayerPrefs.SetString("SoundOn", sound);
        Host.Load(level);
        Host.Frame();
    }

    protected static GameObject Find(string name) => Host.Find(name);
    protected static T Script<T>(string name) where T : Component => Host.Find(name).GetComponent<T>();
    protected static PlayerProperties Player => Script<PlayerProperties>("First Person Controls");
    protected static HeliInstantiate Waves => Script<HeliInstantiate>("HeliInstantiate");
    protected static PlayerRotation Gun => Script<PlayerRotation>("First Person Controls");
    protected static bool Drawn(string content) => Host.drawn.Any(d => d.content == content);
    protected static int Count(string line) => Host.log.Count(l => l == line);

    // Drags as a finger would until the camera's centre ray points at the target.
    protected static void AimAt(Vector3 target)
    {
        for (int i = 0; i < 2; i++)
        {
            Vector3 e = Find("First Person Controls").transform.eulerAngles, d = target - Camera.main.transform.position;
            float yaw = (float)(Math.Atan2(d.x, d.z) * 180 / Math.PI);
            float pitch = (float)(-Math.Atan2(d.y, Math.Sqrt(d.x * d.x + d.z * d.z)) * 180 / Math.PI);
            Host.Drag(Turn(e.y, yaw) / Gun.speed, -Turn(e.x, pitch) / Gun.speed);
        }
    }
    static float Turn(float from, float to) => ((to - from) % 360 + 540) % 360 - 180;

    // Holds the fire button down.
    protected static void Fire(float seconds) => Host.Touch(1200, 100, seconds);

    // Puts an object where the centre ray finds it, active.
    protected static GameObject InSight(GameObject go, float distance = 30)
    {
        go.transform.position = Camera.main.transform.position + Camera.main.transform.forward * distance;
        go.SetActive(true);
        return go;
    }
}
