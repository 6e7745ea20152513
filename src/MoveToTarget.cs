/*
 * Walks this object straight toward the target at speed units per second, playing its Walk clip
 * and facing the target each frame.
 */
using UnityEngine;

public class MoveToTarget : MonoBehaviour
{
	public Transform targetToMove;

	private int lvlNo;

	public float speed = 1.8f;

	void Start ()
	{
		transform.GetComponent<Animation>().Play ("Walk");
		
		transform.LookAt (targetToMove);
	}

	void Update ()
	{
		float step = speed*Time.deltaTime;
		
		transform.LookAt (targetToMove.transform);
		transform.position = Vector3.MoveTowards (transform.position, targetToMove.position, step);
	}
}
