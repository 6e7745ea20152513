/*
 * Parks the player's vehicle once it stops inside this trigger. It snaps the vehicle to carRef's
 * pose, makes it kinematic, hides controls and disables driving, then a coroutine switches cameras
 * and plays an animation. Static x and y, shared by every instance, track the active spot in tpark
 * and the count of finished parkings. When the count reaches tpark.Length, the level ends through
 * BillPaid.
 */
using UnityEngine;
using System.Collections;

public class ParkingInside : MonoBehaviour
{
	public GameObject[] tpark;
	/// <summary>
	/// Being static, x and y persist across instances until SetParking zeroes them after the last
	/// spot.
	/// </summary>
	public static int x=0, y;

	public GameObject carRef;

	private bool once;

	private Animation pCarAnim;
	
	void Start()
	{
		once = false;

		pCarAnim = GameObject.FindWithTag ("PCar").transform.GetComponent<Animation>();
	}

	void Update()
	{
	}

	void OnTriggerStay(Collider col)
	{
		if (col.gameObject.tag == "Player") 
		{
			Debug.Log (col.gameObject.name);

			if(col.gameObject.transform.GetComponent<VehicleControl>().speed < 0.01f)
			{
				// WWait sets once before its first yield, so it is already true when
				// StartCoroutine returns. Each instance therefore runs this block at most once,
				// even though OnTriggerStay fires every physics step.
				if(!once)
				{
					col.transform.position = carRef.transform.position;
					col.transform.rotation = carRef.transform.rotation;
					col.transform.GetComponent<Rigidbody>().isKinematic = true;

					GameObject.FindWithTag("GameController").transform.GetComponent<GamePlayUIController>().HideControls();
					col.transform.GetComponent<VehicleControl>().active = false;

					StartCoroutine(WWait());

				}
			}
			Debug.Log("y is " + y);
		}
	}

	void OnTriggerExit(Collider col)
	{
		if (col.gameObject.tag == "Player") 
		{

		}
	}

	IEnumerator WWait()
	{
		once = true;
		y++;

		yield return new WaitForSeconds(0.5f);
		yield return new WaitForSeconds(1f);
		GameObject.FindWithTag("MainCamera").transform.GetComponent<VehicleCamera>().OnCameraSwitch(3);
		yield return new WaitForSeconds(0.8f);
		pCarAnim.GetComponent<Animation>()["LookLeft"].speed = 0.95f;
		pCarAnim.GetComponent<Animation>().Play("LookLeft");
		yield return new WaitForSeconds(1f);
		GameObject.FindWithTag("MainCamera").transform.GetComponent<VehicleCamera>().OnCameraSwitch(4);

		// Collecting is re-enabled only while spots remain.
		if (y != tpark.Length) 
		{
			GameObject.FindWithTag("GameController2").transform.GetComponent<RaySentToCollectObj>().enabled = true;
		}
		
		SetParking();
	}

	void SetParking()
	{
		if (y == tpark.Length) 
		{
			Debug.Log("Parked");
			GameObject.FindWithTag("MainCamera").transform.GetComponent<VehicleCamera>().enabled = false;
			GameObject.FindWithTag("MainCamera").transform.GetComponent<SmoothFollow>().enabled = true;

			GameObject.FindWithTag("GameController2").transform.GetComponent<SetAllForLevels>().BillPaid();
			tpark[x].gameObject.SetActive(false);
			y = 0;
			x = 0;
		} 
		else 
		{
			tpark[x].gameObject.SetActive(false);
			// With three spots, the first parking makes y 1, so spot 0 hides, spot 1 shows and x
			// becomes 1. The third parking makes y 3, which takes the finishing branch instead.
			tpark[x + 1].gameObject.SetActive(true);		
			x++;
			Debug.Log(")");
		}
	}
}
