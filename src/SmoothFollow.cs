using UnityEngine;

// Place the script in the Camera-Control group in the component menu
[AddComponentMenu("Camera-Control/Smooth Follow")]

public class SmoothFollow : MonoBehaviour {
	
	public Transform target;
	public float distance = 10.0f;
	public float height = 5.0f;
	public float heightDamping = 2.0f;
	public float rotationDamping = 3.0f;
	
	public int Switch;
	public Transform[] cameraSwitchView;
	public GameObject endview;
	public GameObject[] selectedPlayer;
	
	
	
	// Use this for initialization
	void Start () 
			{
		Switch = 1;
		
		// The loop keeps only the last entry, so target ends as the final selectedPlayer; an empty
		// array leaves whatever target was assigned in the inspector.
		for (int i = 0; i < selectedPlayer.Length; i ++) 
				{
					target = selectedPlayer[i].transform; 
					

				}
		
			}

	/// <summary>
	/// Shows view n, then stores n + 1, so the parameterless overload continues from the following
	/// view.
	/// </summary>
	public void OnCameraSwitch (int n) 
	{
		
	Switch = n;
		if (Switch == 0) 
		{ target = selectedPlayer[0].transform; }

		if (Switch == 1) 
		{ target = cameraSwitchView[0]; }
		
		if (Switch == 2) 
		{ target = cameraSwitchView[1]; }
				
		if (Switch == 3) 
		{ target = cameraSwitchView[2]; }
		
		// Past the last view this falls back to the player; with three views, n = 4 shows the
		// player and leaves Switch at 1.
		if (Switch > cameraSwitchView.Length ) {
			Switch = 0;
			target = selectedPlayer[0].transform;
		}
		
		Switch ++;
		
	}

	/// <summary>
	/// Starting from Start's Switch of 1, successive calls show views 0, 1, 2 and then the player.
	/// Switch values 1 to 3 index cameraSwitchView before the length check, so it needs at least
	/// three entries.
	/// </summary>
	public void OnCameraSwitch () 
	{
		
		
		if (Switch == 1) 
		{ target = cameraSwitchView[0]; }
		
		if (Switch == 2) 
		{ target = cameraSwitchView[1]; }
				
		if (Switch == 3) 
		{ target = cameraSwitchView[2]; }
				
		if (Switch > cameraSwitchView.Length ) {
			Switch = 0;
			target = selectedPlayer[0].transform;
		}
		
		Switch ++;
		
	}


	
public void ChangeDiamention () 
	{ 
		
		target = cameraSwitchView[0]; 
	}
	
	
	// Update is called once per frame
	void LateUpdate () {   
		// Early out if we don't have a target
		if (!target)
			return;
	
		// Calculate the current rotation angles
		float wantedRotationAngle = target.eulerAngles.y;
		float wantedHeight = target.position.y + height;
	
		// Each frame closes rotationDamping * deltaTime of the gap; at 3 and 0.02 s that is 6
		// percent.
		float currentRotationAngle = transform.eulerAngles.y;
		float currentHeight = transform.position.y;
	
		// Damp the rotation around the y-axis
		currentRotationAngle = Mathf.LerpAngle (currentRotationAngle, wantedRotationAngle, rotationDamping * Time.deltaTime);
	
		// Damp the height
		currentHeight = Mathf.Lerp (currentHeight, wantedHeight, heightDamping * Time.deltaTime);
	
		// Convert the angle into a rotation
		Quaternion currentRotation = Quaternion.Euler (0, currentRotationAngle, 0);
	
		// Set the position of the camera on the x-z plane to:
		// distance meters behind the target
		transform.position = target.position;
		// At heading 0 and distance 10 the camera sits 10 units toward -z from the target.
		transform.position -= currentRotation * Vector3.forward * distance;
	
		// Set the height of the camera
		transform.position = new Vector3(transform.position.x,currentHeight,transform.position.z);
	
		// Always look at the target
		transform.LookAt (target);
	}
	
}
