using UnityEngine;
[System.Serializable]
public class RocketCollision : UnityEngine.MonoBehaviour {
    public RocketCollision() {
    }
    public virtual void OnCollisionEnter(UnityEngine.Collision collision) {
        // Find returns the first active object named "Rocket(Clone)", which need not be the rocket
        // that collided; it throws if none is active.
        if (collision.gameObject.tag == "Player") UnityEngine.GameObject.Find("Rocket(Clone)").SetActive(false);
        if (collision.gameObject.tag == "WoodenTower") UnityEngine.GameObject.Find("Rocket(Clone)").SetActive(false);
    }
    public virtual void Main() {
    }
}
