/*
 * Drives a vehicle picker. Start stacks every vehicle on one spot, hides them all and shows the
 * first. ShowNext and ShowPrevious step through the vehicles with wraparound and store the index
 * under "VehicleNo". Update reads that index back together with "TotalCash" to decide whether the
 * Next button appears. The back and next buttons load other scenes.
 */
using UnityEngine;
using UnityEngine.UI;

public class VehicleSelection : MonoBehaviour {
	public GameObject[] GOList;
	/// <summary>
	/// Index of the vehicle currently shown; it starts at 0, so the first ShowID(0) hides and
	/// re-shows index 0.
	/// </summary>
	private int _currentID;
	private int selected;
	private int playerCoins;
	public AudioClip btnPressed;
	public GameObject btnNext;
	public Text playerCoinText;
	public Text VehicleCoinText;
	public Transform GOLocationSpot;
	// Use this for initialization
	void Start () {
		// Resets the choice so it matches the ShowID(0) below.
		PlayerPrefs.SetInt ("VehicleNo", 0);
		if (GOLocationSpot == null) 
		{
			// Without an assigned spot, the vehicles are placed at this object's position.
			GOLocationSpot = transform;
		}
		// Disable all GO's
		foreach (GameObject item in GOList) {
			item.transform.position = GOLocationSpot.position;
			item.active = false;
			
		}
		
		// Show the first one as default
		ShowID (0);
	}
	
	public void ButtonBack()
	{
		GetComponent<AudioSource> ().PlayOneShot(btnPressed);
		Application.LoadLevel ("MainMenu");
	}
	
	public void ButtonNext()
	{
		GetComponent<AudioSource> ().PlayOneShot(btnPressed);
		Application.LoadLevel ("LevelSelection");
	}
	
	void Update(){
		Debug.Log (PlayerPrefs.GetInt ("VehicleNo") + " Selected");
		selected = PlayerPrefs.GetInt ("VehicleNo");
		playerCoins = PlayerPrefs.GetInt ("TotalCash");
		playerCoinText.text = "Cash: $" + playerCoins.ToString ();
		// Index 1 costs 800 and index 2 costs 1400. For example, with index 1 and 500 cash, Next
		// is hidden and the unlock prompt is shown. Indices above 2 leave the button and text as
		// they were.
		if (selected == 0) {
			btnNext.gameObject.SetActive(true);
			VehicleCoinText.text = string.Empty;
		}
		else if(selected == 1){
			if(playerCoins < 800){
				btnNext.gameObject.SetActive(false);
				VehicleCoinText.text = "Unlock this Train with $800";
			}
			else{
				btnNext.gameObject.SetActive(true);
				VehicleCoinText.text = string.Empty;
			}
			
		}
		else if(selected == 2){
			if(playerCoins < 1400){
				btnNext.gameObject.SetActive(false);
				VehicleCoinText.text = "Unlock this Train with $1400";
			}
			else{
				btnNext.gameObject.SetActive(true);
				VehicleCoinText.text = string.Empty;
			}
		}
		
		if(Input.GetKeyDown(KeyCode.RightArrow))
		{
			ShowNext();
		}
		if(Input.GetKeyDown(KeyCode.LeftArrow)){
			ShowPrevious();
		}
	}
	
	public void ShowNext() {
		GetComponent<AudioSource> ().PlayOneShot(btnPressed);
		ShowID (_currentID + 1);
	}
	
	public void ShowPrevious() {
		GetComponent<AudioSource> ().PlayOneShot(btnPressed);
		ShowID (_currentID - 1);
	}
	
	private void ShowID(int ID) {
		// Wraps one step past either end. With 3 vehicles, 3 becomes 0 and -1 becomes 2, which
		// covers the single steps that the callers make.
		if ( ID == GOList.Length ) {
			ID = 0;
		} else if ( ID <= -1 ) {
			ID = GOList.Length - 1;
		}
		
		// Disable the current user
		GOList[_currentID].active = false;
		
		// Set the user id
		_currentID = ID;
		
		// Activate the user
		GOList[_currentID].active = true;
		// The index is stored so that Update can read it back next frame.
		PlayerPrefs.SetInt ("VehicleNo", _currentID);
	}
}
