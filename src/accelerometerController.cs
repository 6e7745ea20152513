using UnityEngine;

public class accelerometerController : MonoBehaviour {

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		// Only the x tilt is used, scaled by 1.5; a tilt of 0.4 steers 0.6.
		VehicleControl.steerAmount = Input.acceleration.x*1.5f;
		
	}
}
