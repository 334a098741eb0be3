/*
 * Takes 7 health from playerObject whenever this collides with an object tagged Player.
 */
using UnityEngine;

public class MIniTanksBulletCollision : MonoBehaviour {
	public PlayerProperties playerObject;
	
	void OnCollisionEnter(Collision other){
		if(other.gameObject.tag == "Player"){
			playerObject.playerHealth = playerObject.playerHealth - 7f;
			
		}
	}
}
