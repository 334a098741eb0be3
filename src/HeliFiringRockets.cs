using UnityEngine;

public class HeliFiringRockets : MonoBehaviour {

	public GameObject rocket;
	public GameObject firePoint;
	public float fireRate = 2;
	public float rocketForce = 2500;
	public float rocketLife = 1.5f;
	float nextFire;

	// The first rocket leaves one interval after enabling, once the helicopter has turned.
	void OnEnable () {
		nextFire = Time.time + fireRate;
	}

	// HeliInstantiate enables this while the helicopter hovers facing the player.
	void Update () {
		if(PlayerRotation.isPause || Time.time < nextFire)
			return;
		nextFire = Time.time + fireRate;
		GameObject firedRocket = (GameObject)Instantiate(rocket, firePoint.transform.position, transform.rotation);
		firedRocket.rigidbody.AddForce(transform.forward * rocketForce);
		Destroy(firedRocket, rocketLife);
	}
}
