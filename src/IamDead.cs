using UnityEngine;

public class IamDead : MonoBehaviour {
	public AnimationClip deathAnim;
	public NavMeshAgent navAgent;
	public GameObject myFlash;
	// Use this for initialization
	void Start () {
		// Each enemy dies 15 to 19 seconds after starting, since the int range excludes 20.
		Invoke( "makeMeDead" , Random.Range(15 , 20 ));
	}
	
	// Update is called once per frame
	void Update () {
	
	}


	void makeMeDead(){
		
		// Stops movement and the AI so the enemy no longer fires or drains health.
		navAgent.Stop(true);
        (gameObject.GetComponent(typeof (EnemyFakeAI)) as EnemyFakeAI).enabled = false;
		myFlash.SetActive(false);
		animation.Play(deathAnim.name, PlayMode.StopAll);
	

	}
}
