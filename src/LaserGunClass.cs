/*
 * Runs a beam weapon fired by holding the right mouse button. Each frame it either spends one unit
 * of charge and casts a ray from the main camera, or hides the beam effects and regains one unit.
 * The HUD is found by tag at Start and gets the charge after every change. A spark is spawned
 * wherever the ray hits, and objects tagged "targets" also take damage through their hitBox.
 */
using UnityEngine;

public class LaserGunClass : MonoBehaviour {
	
	
	

	public float rateOfFire;
	public int damage;
	public int fuelSize;
	public RaycastHit hitInfo;

	public int currentLazerCount;
	
	
	public float reloadTime;
	
	
	public Light gunLight;
	
	public GameObject spark;
	
	public GameObject targetPoint;
	
	public ParticleSystem partOne;
	public ParticleSystem partTwo;
	public ParticleSystem partThree;
	
	private float secFireCounter = 1;
	private float secReloadCounter;

	private float lightIntensity;
	
	private bool toggle = true;
	
	public guiHud HUD;
	
	public string gunName = "Lazer";
	
	
	
	void Start () {
		intialize();
	}
	
	
	void Update () {
		
		// toggle holds firing off once charge drops below 10 and releases it only after charge
		// passes fuelSize/2. With fuelSize 100, firing resumes at 51. It is updated after the fire
		// decision, so a change takes effect next frame.
		if (currentLazerCount > 0 && toggle) {
			if(Input.GetKey(KeyCode.Mouse1)){
				
				fireLazer();
				
			
			}   
			else
			{
				offAndCharge();
			}
		}else {
		
			offAndCharge();
		
		}
		if (currentLazerCount < 10) {
			toggle = false;
		}
		if (currentLazerCount > fuelSize/2) {
			toggle = true;
		}
	
	}
	
	
	
	
	void fireLazer () {
		currentLazerCount --;
		HUD.currentLazerCount = currentLazerCount;
		
		// Casts against every layer except layer 11.
		int layerMask = 1 << 11;
		layerMask = ~ layerMask;
		// The ray starts 35 units ahead of the camera along its view, so anything closer than that
		// is never hit.
		Vector3 startPoint = Camera.main.transform.position + Camera.main.transform.forward *35;
		
		if (Physics.Raycast(startPoint, Camera.main.transform.forward, out hitInfo, Mathf.Infinity, layerMask)) {
			if (hitInfo.transform.tag == "targets") {
				hitInfo.transform.gameObject.GetComponent<hitBox>().damage(2);
				Instantiate(spark, hitInfo.point, Quaternion.LookRotation(hitInfo.point -transform.position));
				turnOntheLights();
			}else {
				turnOntheLights();
				Instantiate(spark, hitInfo.point, Quaternion.LookRotation(hitInfo.point -transform.position));
				Debug.Log("Non Target Hit");
			}
		}
		else {
			turnOntheLights();
			// Nothing was hit, so no spark is spawned.
			Debug.Log("Non Target Hit");
		}
		
	}
	
	
	
	void intialize () {
	
		currentLazerCount = fuelSize;
		// Stores the light's set intensity so turnOntheLights can restore it; the light starts
		// dark.
		lightIntensity = gunLight.intensity;
		gunLight.intensity = 0;
		HUD = GameObject.FindGameObjectWithTag("HUD").GetComponent<guiHud>();
		HUD.laserBool = true;
		HUD.lazerName = gunName;
		HUD.lazerFuelSize = fuelSize;
		
		partOne.renderer.enabled = false;
		
		partTwo.renderer.enabled = false;
		partThree.renderer.enabled = false;
	
		HUD.currentLazerCount = currentLazerCount;
	}
	
	void offAndCharge() {
		partOne.renderer.enabled = false;
		
		partTwo.renderer.enabled = false;
		partThree.renderer.enabled = false;
		gunLight.intensity = 0;
		
		// Recharge is one unit per frame not spent firing, capped at fuelSize.
		if (currentLazerCount < fuelSize) {
			currentLazerCount ++;
			HUD.currentLazerCount = currentLazerCount;
		}
	}
	void turnOntheLights () {
		gunLight.intensity = lightIntensity;
		partOne.renderer.enabled = true;
		
		partTwo.renderer.enabled = true;
		partThree.renderer.enabled = true;
	}
}
