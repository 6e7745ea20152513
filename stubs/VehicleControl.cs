// Stands in for the vehicle kit's car controller: it holds the steering and measures how fast the bus moves.
using UnityEngine;

public class VehicleControl : MonoBehaviour {
	public static float steerAmount;
	public float speed;
	public bool active = true;
	private Vector3 lastPosition;

	void Start () {
		lastPosition = transform.position;
	}

	void Update () {
		speed = Time.deltaTime > 0 ? (transform.position - lastPosition).magnitude / Time.deltaTime : 0;
		lastPosition = transform.position;
	}
}
