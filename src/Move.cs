/*
 * Shuttles the object back and forth along its own forward axis at 20 units per second.
 */
using UnityEngine;

public class Move : MonoBehaviour {

	public float bucket ;
	public bool backForth = true ;
	// Use this for initialization
	void Start () {
	}

	public float fill = 40 ;
	// Update is called once per frame
	void Update () {
		if(backForth){
		transform.position += transform.forward*20f*Time.deltaTime ;
		bucket += 20f*Time.deltaTime ;
		// With fill 40, it turns after about two seconds and returns until bucket falls below
		// zero.
		if(bucket > fill)
		{
			backForth = false ;
		}
		}
		else{
		transform.position -= transform.forward*20f*Time.deltaTime ;
		bucket -= 20f*Time.deltaTime ;
			if(bucket < 0)
			{
				backForth = true ;
			}
			
		}
	}
}
