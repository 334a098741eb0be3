/*
 * Spins two fan objects each frame.
 */
using UnityEngine;
[System.Serializable]
public class HeliMenuWingSpin : UnityEngine.MonoBehaviour {
    public UnityEngine.GameObject backFan;
    public UnityEngine.GameObject topfan;
    public float wingsSpeed;
    public HeliMenuWingSpin() => wingsSpeed = 1000;
    public virtual void Update() {
        // Multiplying by deltaTime makes wingsSpeed degrees per second; the back fan turns about
        // local X, the top fan about local Z.
        backFan.transform.Rotate(wingsSpeed * UnityEngine.Time.deltaTime, 0, 0);
        topfan.transform.Rotate(0, 0, wingsSpeed * UnityEngine.Time.deltaTime);
    }
    public virtual void Main() {
    }
}
