/*
 * Moves an enemy between random destination points with a NavMeshAgent, idling or firing on
 * arrival, and drains player health while a firing clip plays. SelectFirstDest picks each
 * destination, first after two seconds and then a few seconds after each arrival.
 */
using UnityEngine;

public class EnemyFakeAI : MonoBehaviour {
	
	public Transform[] AllDestinations;
	public NavMeshAgent navAgent;
	public Transform currentDest;
	/// <summary>
	/// Static, so one value is shared by all enemies and set back to false by every enemy's Start.
	/// </summary>
	public static bool playerDead;
	public static bool waveComp;
	/// <summary>
	/// Each enemy's own health, set to 5 in its Start.
	/// </summary>
	public int myHealth;
	/// <summary>
	/// Set when a destination is chosen and cleared on arrival, so the arrival branch runs once per
	/// destination.
	/// </summary>
	public bool getInDestSelection;
	public AnimationClip[] StaticAnimations;
	public AnimationClip runAnim;
	public GameObject myFlash;
	public PlayerProperties SPlayerProperties;
	public float speed;
	// Use this for initialization
	void Start () {
		
		playerDead = false;
		waveComp = false;
		myHealth = 5;
		Invoke("SelectFirstDest", 2f);
	
	}


	
	// Update is called once per frame
	void Update () {
		if(myHealth > 0){
			
			if(PlayerRotation.isPause){
				
				myFlash.SetActive(false);
				animation.Stop();
				navAgent.Stop(true);
			}
			
			else if(playerDead || (!GameObject.Find("Apache") && !GameObject.Find("Commanche") && !GameObject.Find("HH-65C_Dauphin_USCG_Hul2XHi_GearDN"))){
				
				print("isi lye ruka hua hun");
				myFlash.SetActive(false);
				animation.Play("IDLE",PlayMode.StopAll);
			}
			
			
			else{
			if(animation.IsPlaying("Fire_standing") || animation.IsPlaying("Fire_squat")){
				myFlash.SetActiveRecursively(true);
				
				transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(GameObject.Find("First Person Controls").transform.position - transform.position), Time.deltaTime * 9);
				transform.eulerAngles = new Vector3(0,transform.eulerAngles.y, 0);
				// Damage is 0.2 per frame for each firing enemy, so it scales with frame rate: at
				// 60 frames a second it is 12 health a second.
				SPlayerProperties.playerHealth = SPlayerProperties.playerHealth - .2f;
				
			}
			else{
				myFlash.SetActive(false);
			}
			if(Vector3.Distance(transform.position, currentDest.position) < 5 && getInDestSelection){
				getInDestSelection = false;
				Invoke("SelectFirstDest", Random.Range(3,10));
				// Integer Random.Range excludes the upper bound, so this is 0 or 1, picking one of
				// the first two StaticAnimations and also serving as its layer.
				int AnimNumShouldPlay = Random.Range(0,2);
				navAgent.Stop(true);
				animation.Stop(runAnim.name);
				animation[StaticAnimations[AnimNumShouldPlay].name].layer = AnimNumShouldPlay;
				animation[StaticAnimations[AnimNumShouldPlay].name].wrapMode = WrapMode.Loop;
				animation.Play(StaticAnimations[AnimNumShouldPlay].name, PlayMode.StopAll);
				print("inside target selection");
				
			}
			else if(Vector3.Distance(transform.position, currentDest.position) > 5){
				navAgent.Resume();
				navAgent.destination = currentDest.position;	
				print("running animation rok dy");
				animation.Play(runAnim.name, PlayMode.StopAll);
						
			}
			}
		
		}
		else{
			myFlash.SetActive(false);
		}
	
	}
	
	void SelectFirstDest(){
		// Integer range 0 to 7, so AllDestinations needs at least eight entries.
		currentDest = AllDestinations[Random.Range(0,8)];
	
		print("CurrentDest: " + currentDest);
		getInDestSelection = true;
	}
	
	
}
