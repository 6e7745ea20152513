using UnityEngine;

public class tyrerotate : MonoBehaviour {

	public float xRotation = 12f;
	public float yRotation = 12f;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Degrees per frame, not scaled by deltaTime; at 60 fps, 12 gives 720 degrees per second.
		transform.Rotate(xRotation, yRotation, 0);
		}
}
