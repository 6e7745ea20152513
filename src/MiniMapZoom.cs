/*
 * Zooms this camera's orthographic view while a plus or minus button is held. Handlers set flags
 * from 1 (down) or 0 (up), and Update then steps the size by one per frame, within 10 to 60.
 */
using UnityEngine;

public class MiniMapZoom : MonoBehaviour
{
	public Camera miniCam;

	private bool isPlus, isMinus;
	
	void Start () 
	{
		miniCam = transform.GetComponent<Camera>();
	}


	void Update () 
	{
		if (isPlus) 
		{
			if (miniCam.GetComponent<Camera>().orthographicSize < 60) 
			{
				miniCam.GetComponent<Camera>().orthographicSize += 1;
			}
		}
		if (isMinus) 
		{
			if (miniCam.GetComponent<Camera>().orthographicSize > 10) 
			{
				miniCam.GetComponent<Camera>().orthographicSize -= 1;
			}
		}
	}

	public void OnBtnPlus (int n)
	{
		// Values other than 1 or 0 leave the flag unchanged.
		if (n == 1)
		{
			isPlus = true;
		}
		else if (n == 0)
		{
			isPlus = false;

		}
	}
	
	public void OnBtnMinus (int n)
	{
		if (n == 1)
		{
			isMinus = true;
		}
		else if (n == 0)
		{
			isMinus = false;

		}
	}

}
