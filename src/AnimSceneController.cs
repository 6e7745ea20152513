/*
 * Shows the mission briefing before a level and then loads the GamePlay scene. Start reads LevelNo
 * from PlayerPrefs and, about 2.75 seconds later, Starter switches the camera and opens the
 * mission panel. The message is then typed one character per step by a chain of coroutines, with a
 * sound for each character. OnButtonOK stops that chain, clears the panel, starts a fade and loads
 * GamePlay. Update turns the isFade flag, which StartFade sets and clears, into a frame-by-frame
 * change of the fade panel's alpha.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;

public class AnimSceneController : MonoBehaviour {

	public GameObject mainCamera, missionPanel, fadePanel, loadingPanel;
	public Text missionText;
	public string mission1;
	public AudioClip clip, btnPress;
	public bool isMissionTyping, isFade;
	/// <summary>
	/// l is the index of the next character to type; nothing shown resets it, so it keeps its value
	/// across calls.
	/// </summary>
	private int lvlNo,l;


	// Use this for initialization
	void Start () {
		lvlNo = PlayerPrefs.GetInt ("LevelNo");
		// The 0.75 s wait here plus the 2 s Invoke in CamSwitch delay Starter by about 2.75
		// seconds.
		StartCoroutine (CamSwitch ());

	}
	IEnumerator CamSwitch(){
		yield return new WaitForSeconds (0.75f);
		Invoke("Starter",2);
	}
	public void Starter(){
		mainCamera.transform.GetComponent<SmoothFollow> ().OnCameraSwitch (0);
		missionPanel.SetActive (true);
		missionText.gameObject.SetActive (true);

		// Levels 1 to 10 all get the same message. Any other LevelNo still shows the panel, but no
		// typing starts and the text stays empty.
		if (lvlNo == 1) {
			mission1 = "Time to do some grocery shopping by going through this drive thru supermarket.";
			StartMissionMessage(0.1f,mission1);
		}
		if (lvlNo == 2) {
			mission1 = "Time to do some grocery shopping by going through this drive thru supermarket.";
			StartMissionMessage(0.1f,mission1);
		}
		if (lvlNo == 3) {
			mission1 = "Time to do some grocery shopping by going through this drive thru supermarket.";
			StartMissionMessage(0.1f,mission1);
		}
		if (lvlNo == 4) {
			mission1 = "Time to do some grocery shopping by going through this drive thru supermarket.";
			StartMissionMessage(0.1f,mission1);
		}
		if (lvlNo == 5) {
			mission1 = "Time to do some grocery shopping by going through this drive thru supermarket.";
			StartMissionMessage(0.1f,mission1);
		}
		if (lvlNo == 6) {
			mission1 = "Time to do some grocery shopping by going through this drive thru supermarket.";
			StartMissionMessage(0.1f,mission1);
		}
		if (lvlNo == 7) {
			mission1 = "Time to do some grocery shopping by going through this drive thru supermarket.";
			StartMissionMessage(0.1f,mission1);
		}
		if (lvlNo == 8) {
			mission1 = "Time to do some grocery shopping by going through this drive thru supermarket.";
			StartMissionMessage(0.1f,mission1);
		}
		if (lvlNo == 9) {
			mission1 = "Time to do some grocery shopping by going through this drive thru supermarket.";
			StartMissionMessage(0.1f,mission1);
		}
		if (lvlNo == 10) {
			mission1 = "Time to do some grocery shopping by going through this drive thru supermarket.";
			StartMissionMessage(0.1f,mission1);
		}
	}
	public void StartMissionMessage(float showtime, string str){
		// This stops every coroutine on this component, so a typing chain that is already running
		// cannot interleave with the new one. Clearing the flag lets the first run of the new
		// chain pass its check.
		StopAllCoroutines ();
		isMissionTyping = false;
		StartCoroutine (MissionCorutine(showtime, str));
	}
	/// <summary>
	/// Each run waits t, plays the clip, adds one character, then starts a fresh copy of itself.
	/// The chain ends when a run finds isMissionTyping set. With t = 0.1, an 80-character message
	/// takes about 8 seconds.
	/// </summary>
	IEnumerator MissionCorutine(float t, string str){
		if(!isMissionTyping){
		yield return new WaitForSeconds(t);
		GetComponent<AudioSource>().PlayOneShot(clip);
		missionOne (str);
		StartCoroutine(MissionCorutine(t, str));
		}
	}
	public void missionOne(string st){
		if(l < st.Length){
			// The character is read from the mission1 field at index l. Starter passes mission1
			// itself as st, so the length check and the read refer to the same string.
			missionText.text = missionText.text + mission1[l];
			l++;
		}
		else{//YES THATS IT PLAYER MUST PRESS OK TO RESUME THE STORY
			// Setting the flag makes the copy started next skip its body, so the chain stops. The
			// run that lands here still plays one click without adding a character.
			isMissionTyping = true;
		}
	}


	public void OnButtonOK(){
		GetComponent<AudioSource>().PlayOneShot(btnPress);
		Time.timeScale = 1;
		// Coroutines are stopped before OnFade, so the fade coroutine started just after is not
		// cancelled.
		StopAllCoroutines ();
		missionText.text = string.Empty;
		missionPanel.SetActive (false);
		missionText.gameObject.SetActive (false);
		OnFade ();
		loadingPanel.SetActive (true);
		Application.LoadLevel ("GamePlay");
		
	}
	/// <summary>
	/// The fade steps are counted per frame, not per second. Rising by 0.075 takes 14 frames to go
	/// from 0 to at least 1; falling by 0.05 takes 20 frames.
	/// </summary>
	void Update(){
		if (isFade) {
			if(fadePanel.transform.GetComponent<Image>().color.a < 1){
				Image theColor = fadePanel.transform.GetComponent<Image>();
				theColor.color += new UnityEngine.Color(0,0,0,0.075f);
			}
		}
		else if(!isFade){  
			if(fadePanel.transform.GetComponent<Image>().color.a > 0){
				Image theColor = fadePanel.transform.GetComponent<Image>();
				theColor.color -= new UnityEngine.Color(0,0,0,0.05f);
			}
		}
	}
	public void OnFade(){
		StartCoroutine (StartFade ());
	}
	/// <summary>
	/// Timeline: the panel turns on and brightens for 0.55 s, dims for 0.9 s, then turns off. Both
	/// waits use scaled time.
	/// </summary>
	IEnumerator StartFade(){
		fadePanel.gameObject.SetActive (true);
		isFade = true;
		yield return new WaitForSeconds (0.55f);
		isFade = false;
		yield return new WaitForSeconds (0.9f);
		fadePanel.gameObject.SetActive (false);
	}
}
