// Stands in for the vehicle kit's chase camera: it follows its target from behind and looks at it.
using UnityEngine;

public class VehicleCamera : MonoBehaviour {
	public Transform target;
	public Transform[] cameraSwitchView;

	// Views are numbered from 1, as SmoothFollow numbers them; any other number shows the Player.
	public void OnCameraSwitch (int n) {
		target = n >= 1 && n <= cameraSwitchView.Length ? cameraSwitchView[n - 1] : GameObject.FindWithTag ("Player").transform;
	}

	void LateUpdate () {
		if (!target)
			return;
		transform.position = target.position - target.rotation * Vector3.forward * 8 + Vector3.up * 3;
		transform.LookAt (target);
	}
}
