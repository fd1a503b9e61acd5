using UnityEngine;

public class Enemy : MonoBehaviour {

	// Use this for initialization
	public int life = 60 ;

	void Start () {
	}

	// Update is called once per frame
	void Update () {
	}
	public GameObject explosion ;
	
	public void damage(int amount)
	{	
		life -= amount ;
		// Colour steps down at fixed values from a life of 60: yellow under 40, red under 20.
		if(life < 40)
		{
			renderer.material.color = new Color (1,1,0,1) ;
		}
		if(life < 20)
		{
			renderer.material.color = Color.red ;
		}
		if(life <= 0 ){
			Instantiate (explosion, transform.position, transform.rotation) ;
			Destroy (gameObject) ;}
	}
}
