/*
 * Each frame, reads the stored level number and pod index, then turns this object to face the
 * pod-th target in that level's array. Each of levels 1 to 10 has its own array. Any other level
 * number leaves the rotation as it was. The stored pod value must be a valid index into the array
 * for the current level.
 */
using UnityEngine;

public class TargetPod : MonoBehaviour
{

	/// <summary>
	/// There is one array per level, each indexed by the stored pod value.
	/// </summary>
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
	private int pod;
		
	void Start ()
	{
	}
		
	// Update is called once per frame
	void Update ()
	{
		// Both keys are read every frame, so a value written elsewhere takes effect on the next
		// frame. A missing key reads as 0, which matches no level.
		int lvlNo = PlayerPrefs.GetInt ("LevelNo");
		pod = PlayerPrefs.GetInt ("pod");
		
		if (lvlNo == 1) {
			this.transform.LookAt (arrowTargetL1 [pod].transform);
			Debug.Log (lvlNo + " is lvl, b is " + pod);
		}
		if (lvlNo == 2) {
			this.transform.LookAt (arrowTargetL2 [pod].transform);
			Debug.Log (lvlNo + " is lvl, b is " + pod);
		}
		if (lvlNo == 3) {
			this.transform.LookAt (arrowTargetL3 [pod].transform);
			Debug.Log (lvlNo + " is lvl, b is " + pod);
		}
		if (lvlNo == 4) {
			
			Debug.Log (lvlNo + " " + pod);
			this.transform.LookAt (arrowTargetL4 [pod].transform);
			Debug.Log (lvlNo + " is lvl, b is " + pod);
		}
		if (lvlNo == 5) {
			this.transform.LookAt (arrowTargetL5 [pod].transform);
			Debug.Log (lvlNo + " is lvl, b is " + pod);
		}
		if (lvlNo == 6) {
			this.transform.LookAt (arrowTargetL6 [pod].transform);
			Debug.Log (lvlNo + " is lvl, b is " + pod);
		}
		if (lvlNo == 7) {
			this.transform.LookAt (arrowTargetL7 [pod].transform);
			Debug.Log (lvlNo + " is lvl, b is " + pod);
		}
		if (lvlNo == 8) {
			this.transform.LookAt (arrowTargetL8 [pod].transform);
			Debug.Log (lvlNo + " is lvl, b is " + pod);
		}
		if (lvlNo == 9) {
			this.transform.LookAt (arrowTargetL9 [pod].transform);
			Debug.Log (lvlNo + " is lvl, b is " + pod);
		}
		if (lvlNo == 10) {
			this.transform.LookAt (arrowTargetL10 [pod].transform);
			Debug.Log (lvlNo + " is lvl, b is " + pod);
		}
		
	}
	

}
