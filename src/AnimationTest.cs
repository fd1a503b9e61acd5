using UnityEngine;

public class AnimationTest : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		if(Input.GetKey(KeyCode.Y))
		{
			// Y plays the default clip; T plays "Run" and moves 10 units a second while held.
			animation.Play () ;
		}
		if(Input.GetKey(KeyCode.T))
		{
			animation.Play ("Run") ;
			transform.Translate (Vector3.forward*Time.deltaTime*10) ;
		}
	}
}
