/*
 * Runs the in-level interface. Awake sets day lighting and reads the chosen control scheme. Start
 * resets the shared static values, shows this level's checklist and enables the controls. Update
 * rereads progress from PlayerPrefs every frame, drives the fade panel, opens pause on Escape,
 * hides Next on level 10 and refreshes the cash label. Pause and resume switch timeScale,
 * TimeController.isGamePaused, isTime, panel 0, the controls and the banner ad together. The
 * static fields are shared with GamePlayController and other classes, and they outlive scene
 * loads.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class GamePlayUIController : MonoBehaviour {

	private int lvlNo, unLockedLvl,carNo,controlNo, l;
	/// <summary>
	/// This is static, so its value lasts across scene loads. GamePlayController reads it for the
	/// win reward and for the fail and crash deductions. AllsStaticZero sets it back to 0.
	/// </summary>
	public static int lvlPoints = 0;
	public AmbientColors ambientColors;

	public GameObject arrowLeft, arrowRight,steering, Player;
	public GameObject gameControls, vehicleControls,CheckListBg;

	public Material daySky, nightSky;
	public GameObject allPanels, fadePanel, NextLvlBtn, lvlsImages;
	public GamePlayController gpc;
	public AudioSource audioSource;
	public TimeController tc;
	public SetAllForLevels scriptSetAll;
	public Text insText,cashText; 
	public bool isPaused,isPressed,isFade;
	/// <summary>
	/// isTime is cleared on pause, win and fail, and it stops ShowInsText from writing new text.
	/// isStart lets GamePlayController count elapsed time.
	/// </summary>
	public static bool isTime,isStart;
	public AudioClip btnPress;
	public GameObject directionalLight, miniMapObjs, HeadLights;
	// Use this for initialization
	void Awake(){
		MoPubAds.loadAd (MoPubAds._interstitialOnGpEndId);
		lvlNo = PlayerPrefs.GetInt ("LevelNo");
		controlNo = PlayerPrefs.GetInt ("ControlNo");
		Debug.Log ("controls: " + controlNo);
		directionalLight.gameObject.SetActive (true);		
		RenderSettings.skybox = daySky;
		RenderSettings.ambientLight = new Color (ambientColors.colorDay.r1, ambientColors.colorDay.g1, ambientColors.colorDay.b1, ambientColors.colorDay.a1);	
		
	}
	void Start () {
		Time.timeScale = 1;
		isTime = true;
		// The reset runs before Starter so that points, health and the parking values left over
		// from an earlier level do not carry into this one.
		AllsStaticZero ();
		// Level n shows checklist child n - 1. Like the level images in Update, this needs LevelNo
		// to be at least 1.
		CheckListBg.transform.GetChild (lvlNo - 1).gameObject.SetActive (true); 
		Debug.Log ("in start: ");
		Starter ();
	}
	IEnumerator CamSwitch(){
		OnFade ();
		yield return new WaitForSeconds (2);
	}
	public void Starter(){
		lvlNo = PlayerPrefs.GetInt ("LevelNo");
		unLockedLvl = PlayerPrefs.GetInt ("unLockedLevel");
		Time.timeScale = 1;
		Debug.Log ("in starter: ");
		ShowControls ();
		isTime = true;
		isStart = true;
	}
	
	// Update is called once per frame
	void Update () {
		// These values are read from PlayerPrefs every frame, so lvlNo here always matches the
		// stored LevelNo.
		lvlNo = PlayerPrefs.GetInt ("LevelNo");
		carNo = PlayerPrefs.GetInt ("CarNo");
		unLockedLvl = PlayerPrefs.GetInt ("unLockedLevel");
		lvlsImages.transform.GetChild (lvlNo - 1).gameObject.SetActive (true);
		// This uses the same per-frame fade as the mission scene: alpha rises by 0.075 while
		// isFade is set and falls by 0.05 otherwise.
		if (isFade) {
			if(fadePanel.transform.GetComponent<Image>().color.a < 1){
				Image theColor = fadePanel.transform.GetComponent<Image>();
				theColor.color += new Color(0,0,0,0.075f);
			}
		}
		else if(!isFade){  
			if(fadePanel.transform.GetComponent<Image>().color.a > 0){
				Image theColor = fadePanel.transform.GetComponent<Image>();
				theColor.color -= new Color(0,0,0,0.05f);
			}
		}
		// Escape only pauses while the game is running, so a second press while paused does not
		// run the pause steps again.
		if (!isPaused) {
			if (Input.GetKeyUp(KeyCode.Escape)) {
				OnButtonPause();
			}
		}
		if (lvlNo == 10) {
			NextLvlBtn.SetActive (false);
		}
		cashText.text = "$ " + PlayerPrefs.GetInt ("TotalCash").ToString ();
	}
	public void OnFade(){
		StartCoroutine (StartFade ());
	}
	IEnumerator StartFade(){
		fadePanel.gameObject.SetActive (true);
		isFade = true;
		yield return new WaitForSeconds (0.7f);
		isFade = false;
		yield return new WaitForSeconds (0.8f);
		fadePanel.gameObject.SetActive (false);
	}
	public void OnButtonMainMenu(){
		GetComponent<AudioSource> ().PlayOneShot (btnPress);
		Time.timeScale = 1;
		AllsStaticZero ();
		Application.LoadLevel ("MainMenu");
		
	}
	public void OnBtnLights(){
		if (!HeadLights.activeSelf) {
			HeadLights.SetActive (true);
		} else {
			HeadLights.SetActive (false);
		}

	}
	public void ShowInsText(string ins, float time){
		if (isTime) {
			insText.text = ins;
		}
		// The clear timer starts even when isTime blocks the text. It uses scaled time, so it does
		// not advance while the game is paused.
		StartCoroutine (InsWait (time));
	}
	IEnumerator InsWait(float t){
		yield return new WaitForSeconds (t);
		insText.text = string.Empty;
	}
	
	public void OnButtonNextLevel(){	
		// For level 10, Next loads LevelSelection instead, and Update has already hidden this
		// button on that level.
		if (lvlNo != 10) {
			PlayerPrefs.SetInt("LevelNo",PlayerPrefs.GetInt("LevelNo") + 1);
			GetComponent<AudioSource> ().PlayOneShot (btnPress);
			Application.LoadLevel("MissionStatement");
			// The lines after LoadLevel still run in this call. They close all six panels, restore
			// timeScale and reset the statics before the scene changes.
			for(int i = 0; i < 6; i++){
				allPanels.transform.GetChild(i).gameObject.SetActive (false);
			}
			Time.timeScale = 1;
			AllsStaticZero ();
			l = 0;
		} else {
			Application.LoadLevel("LevelSelection");
		}
	}
	public void OnButtonPause(){
		GetComponent<AudioSource> ().PlayOneShot (btnPress);
		TimeController.isGamePaused = true;
		Time.timeScale = 0;
		isPaused = true;
		isTime = false;
		allPanels.transform.GetChild(0).gameObject.SetActive (true);
		HideControls ();
		MoPubAds.showBanner ();
	}
	public void OnButtonResumeLevel(){
		GetComponent<AudioSource> ().PlayOneShot (btnPress);
		Time.timeScale = 1;
		TimeController.isGamePaused = false;
		isPaused = false;
		isTime = true;
		allPanels.transform.GetChild(0).gameObject.SetActive (false);
		ShowControls ();
		MoPubAds.hideBanner ();
	}
	public void OnButtonRestartLevel(){
		MoPubAds.showAd (MoPubAds._interstitialOnGpEndId);
		Application.LoadLevel("MissionStatement");
		Time.timeScale = 1;
		AllsStaticZero ();
		GetComponent<AudioSource> ().PlayOneShot (btnPress);
		
	}
	/// <summary>
	/// Resets static state kept in other classes: points go to 0, HurdleDetection.health to 100,
	/// SetAllForLevels.once to true, and both ParkingInside values to 0.
	/// </summary>
	public void AllsStaticZero(){
		lvlPoints = 0;
		HurdleDetection.health = 100;
		SetAllForLevels.once = true;
		ParkingInside.x = 0;
		ParkingInside.y = 0;
	}
	public void ShowControls(){
		StartCoroutine (ShowControl());
	}
	/// <summary>
	/// After 0.5 s this turns on one steering mode by controlNo: 0 for arrows, 1 for the steering
	/// wheel, 2 for the accelerometer. Any other value leaves these as they were. After another 0.5
	/// s it unmutes the player's audio and shows the vehicle controls and the minimap. Both waits
	/// use scaled time, so a pause delays them.
	/// </summary>
	IEnumerator ShowControl(){
		yield return new WaitForSeconds (0.5f);
		Debug.Log ("in show cont");
		if (controlNo == 0) {
			arrowLeft.gameObject.SetActive (true);
			arrowRight.gameObject.SetActive (true);
			steering.gameObject.SetActive (false);
			GetComponent<accelerometerController>().enabled = false;
			GetComponent<SteeringWheelCanvas>().enabled = false;
		}
		else if(controlNo == 1){
			arrowLeft.gameObject.SetActive (false);
			arrowRight.gameObject.SetActive (false);
			steering.gameObject.SetActive (true);
			GetComponent<accelerometerController>().enabled = false;
			GetComponent<SteeringWheelCanvas>().enabled = true;
		}
		else if(controlNo == 2){		
			arrowLeft.gameObject.SetActive (false);
			arrowRight.gameObject.SetActive (false);
			steering.gameObject.SetActive (false);
			GetComponent<accelerometerController>().enabled = true;
			GetComponent<SteeringWheelCanvas>().enabled = false;
		}
		gameControls.gameObject.SetActive (true);
		yield return new WaitForSeconds (0.5f);
		GameObject.FindWithTag ("Player").transform.GetComponent<AudioSource> ().mute = false;
		vehicleControls.gameObject.SetActive (true);
		miniMapObjs.gameObject.SetActive (true);
	}
	/// <summary>
	/// Hiding happens at once and mutes the audio on the object tagged Player. That object must
	/// exist, or FindWithTag finds nothing to mute.
	/// </summary>
	public void HideControls(){
		vehicleControls.gameObject.SetActive (false);
		GameObject.FindWithTag ("Player").transform.GetComponent<AudioSource> ().mute = true;
		gameControls.gameObject.SetActive (false);
		miniMapObjs.gameObject.SetActive (false);
	}
	/// <summary>
	/// Serializable so the day and night colours can be set in the Inspector. Awake only uses
	/// colorDay.
	/// </summary>
	[System.Serializable]
	public class AmbientColors{
		public ColorDay colorDay;
		public ColorNight colorNight;
		
		[System.Serializable]
		public class ColorDay{
			public float r1,b1,g1,a1;
			
		}
		[System.Serializable]
		public  class ColorNight{
			public float r2,b2,g2,a2;
		}	
	}
}
