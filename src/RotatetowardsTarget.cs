using UnityEngine;

public class RotatetowardsTarget : MonoBehaviour {

	// Turns heli a step toward target each frame, so a helicopter faces where it flies.
	public static void rotateTowardPoint(GameObject target, GameObject heli){
		Vector3 direction = target.transform.position - heli.transform.position;
		if(direction != Vector3.zero)
			heli.transform.rotation = Quaternion.Slerp(heli.transform.rotation, Quaternion.LookRotation(direction), Time.deltaTime);
	}
}
