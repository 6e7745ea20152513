/*
 * Lowers a hurdle when the Player enters this trigger and switches the VehicleCamera to view 1. On
 * exit it plays HurdleDown backwards from its end to raise the hurdle. BarrierOpenMall's exit
 * switches the camera back to view 0.
 */
using UnityEngine;

public class HurdleDown : MonoBehaviour {

	public GameObject hurdleDown;
	private Animation animHurdle;
	// Use this for initialization
	void Start () {
		animHurdle = hurdleDown.transform.GetComponent<Animation> ();
	}
	
	// Update is called once per frame
	void Update () {}
	void OnTriggerEnter(Collider col){
		if (col.gameObject.tag == "Player") {
			Debug.Log (col.gameObject.name + " in ");
			GameObject.FindWithTag ("MainCamera").transform.GetComponent<VehicleCamera> ().OnCameraSwitch (1);
			animHurdle.GetComponent<Animation>()["HurdleDown"].speed = 0.85f;
			animHurdle.GetComponent<Animation>().Play("HurdleDown");
			
		}

	}
	void OnTriggerExit(Collider col){
		if(col.gameObject.tag == "Player"){
			Debug.Log (col.gameObject.name + " out ");
			animHurdle.GetComponent<Animation>()["HurdleDown"].speed = -0.85f;
			// The clip's time is set to its length so that the reverse at -0.85 speed starts from
			// the fully lowered pose.
			animHurdle.GetComponent<Animation>()["HurdleDown"].time = animHurdle.GetComponent<Animation>()["HurdleDown"].length;			
			animHurdle.GetComponent<Animation>().Play("HurdleDown");
		}
	}
}
