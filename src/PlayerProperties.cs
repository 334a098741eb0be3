/*
 * Holds the player's ammo, armour, grenade and health counts, set to 30, 0, 0 and 1000 at start
 * and on reset.
 */
using UnityEngine;

public class PlayerProperties : MonoBehaviour {
	
	
	public int playerAmmos ;
	
	public int playerArmorPower ;
	
	public int playerGernadesHave ;
	public float playerHealth ;
	public PlayerRotation SPlayerRotation	;
	public GameObject GunMachine;
	public GameObject RL;
	public GameObject AKGun;

	void Update () {
		if(OrbController.isFire){
			// Subtracts 1000 on every frame that OrbController.isFire is true, so a full 1000
			// health is gone in one frame.
			playerHealth -= 1000;
		}
	}

	void Start () {
		playerAmmos = 30;
		playerArmorPower = 0;
		playerGernadesHave = 0;
		playerHealth = 1000;
	}


	public void resetPlayerProperties(){
		playerAmmos = 30;
		playerArmorPower = 0;
		playerGernadesHave = 0;
		playerHealth = 1000;
		
	}



	public void savePlayerProperties(){
		print ("savePlayerProperties");
	}
}
