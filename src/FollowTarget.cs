/*
 * Keeps this object at the target's position plus a fixed offset, updated after movement each
 * frame.
 */
using UnityEngine;

public class FollowTarget : MonoBehaviour {

public Transform target;
public Vector3 offset = new Vector3(0f, 7.5f, 0f);

	void LateUpdate () {
		transform.position = target.position + offset;
	}
}
