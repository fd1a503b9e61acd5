using UnityEngine;

public class Splash : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Marks the splash as seen so the menu skips it from now on.
		PlayerPrefs.SetInt("ft",1);
	}
	
	// Update is called once per frame
	void Update () {
		transform.position = transform.position + Vector3.up * Time.deltaTime*20;
		// Rising 20 units per second, the menu loads once y passes 45.
		if (transform.position.y > 45) {
			Application.LoadLevel(0);
		}
	}
}
