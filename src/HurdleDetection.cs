using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class HurdleDetection : MonoBehaviour {

	public static int health = 100;
	private float timeInHours;
	public Image healthBar;
	int maxHealth = 100;
	public AudioClip crashS;
	// Use this for initialization
	void Start () {
		health = maxHealth;
	}
	
	// Update is called once per frame
	void Update () {
		Image bg = GetComponent<Image> ();
	
	}
	//when the Player collides with a hurdle a crash will take place
	public void OnCollisionEnter(Collision col){
		if (col.gameObject.name != "EnemyBullet(Clone)") {
			Debug.Log ("HIt " + col.gameObject.name);
			Handheld.Vibrate ();
			Hit (5);
		}
		
		if (col.gameObject.tag == "GOverObj") {
			GameObject.FindWithTag ("GameController2").GetComponent<GamePlayController> ().Failed (string.Empty);
			
		}
	}
	IEnumerator WWait(){
		yield return new WaitForSeconds(1);
	}
	
	public void Hit(int damage)
	{
		health -= damage;
		healthBar.fillAmount = (float)health / maxHealth;
		
		if (health <= 0)
		{
			GameObject.FindWithTag ("GameController2").GetComponent<GamePlayController> ().Failed (string.Empty);
		}
	}
}
