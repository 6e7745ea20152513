using UnityEngine;

public class RaySentToCollectObj : MonoBehaviour {

	public int itemCash = 100;

	// Update is called once per frame
	void Update () {
		RaycastHit hit;
		if (Input.GetMouseButtonDown (0) && Physics.Raycast (Camera.main.ScreenPointToRay (Input.mousePosition), out hit)) {
			GameObject item = hit.collider.gameObject;
			if (item.tag == "CollectObj") {
				item.SetActive (false);
				GamePlayUIController.lvlPoints += itemCash;
				PlayerPrefs.SetInt ("TotalCash", PlayerPrefs.GetInt ("TotalCash") + itemCash);
				// Hand the bus back to the player and point the arrow at the bay just opened.
				GameObject player = GameObject.FindWithTag ("Player");
				player.GetComponent<Rigidbody> ().isKinematic = false;
				player.GetComponent<VehicleControl> ().active = true;
				GameObject.FindWithTag ("MainCamera").GetComponent<VehicleCamera> ().OnCameraSwitch (0);
				GameObject.FindWithTag ("GameController").GetComponent<GamePlayUIController> ().ShowControls ();
				PlayerPrefs.SetInt ("pod", ParkingInside.x);
				enabled = false;
			}
		}
	}
}
