using UnityEngine;

public class showAd : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnGUI (){

		// The label draws only during the frame in which the button reports a click.
		if (GUI.Button(new Rect(50, 50, 200, 200), "Show Ads"))
		{
			GUI.Label(new Rect(0,0,100,100), "click");
		}
	}
}
