using UnityEngine;

public class TimeController : MonoBehaviour {

	// Set while the game is paused, won or failed.
	public static bool isGamePaused;
}
