/*
 * Raises or lowers a shelf rack by playing one clip forward or backward. The clip is chosen by
 * matching this object's name against four group names. Only one of the two buttons is shown at a
 * time: the one for the next move, starting with up. Each handler hides itself and shows the
 * other.
 */
using UnityEngine;

public class RackUpDown : MonoBehaviour
{
	private GameObject rack;

	private Animation animRack;

	public GameObject btnUp, btnDown;
	
	void Start ()
	{
		rack = transform.gameObject;
		animRack = rack.transform.GetComponent<Animation>();

		btnDown.gameObject.SetActive(false);
		btnUp.gameObject.SetActive(true);
	}

	void Update ()
	{
	}

	public void OnBtnUp()
	{
		// A name outside these four plays no clip, but the buttons below still swap.
		if (transform.name == "CookiesGroup")
		{
			// Speed 0.85 plays slightly slower than normal. The down handler uses -0.85, so
			// lowering takes as long as raising.
			animRack.GetComponent<Animation>()["RackUpCookies"].speed = 0.85f;
			animRack.GetComponent<Animation>().Play("RackUpCookies");
		}
		else if (transform.name == "VegGroup") 
		{
			animRack.GetComponent<Animation>()["RackUpVeg"].speed = 0.85f;
			animRack.GetComponent<Animation>().Play("RackUpVeg");
		}
		else if (transform.name == "FruitsGroup") 
		{
			animRack.GetComponent<Animation>()["RackUpFruits"].speed = 0.85f;
			animRack.GetComponent<Animation>().Play("RackUpFruits");
		}
		else if (transform.name == "CerealGroup") 
		{
			animRack.GetComponent<Animation>()["RackUpCereal"].speed = 0.85f;
			animRack.GetComponent<Animation>().Play("RackUpCereal");
		}

		btnUp.gameObject.SetActive(false);
		btnDown.gameObject.SetActive(true);
	}

	public void OnBtnDown()
	{
		if (transform.name == "CookiesGroup")
		{
			// The negative speed runs the same RackUp clip backward. Setting time to the clip's
			// length first makes the backward run start from the fully raised pose and end
			// lowered.
			animRack.GetComponent<Animation>()["RackUpCookies"].speed = -0.85f;
			animRack.GetComponent<Animation>()["RackUpCookies"].time = animRack.GetComponent<Animation>()["RackUpCookies"].length;
			animRack.GetComponent<Animation>().Play("RackUpCookies");

		}
		else if (transform.name == "VegGroup") 
		{
			animRack.GetComponent<Animation>()["RackUpVeg"].speed = -0.85f;
			animRack.GetComponent<Animation>()["RackUpVeg"].time = animRack.GetComponent<Animation>()["RackUpVeg"].length;
			animRack.GetComponent<Animation>().Play("RackUpVeg");
		}
		else if (transform.name == "FruitsGroup") 
		{
			animRack.GetComponent<Animation>()["RackUpFruits"].speed = -0.85f;
			animRack.GetComponent<Animation>()["RackUpFruits"].time = animRack.GetComponent<Animation>()["RackUpFruits"].length;
			animRack.GetComponent<Animation>().Play("RackUpFruits");
		}
		else if (transform.name == "CerealGroup") 
		{
			animRack.GetComponent<Animation>()["RackUpCereal"].speed = -0.85f;
			animRack.GetComponent<Animation>()["RackUpCereal"].time = animRack.GetComponent<Animation>()["RackUpCereal"].length;
			animRack.GetComponent<Animation>().Play("RackUpCereal");
		}

		// Swapping back lets the rack be raised again, keeping up and down strictly alternating.
		btnDown.gameObject.SetActive(false);
		btnUp.gameObject.SetActive(true);
	}
}
