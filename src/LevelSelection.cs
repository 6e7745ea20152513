/*
 * Runs the level-selection screen. Awake keeps LevelOpen between 1 and 10. Start shows an
 * interstitial ad and, on Android, creates the native exit dialog through a Java class. Update
 * keeps the first levelOpen buttons active and goes to VehicleSelection when Escape is pressed on
 * Android. Each level button shows the loading screen, stores LevelNo and loads MissionStatement,
 * where AnimSceneController reads that value.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelSelection : MonoBehaviour {

	public GameObject loading, bg, panel1, backBtn, showNextBtn, showPrevBtn;
	public GameObject[] levelsContent;
	public int levelOpen;
	public AudioClip bsound;
	private AndroidJavaClass exitClass;
	private AndroidJavaObject exitClassObject;
	// Use this for initialization
	void Awake(){
		MoPubAds.loadAd (MoPubAds._interstitialOnSelectionId);
		Debug.Log (PlayerPrefs.GetInt ("LevelOpen"));
		// A missing key reads as 0, so level 1 is always unlocked. Values of 11 or more are cut to
		// 10. For example, winning level 10 raises LevelOpen to 11, and it becomes 10 again here.
		if (PlayerPrefs.GetInt ("LevelOpen") <= 0) {
			PlayerPrefs.SetInt("LevelOpen",1);
		}
		if (PlayerPrefs.GetInt ("LevelOpen") >= 11) {
			PlayerPrefs.SetInt("LevelOpen",10);
		}
		levelOpen = PlayerPrefs.GetInt ("LevelOpen");
	}
	void Start () {
		MoPubAds.showAd (MoPubAds._interstitialOnSelectionId);
		if (Application.platform == RuntimePlatform.Android) {
			exitClass = new AndroidJavaClass("com.unity.exitdialog.MainActivity");
			exitClassObject = exitClass.CallStatic<AndroidJavaObject>("instance");
			exitClassObject.Call("CreateExitDialog"); 
		}
	}
	
	// Update is called once per frame
	void Update () {
		if (Input.GetKeyUp (KeyCode.Escape)) {
			if (Application.platform == RuntimePlatform.Android) {
				Application.LoadLevel ("VehicleSelection");
			}
		}
		// This runs every frame and needs levelsContent to hold at least levelOpen entries, so up
		// to 10. Buttons beyond that stay as the scene set them.
		for(int i = 0; i < levelOpen;i++){
			levelsContent[i].transform.gameObject.SetActive(true);
			levelsContent[i].transform.GetComponent<Button>().enabled = true;
		}
	}
	public void OnBtnBack(){
		GetComponent<AudioSource> ().PlayOneShot (bsound);
		Application.LoadLevel ("Settings");
	}
	
	/// <summary>
	/// The ten handlers differ only in the level number they store.
	/// </summary>
	public void OnBtnLevel1(){	
		OnLoading ();
		PlayerPrefs.SetInt ("LevelNo", 1);
		Application.LoadLevel ("MissionStatement");
	}
	public void OnBtnLevel2(){	
		OnLoading ();
		PlayerPrefs.SetInt ("LevelNo", 2);
		Application.LoadLevel ("MissionStatement");
	}
	public void OnBtnLevel3(){	
		OnLoading ();
		PlayerPrefs.SetInt ("LevelNo", 3);
		Application.LoadLevel ("MissionStatement");
	}
	public void OnBtnLevel4(){	
		OnLoading ();
		PlayerPrefs.SetInt ("LevelNo", 4);
		Application.LoadLevel ("MissionStatement");
	}
	public void OnBtnLevel5(){	
		OnLoading ();
		PlayerPrefs.SetInt ("LevelNo", 5);
		Application.LoadLevel ("MissionStatement");
	}
	public void OnBtnLevel6(){	
		OnLoading ();
		PlayerPrefs.SetInt ("LevelNo", 6);
		Application.LoadLevel ("MissionStatement");
	}
	public void OnBtnLevel7(){	
		OnLoading ();
		PlayerPrefs.SetInt ("LevelNo", 7);
		Application.LoadLevel ("MissionStatement");
	}
	public void OnBtnLevel8(){	
		OnLoading ();
		PlayerPrefs.SetInt ("LevelNo", 8);
		Application.LoadLevel ("MissionStatement");
	}
	public void OnBtnLevel9(){	
		OnLoading ();
		PlayerPrefs.SetInt ("LevelNo", 9);
		Application.LoadLevel ("MissionStatement");
	}
	public void OnBtnLevel10(){	
		OnLoading ();
		PlayerPrefs.SetInt ("LevelNo", 10);
		Application.LoadLevel ("MissionStatement");
	}
	/// <summary>
	/// The loading screen replaces the background before LoadLevel runs in the calling handler.
	/// </summary>
	public void OnLoading(){
		GetComponent<AudioSource> ().PlayOneShot (bsound);
		loading.gameObject.SetActive (true);
		bg.gameObject.SetActive (false);
	}
}
