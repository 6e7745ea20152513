using UnityEngine;

/// <summary>
/// Aims this object at the current target of the current level.
/// </summary>
public class TargetPod : MonoBehaviour
{

	public GameObject[] arrowTargetL1;
	public GameObject[] arrowTargetL2;
	public GameObject[] arrowTargetL3;
	public GameObject[] arrowTargetL4;
	public GameObject[] arrowTargetL5;
	public GameObject[] arrowTargetL6;
	public GameObject[] arrowTargetL7;
	public GameObject[] arrowTargetL8;
	public GameObject[] arrowTargetL9;
	public GameObject[] arrowTargetL10;
	private int i;
	private int b;
		
	void Start ()
	{
	}
		
	// Update is called once per frame
	void Update ()
	{
		// Both values are read every frame, so a new "pod" index takes effect at once. A LevelNo
		// outside 1 to 10 leaves the rotation unchanged. "pod" must be a valid index into that
		// level's array.
		int a = PlayerPrefs.GetInt ("LevelNo");
		b = PlayerPrefs.GetInt ("pod");
		
		if (a == 1) {
			this.transform.LookAt (arrowTargetL1 [b].transform);
			Debug.Log (a + " is lvl, b is " + b);
		}
		if (a == 2) {
			this.transform.LookAt (arrowTargetL2 [b].transform);
			Debug.Log (a + " is lvl, b is " + b);
		}
		if (a == 3) {
			this.transform.LookAt (arrowTargetL3 [b].transform);
			Debug.Log (a + " is lvl, b is " + b);
		}
		if (a == 4) {
			
			Debug.Log (a + " " + b);
			this.transform.LookAt (arrowTargetL4 [b].transform);
			Debug.Log (a + " is lvl, b is " + b);
		}
		if (a == 5) {
			this.transform.LookAt (arrowTargetL5 [b].transform);
			Debug.Log (a + " is lvl, b is " + b);
		}
		if (a == 6) {
			this.transform.LookAt (arrowTargetL6 [b].transform);
			Debug.Log (a + " is lvl, b is " + b);
		}
		if (a == 7) {
			this.transform.LookAt (arrowTargetL7 [b].transform);
			Debug.Log (a + " is lvl, b is " + b);
		}
		if (a == 8) {
			this.transform.LookAt (arrowTargetL8 [b].transform);
			Debug.Log (a + " is lvl, b is " + b);
		}
		if (a == 9) {
			this.transform.LookAt (arrowTargetL9 [b].transform);
			Debug.Log (a + " is lvl, b is " + b);
		}
		if (a == 10) {
			this.transform.LookAt (arrowTargetL10 [b].transform);
			Debug.Log (a + " is lvl, b is " + b);
		}
		
	}
	

}
