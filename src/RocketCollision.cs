/*
 * Deactivates the rocket's own object when it hits something tagged Player or WoodenTower.
 */
using UnityEngine;
[System.Serializable]
public class RocketCollision : UnityEngine.MonoBehaviour {
    public RocketCollision() {
    }
    public virtual void OnCollisionEnter(UnityEngine.Collision collision) {
        // The rocket that collided is put away.
        if (collision.gameObject.tag == "Player") gameObject.SetActive(false);
        // Any other tag leaves the rocket active.
        if (collision.gameObject.tag == "WoodenTower") gameObject.SetActive(false);
    }
    public virtual void Main() {
    }
}
