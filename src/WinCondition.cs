using UnityEngine;

public class WinCondition : MonoBehaviour {
	
	public GamePlayController gpc;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	/// <summary>
	/// Only objects tagged Player end the level. gpc must be assigned in the inspector.
	/// </summary>
	void OnTriggerEnter(Collider col) {
		if (col.gameObject.tag == "Player") {
			Debug.Log(col.gameObject.name);
			gpc.Win();
		}
	}
}
