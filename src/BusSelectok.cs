using UnityEngine;

public class BusSelectok : MonoBehaviour {

	public Material b1, b2, b3;
	private int TrainNo;

	// Use this for initialization

	void Start () {
		TrainNo = PlayerPrefs.GetInt ("VehicleNo");

		if (TrainNo == 0) {													
			transform.GetComponent<MeshRenderer>().material = b1;
		}
		else if (TrainNo == 1) {
			transform.GetComponent<MeshRenderer>().material = b2;
		}
		else if(TrainNo == 2) {
			transform.GetComponent<MeshRenderer>().material = b3;
		}
		
	}

	// Update is called once per frame
	void Update () {

	}
}
