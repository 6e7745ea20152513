/*
 * Runs one level in the GamePlay scene. Starter turns on the child of levelObjects that matches
 * LevelNo. Update counts elapsed time while GamePlayUIController.isStart is set. Win, Failed and
 * Crashed each play a sound, open a result panel, hide the controls, show an interstitial ad and
 * freeze time. Winning unlocks the next level. Failing or crashing takes the level's points off
 * TotalCash.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class GamePlayController : MonoBehaviour {


	private int lvlNo, unLockedLvl;
	public GameObject allPanels, levelObjects;
	public GamePlayUIController gpuiScript;
	public SetAllForLevels scriptSetAll;
	public AudioClip failSound, winSound;
	public Text pointsText, timeText, failText, crashText;
	public GameObject starsEarned;
	private int ntime;
	private float myTime;
	// Use this for initialization
	void Awake(){
		MoPubAds.hideBanner ();
		MoPubAds.loadAd (MoPubAds._interstitialOnGpEndId);
	}

	void Start () {
		Starter ();
		scriptSetAll = GetComponent<SetAllForLevels> ();
	}
	public void Starter(){
		lvlNo = PlayerPrefs.GetInt ("LevelNo");
		unLockedLvl = PlayerPrefs.GetInt ("LevelOpen");
		
		// PlayerPrefs returns 0 when LevelNo is missing. In that case it is set to 1 and the scene
		// reloads, and the return skips the setup below.
		if (lvlNo == 0) {
			PlayerPrefs.SetInt("LevelNo",1);
			Application.LoadLevel (Application.loadedLevel);
			return;
		}
		// This needs at least 10 children. Level n uses child n - 1, so level 3 turns on child 2.
		for(int i = 0; i < 10; i++){
			levelObjects.transform.GetChild(i).gameObject.SetActive (false);
		}
		levelObjects.transform.GetChild (lvlNo - 1).gameObject.SetActive (true);
		Time.timeScale = 1;
	}
	// Update is called once per frame
	void Update () {
		if (GamePlayUIController.isStart) {
			// Only scaled time is added, so the count stops while timeScale is 0. The cast
			// truncates, so 12.8 s shows as 12.
			myTime = myTime + Time.deltaTime;
			ntime = (int)myTime;
		}



	}

	public void Win(){
		GamePlayUIController.isTime = false;
		TimeController.isGamePaused = true;
		StartCoroutine(WinWait ());


	}
	/// <summary>
	/// The first wait uses scaled time and ends before the freeze below. After timeScale becomes 0,
	/// only the realtime wait can still finish before the ad.
	/// </summary>
	IEnumerator WinWait(){
		yield return new WaitForSeconds (1);
		Debug.Log ("in win");
		GetComponent<AudioSource> ().PlayOneShot (winSound);
		allPanels.transform.GetChild (2).gameObject.SetActive (true);
		pointsText.text = "Cash Reward: $" + GamePlayUIController.lvlPoints.ToString();
		timeText.text = "Time Elapsed: " + ntime.ToString() + " sec";

		gpuiScript.HideControls ();
		Time.timeScale = 0;
		// The next level opens only when this level is the highest one unlocked, so replaying an
		// earlier level does not skip ahead. For example, winning level 4 with LevelOpen 4 sets it
		// to 5.
		if (lvlNo == unLockedLvl) {
			PlayerPrefs.SetInt ("LevelOpen", PlayerPrefs.GetInt ("LevelOpen") + 1);
		}
		yield return new WaitForSecondsRealtime (1);
		MoPubAds.showAd (MoPubAds._interstitialOnGpEndId);
	}
	
	public void Failed(string text){
		Debug.Log ("in Fail");
		GamePlayUIController.isTime = false;
		TimeController.isGamePaused = true;
		// The points earned in this run are subtracted from TotalCash. Nothing shown stops the
		// total from going below zero.
		PlayerPrefs.SetInt ("TotalCash", PlayerPrefs.GetInt ("TotalCash") - GamePlayUIController.lvlPoints);
		GetComponent<AudioSource> ().PlayOneShot (failSound);
		failText.text = text;
		allPanels.transform.GetChild (1).gameObject.SetActive (true);
		gpuiScript.HideControls ();
		MoPubAds.showAd (MoPubAds._interstitialOnGpEndId);
		Time.timeScale = 0;
	}
	public void Crashed(){
		Debug.Log ("in Crash");
		PlayerPrefs.SetInt ("TotalCash", PlayerPrefs.GetInt ("TotalCash") - GamePlayUIController.lvlPoints);
		GetComponent<AudioSource> ().PlayOneShot (failSound);
		// Result panels are picked by child index under allPanels: 1 for fail, 2 for win and 5 for
		// crash. GamePlayUIController uses 0 for pause.
		allPanels.transform.GetChild (5).gameObject.SetActive (true);
		crashText.text = "Extreme damage done to the Bus. \n Try again by pressing the Restart.";
		gpuiScript.HideControls ();
		MoPubAds.showAd (MoPubAds._interstitialOnGpEndId);
		Time.timeScale = 0;
		
	}
}
