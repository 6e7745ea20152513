/*
 * Runs the main menu. Awake sets up a bottom banner and preloads two interstitial ads. Start shows
 * the banner, and shows the game-end interstitial when isBack is set. Escape opens an exit panel
 * with an ad, where Yes quits and No closes it. The other buttons play a click sound, then load
 * the settings scene, open a store page or send feedback.
 */
using UnityEngine;

public class mainmenu : MonoBehaviour {
	public AudioClip btnPressed;
	public GameObject exitPanel;
	/// <summary>
	/// It is static, so it keeps its value across scene loads. OnBtnPlay sets it, so later returns
	/// to this scene show the game-end ad.
	/// </summary>
	public static bool isBack = false;

	AndroidJavaClass exitClass;
	AndroidJavaObject exitClassObject;
	
	/// <summary>
	/// This flag stops repeated Escape presses from re-showing the panel and ad until OnBtnNo
	/// clears it.
	/// </summary>
	private bool ads = false;
	// Use this for initialization
	void Awake(){
		MoPubAds.initBanner (MoPubAds._bannerAdUnitId, MoPubAdPosition.eBottomCenter);
		MoPubAds.loadAd (MoPubAds._interstitialOnGpEndId);
		MoPubAds.loadAd (MoPubAds._interstitialOnExit);
	}

	void Start () 
	{
		MoPubAds.showBanner ();
		if(isBack)
		{
			MoPubAds.showAd(MoPubAds._interstitialOnGpEndId);
		}

	}
	
	// Update is called once per frame
	void Update () 
	{
		if(Input.GetKeyUp(KeyCode.Escape))
		{
			Debug.Log("ecs");
			Debug.Log("ecs");
			if(!ads)
			{
				exitPanel.gameObject.SetActive(true);
				MoPubAds.showAd(MoPubAds._interstitialOnExit);
				ads = true;
			}
		}
	}

	public void OnBtnPlay()
	{
		isBack = true;
		GetComponent<AudioSource> ().PlayOneShot(btnPressed);
		Application.LoadLevel ("Settings");
	}

	public void OnBtnMoreApps()
	{
		GetComponent<AudioSource> ().PlayOneShot(btnPressed);
		Application.OpenURL ("https://play.google.com/store/apps/developer?id=Sample+Studio");
	}
		
	public void OnBtnFeedBack(){

		GetComponent<AudioSource> ().PlayOneShot(btnPressed);
		AGameUtils.SendFeedbackMail ();
	}
	
	public void OnBtnYes()
	{
		GetComponent<AudioSource> ().PlayOneShot(btnPressed);
		Application.Quit();
	}

	public void OnBtnNo()
	{
		GetComponent<AudioSource> ().PlayOneShot(btnPressed);
		exitPanel.gameObject.SetActive (false);
		ads = false;


	}


}
