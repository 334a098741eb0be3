using UnityEngine;

// Turns the rotors of the game's helicopters as HeliMenuWingSpin does in the menu.
public class HeliMainWingSpin : HeliMenuWingSpin {

	public static bool isWait;
}
