/*
 * Fires a hitscan ray from camerA along its forward direction while R is held, at most once per
 * 0.2 seconds of holding. A hit on an object tagged target draws the line from this object to the
 * hit point and takes 10 from that object's Enemy life.
 */
using UnityEngine;

public class gunShooting : MonoBehaviour {

	// Use this for initialization
	
	public GUISkin green ;
	
	public bool onHit ;
	public RaycastHit hitInfo ;
	public LineRenderer line ;
	private Vector3 me ;
	public GameObject camerA ;
	public int numof =0 ;
	
	/// <summary>
	/// It starts at 1, so the first frame that R is held fires at once.
	/// </summary>
	public float secCounter = 1 ;
	void Start () {
	}

	// Update is called once per frame
	void Update () {
		
		
		if(Input.GetKey (KeyCode.R))
		{
			secCounter += 1*Time.deltaTime ;
			if(secCounter >= .2)
			{
				fireGun () ;
			}
			
		}
	}
	void OnGUI()
	{
		GUI.skin = green ;
		GUI.Label (new Rect (Screen.width/2 - 5,
		                     Screen.height/2 - 5,
		                     20,
		                     20), "O") ;
		
	}
	
	
	void countDown(float timeer)
	{
		line.SetPosition (0,new Vector3(0,0,0)) ;
		line.SetPosition (1,new Vector3(0,0,0)) ;
	}
	
	
	void hitting()
	{
		Debug.DrawLine(transform.position, hitInfo.point,Color.red);
		line.SetPosition (0,me) ;
		line.SetPosition (1,hitInfo.point) ;
	}
	void fireGun()
	{
		secCounter = 0 ; numof ++ ;
		Debug.Log ("Fire "+ numof) ;
		if(Physics.Raycast(camerA.transform.position,camerA.transform.forward, out hitInfo))
		{
			
			if(hitInfo.transform.tag == "target")
			{ 
				
				onHit = true ;
				me = transform.position  ;
				//    laser pointer
				hitting() ;
				hitInfo.transform.gameObject.GetComponent<Enemy>().damage (10) ;
			}
		}
	}
}
