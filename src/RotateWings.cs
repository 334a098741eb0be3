/*
 * Holds two fan references and a wings speed that defaults to 1000; Start and Main have empty
 * bodies.
 */
using UnityEngine;
[System.Serializable]
public class RotateWings : UnityEngine.MonoBehaviour {
    public UnityEngine.GameObject backFan;
    public UnityEngine.GameObject topfan;
    public float wingsSpeed;
    public RotateWings() => wingsSpeed = 1000;
    public virtual void Start() {
    }
    public virtual void Main() {
    }
}
