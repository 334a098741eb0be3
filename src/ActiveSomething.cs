/*
 * Turns on a GameObject after a random delay and sets PlayerRotation.isTchopperOn, enabling its
 * gun sound child at start when sound is on.
 */
using UnityEngine;

public class ActiveSomething : MonoBehaviour {

	public float activeTimeStartLimit;
		public float activeTimeEndLimit;
		public GameObject objectToActive;

	// Use this for initialization
	void Start () {
		// Float Random.Range picks a delay anywhere from the start limit to the end limit.
		Invoke("StartingInTSeconds", Random.Range(activeTimeStartLimit, activeTimeEndLimit));
		
		if(PlayerPrefs.GetString("SoundOn") == "True" &&  objectToActive.transform.Find("Gun/HeliGunSound") != null)
			objectToActive.transform.Find("Gun/HeliGunSound").gameObject.SetActive(true);
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	void StartingInTSeconds(){
		
		PlayerRotation.isTchopperOn = true;
		objectToActive.SetActive(true);
	}
}
