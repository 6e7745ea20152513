using UnityEngine;

public class SetAllForLevels : MonoBehaviour {

	// Set by GamePlayUIController.AllsStaticZero at every level start.
	public static bool once;

	// Update is called once per frame
	void Update () {
		if (once) {
			once = false;
			// The arrow points at the level's first target.
			PlayerPrefs.SetInt ("pod", 0);
			GameObject.FindWithTag ("GameController").GetComponent<GamePlayUIController> ().ShowInsText ("Follow the arrow and park in the marked bay.", 4);
		}
	}

	// The last bay is the bill: paying it wins the level.
	public void BillPaid () {
		GetComponent<GamePlayController> ().Win ();
	}
}
