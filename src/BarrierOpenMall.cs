/*
 * Opens a barrier when the Player enters this trigger by playing BarrierOpen forward at 0.85
 * speed. On exit it switches the VehicleCamera to view 0 and plays the same clip backwards to
 * close the barrier.
 */
using UnityEngine;

public class BarrierOpenMall : MonoBehaviour {
	
	public GameObject barrier;
	private Animation animBarrier;
	// Use this for initialization
	void Start () {
		animBarrier = barrier.transform.GetComponent<Animation> ();
	}
	
	// Update is called once per frame
	void Update () {}
	void OnTriggerEnter(Collider col){
		if (col.gameObject.tag == "Player") {
			animBarrier.GetComponent<Animation>()["BarrierOpen"].speed = 0.85f;
			animBarrier.GetComponent<Animation>().Play("BarrierOpen");
		}
		
	}
	void OnTriggerExit(Collider col){
		if (col.gameObject.tag == "Player") {
			GameObject.FindWithTag ("MainCamera").transform.GetComponent<VehicleCamera> ().OnCameraSwitch (0);
			animBarrier.GetComponent<Animation>()["BarrierOpen"].speed = -0.85f;
			// The clip is moved to its end before a Play with negative speed, so the reverse runs
			// from fully open to closed.
			animBarrier.GetComponent<Animation>()["BarrierOpen"].time = animBarrier.GetComponent<Animation>()["BarrierOpen"].length;
			animBarrier.GetComponent<Animation>().Play("BarrierOpen");
		}
	}
}
