using UnityEngine;

public class OrbController : MonoBehaviour {

	// Read by PlayerProperties each frame.
	public static bool isFire;
}
