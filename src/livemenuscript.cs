using UnityEngine;

public class livemenuscript : MonoBehaviour {

public float translateX;
public float rotateX;

	public GameObject target;
	public float y;
	// Use this for initialization
	void Start () {
	}

	
	// Update is called once per frame
	void Update () {

		// It looks above the target by y, then steps along its own x, so it orbits the target.
		// translateX applies per frame, not per second.
		this.transform.LookAt(new Vector3(target.transform.position.x,target.transform.position.y+y,target.transform.position.z));
		this.transform.Translate(translateX,0,0);

	}

}
