using UnityEngine;

public class BusRotator : MonoBehaviour {

	public float rotationSpeed = 0.5f;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		transform.Rotate (0f, rotationSpeed, 0);
	}
}
