/*
 * Tracks damage to one robot body part. Below two thirds and one third of its starting life, and
 * at zero, damage calls ApplyColor, which acts by part. Arms smoke and set a gunSwitch flag on
 * myFire, and legs smoke and slow moves. At zero, head or chest explode, destroy me and report to
 * the HUD.
 */
using UnityEngine;

public class hitBox : MonoBehaviour {

	private float totalHealth ;
	public float life = 80f ;

	public string part ;
	public EnemyFiring myFire ;
	public EnemyMove moves ;
	private guiHud HUD ;
	
	public ParticleSystem leftArmSmoke ;
	public ParticleSystem leftLegSmoke ;
	public ParticleSystem rightArmSmoke ;
	public ParticleSystem rightLegSmoke ;
	
	
	
	void Start () {
		totalHealth = life ;
		HUD = GameObject.FindGameObjectWithTag ("HUD").GetComponent<guiHud> () ;
	}

	// Update is called once per frame
	void Update () {
	}
	
	private Color curColor ;
	public void damage(int amount)
	{	
		life -= amount ;
		// With life 80, ApplyColor runs below 52.8, again below 26.4, and again at zero, on every
		// hit past those points. One leg hit can therefore cut speed by an eighth up to three
		// times, for example 8 to 7 to 6.125.
		if(life < totalHealth*.66)
		{
			curColor = Color.yellow ;
			ApplyColor () ;
		}
		if(life < totalHealth*.33)
		{
			curColor = Color.red ;
			ApplyColor () ;
		}
		if(life <= 0 ){
			curColor = Color.clear ; ApplyColor () ;}
	}
	
	/// <summary>
	/// The part name decides what happens here; the head and chest act only once curColor is clear.
	/// </summary>
	void ApplyColor()
	{
		switch(part)
		{
			
			case "head":
			
			if (curColor == Color.clear) {
			Instantiate (expl, me.transform.position, me.transform.rotation) ;
			Destroy (me) ;
			HUD.EnemyDeath () ;
			}
			
			break ;
			case "rightArm":
			
			rightArmSmoke.enableEmission = true ;
			myFire.gunSwitch2 = true ;
			break ;
			case "leftArm":
			leftArmSmoke.enableEmission = true ;
			myFire.gunSwitch1 = true ;
			break ;
			case "chest":
			if (curColor == Color.clear) {
			Instantiate (expl, me.transform.position, me.transform.rotation) ;
			Destroy (me) ;
			HUD.EnemyDeath () ;
			}
			break ;
			
			case "leftLeg":
			leftLegSmoke.enableEmission = true ;
			moves.speed -= moves.speed/8 ;
			//limp
			
			break ;
			case "rightLeg":
			rightLegSmoke.enableEmission = true ;
			moves.speed -= moves.speed/8 ;
			
			break ;
		} 
		
	}
	public GameObject expl ;
	public GameObject me ;
}
