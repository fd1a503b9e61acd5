using UnityEngine;

public class CreateMissile : MonoBehaviour {

	// Use this for initialization
	public GameObject Missile ;
	public guiHud HUD ;
	
	void Start () {
	HUD = GameObject.FindGameObjectWithTag ("HUD").GetComponent<guiHud> () ;
	// Turns on target-box drawing in the HUD.
	HUD.missileBool = true ;
	}

	// Update is called once per frame
	void Update () {
		
		if(Input.GetKeyDown (KeyCode.E))
		{
			// for rocket launcher getting target 
			if(HUD.currentTarget != null){Instantiate(Missile, transform.position, transform.rotation) ; }
			
		}
	}
}
